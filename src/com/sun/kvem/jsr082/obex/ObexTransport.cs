namespace com.sun.kvem.jsr082.obex
{
	/// <summary>The byte link an OBEX session runs over.</summary>
	public interface ObexTransport : global::javax.microedition.io.Connection
	{
		/// <summary>Reads up to len bytes; the count, or -1 when the peer has closed.</summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		int read(byte[] b, int off, int len);

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		void write(byte[] b, int off, int len);

		/// <summary>The connection of the link itself, e.g. a Bluetooth one.</summary>
		global::javax.microedition.io.Connection getUnderlyingConnection();
	}
}
