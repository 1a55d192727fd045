/*
 * Defines an exception that derives from RecordStoreException. It holds nothing beyond its
 * message, and callers can catch it on its own or through the base type.
 */
using System;

namespace javax.microedition.rms
{
    [Serializable]
    public class RecordStoreNotOpenException : global::javax.microedition.rms.RecordStoreException
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 176, 102 })]
        public RecordStoreNotOpenException() : base()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 169, 103 })]
        public RecordStoreNotOpenException(string message) : base(message)
        {
        }

        /// <summary>
        /// This protected constructor serves deserialization only: it passes SerializationInfo and
        /// the streaming context up to the base so the message is restored.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        protected RecordStoreNotOpenException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
