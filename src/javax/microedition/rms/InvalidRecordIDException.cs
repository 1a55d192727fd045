/*
 * Defines an exception that derives from RecordStoreException, so a catch for RecordStoreException
 * or java.lang.Exception also catches it. It adds no fields and hands each constructor's arguments
 * straight to the base class.
 */
using System;

namespace javax.microedition.rms
{
    [Serializable]
    public class InvalidRecordIDException : global::javax.microedition.rms.RecordStoreException
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 177, 102 })]
        public InvalidRecordIDException() : base()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 170, 103 })]
        public InvalidRecordIDException(string message) : base(message)
        {
        }

        /// <summary>
        /// Serialization constructor: it rebuilds the exception from SerializationInfo through the
        /// base chain, and the HideFromJava attribute keeps it out of the Java-visible members.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        protected InvalidRecordIDException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
