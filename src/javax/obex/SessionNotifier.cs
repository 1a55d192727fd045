namespace javax.obex
{
	/// <summary>Waits for OBEX clients and serves each through a request handler.</summary>
	public interface SessionNotifier : global::javax.microedition.io.Connection
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		global::javax.microedition.io.Connection acceptAndOpen(ServerRequestHandler handler);

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		global::javax.microedition.io.Connection acceptAndOpen(ServerRequestHandler handler, Authenticator auth);
	}
}
