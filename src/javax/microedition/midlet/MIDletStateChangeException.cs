/*
 * Declares an exception type derived from java.lang.Exception that can be built with no message,
 * with a message string, or from serialized data.
 */
namespace javax.microedition.midlet
{
    [global::System.Serializable]
    public class MIDletStateChangeException : global::java.lang.Exception
    {

        /// <summary>
        /// Sets no message of its own and leaves all state to the base exception's parameterless
        /// constructor.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable((ushort)38)]
        public MIDletStateChangeException()
        { }

        /// <summary>
        /// Hands the message string unchanged to the base exception constructor.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 189, 103 })]
        public MIDletStateChangeException(string s) : 
                base(s)
        { }

        /// <summary>
        /// Lets deserialization rebuild the exception, as the Serializable attribute expects; it is
        /// hidden from the Java side.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        protected MIDletStateChangeException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context)
        { }
    }
}
