/*
 * Defines an exception that derives from RecordStoreException and carries nothing beyond an
 * optional message. Handlers that catch RecordStoreException also receive it.
 */
using System;

namespace javax.microedition.rms
{
    [Serializable]
    public class RecordStoreFullException : global::javax.microedition.rms.RecordStoreException
    {
        /// <summary>
        /// NoInlining keeps each constructor a separate method instead of folding it into callers,
        /// so it stays visible as its own frame in stack traces.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 177, 102 })]
        public RecordStoreFullException() : base()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 170, 103 })]
        public RecordStoreFullException(string message) : base(message)
        {
        }

        [global::IKVM.Attributes.HideFromJava]
        protected RecordStoreFullException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
