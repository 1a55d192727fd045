namespace com.sun.kvem.jsr082.obex
{
	/// <summary>Waits for the links of OBEX clients.</summary>
	public interface ObexTransportNotifier : global::javax.microedition.io.Connection
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		ObexTransport acceptAndOpen();

		global::javax.microedition.io.Connection getUnderlyingConnection();
	}
}
