namespace com.sun.midp.io.j2me.http
{
	/// <summary>
	/// The part of the HTTP connection that its monitored subclass builds on: the URL its open
	/// method keeps, and connect(), which opens the TCP stream connection to that URL's host and
	/// port.
	/// </summary>
	public class Protocol : global::java.lang.Object, global::javax.microedition.io.Connection
	{
		/// <summary>The URL without its scheme, "//host[:port]/path".</summary>
		protected internal string saved_url;

		public Protocol()
		{
		}

		/// <summary>Does nothing; calling it makes sure the class is initialised.</summary>
		public static void ensureInitialized()
		{
		}

		/// <summary>Keeps the URL (the part after "http:"); the connection is made by connect().</summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual global::javax.microedition.io.Connection openPrim(string name, int mode, bool timeouts)
		{
			saved_url = name;
			return this;
		}

		/// <summary>A TCP connection to the URL's host and port (80 when none is given).</summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		protected internal virtual global::javax.microedition.io.StreamConnection connect()
		{
			var uri = new global::System.Uri("http:" + saved_url);
			try
			{
				return new TcpConnection(new global::System.Net.Sockets.TcpClient(uri.Host, uri.Port));
			}
			catch (global::System.Net.Sockets.SocketException e)
			{
				throw new global::java.io.IOException(e.Message);
			}
		}

		/// <summary>The stream connections connect() makes belong to their callers, which close them.</summary>
		public virtual void close()
		{
		}

		private sealed class TcpConnection : global::java.lang.Object, global::javax.microedition.io.StreamConnection
		{
			private readonly global::System.Net.Sockets.TcpClient client;

			internal TcpConnection(global::System.Net.Sockets.TcpClient client)
			{
				this.client = client;
			}

			public global::java.io.InputStream openInputStream()
			{
				return new global::java.io.DotNetInputStream(new global::System.Net.Sockets.NetworkStream(client.Client));
			}

			public global::java.io.OutputStream openOutputStream()
			{
				return new global::java.io.DotNetOutputStream(new global::System.Net.Sockets.NetworkStream(client.Client));
			}

			public global::java.io.DataInputStream openDataInputStream()
			{
				return new global::java.io.DataInputStream(openInputStream());
			}

			public global::java.io.DataOutputStream openDataOutputStream()
			{
				return new global::java.io.DataOutputStream(openOutputStream());
			}

			public void close()
			{
				client.Dispose();
			}
		}
	}
}
