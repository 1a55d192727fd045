/*
 * Defines an exception that derives from RecordStoreException with no extra state. Each
 * constructor forwards directly to the matching base constructor.
 */
using System;

namespace javax.microedition.rms
{
    [Serializable]
    public class RecordStoreNotFoundException : global::javax.microedition.rms.RecordStoreException
    {
        /// <summary>
        /// The message goes unchanged to RecordStoreException and on to java.lang.Exception, and a
        /// null message is not checked here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 170, 103 })]
        public RecordStoreNotFoundException(string message) : base(message)
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 177, 102 })]
        public RecordStoreNotFoundException() : base()
        {
        }

        [global::IKVM.Attributes.HideFromJava]
        protected RecordStoreNotFoundException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
