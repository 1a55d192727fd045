/*
 * Root exception for the record-store types in this namespace. It extends java.lang.Exception, and
 * the full, not-found, not-open and invalid-record-ID exceptions derive from it, so one catch
 * clause covers all of them.
 */
using System;

namespace javax.microedition.rms
{
    /// <summary>
    /// Serializable, together with the protected constructor below, lets this type and its
    /// subclasses be serialized and restored.
    /// </summary>
    [Serializable]
    public class RecordStoreException : global::java.lang.Exception
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 169, 103 })]
        public RecordStoreException(string message) : base(message)
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 176, 102 })]
        public RecordStoreException() : base()
        {
        }

        [global::IKVM.Attributes.HideFromJava]
        protected RecordStoreException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
