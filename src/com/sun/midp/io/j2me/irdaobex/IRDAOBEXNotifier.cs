/*
 * Offers an IAS name through the emulated IrDA layer and turns each accepted TCP client into an
 * IRDAOBEXConnection. listen must run before acceptAndOpen. close withdraws the name and clears
 * the listener, and after that acceptAndOpen reports IOException.
 */
namespace com.sun.midp.io.j2me.irdaobex
{
	/// <summary>Offers an IAS name over IrDA and accepts the links of the devices that ask for it.</summary>
	public class IRDAOBEXNotifier : global::java.lang.Object, global::com.sun.kvem.jsr082.obex.ObexTransportNotifier
	{
		private readonly string url;

		private string ias;

		private global::System.Net.Sockets.TcpListener listener;

		protected internal IRDAOBEXNotifier(string url)
		{
			this.url = url;
		}

		internal void listen(string ias)
		{
			listener = global::com.sun.kvem.irda.EmulatedIrda.offer(ias);
			this.ias = ias;
		}

		/// <summary>The connection that carries an accepted link.</summary>
		protected internal virtual IRDAOBEXConnection createConnection(string url)
		{
			return new IRDAOBEXConnection(url);
		}

		public virtual global::com.sun.kvem.jsr082.obex.ObexTransport acceptAndOpen()
		{
			// The field is read once, so the null check and the accept use the same listener even
			// if close runs in between.
			global::System.Net.Sockets.TcpListener offered = listener;
			try
			{
				// A notifier that never listened or is closed throws here, so the catch below
				// reports it the same way as a socket failure.
				if (offered == null)
				{
					throw new global::System.InvalidOperationException();
				}
				IRDAOBEXConnection connection = createConnection(url);
				// Blocks until a device connects; the accepted client's stream then serves as both
				// the connection's input and its output.
				connection.attach(offered.AcceptTcpClient().GetStream());
				return connection;
			}
			catch (global::System.Exception e) when (e is global::System.Net.Sockets.SocketException || e is global::System.InvalidOperationException)
			{
				throw new global::java.io.IOException("notifier closed");
			}
		}

		public virtual global::javax.microedition.io.Connection getUnderlyingConnection()
		{
			return this;
		}

		public virtual void close()
		{
			if (listener != null)
			{
				// withdraw takes the name that listen stored; clearing listener makes a second
				// close do nothing.
				global::com.sun.kvem.irda.EmulatedIrda.withdraw(ias);
				listener = null;
			}
		}
	}
}
