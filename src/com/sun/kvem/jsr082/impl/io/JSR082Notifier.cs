namespace com.sun.kvem.jsr082.impl.io
{
	/// <summary>A loopback port of an emulated device that accepts the connections which present
	/// the host's security token.</summary>
	public class JSR082Notifier : global::java.lang.Object
	{
		private readonly byte[] token;

		private readonly global::System.Net.Sockets.TcpListener listener = new global::System.Net.Sockets.TcpListener(global::System.Net.IPAddress.Loopback, 0);

		public JSR082Notifier(byte[] token)
		{
			this.token = token;
			listener.Start();
		}

		public virtual int getServerPort()
		{
			return ((global::System.Net.IPEndPoint)listener.LocalEndpoint).Port;
		}

		/// <summary>Waits for a connection with the right token; one without it is dropped. After
		/// close, IOException.</summary>
		public virtual JSR082Connection acceptAndOpen()
		{
			for (;;)
			{
				global::System.Net.Sockets.TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (global::System.Exception e) when (e is global::System.Net.Sockets.SocketException || e is global::System.InvalidOperationException || e is global::System.ObjectDisposedException)
				{
					throw new global::java.io.IOException("notifier closed");
				}
				client.ReceiveTimeout = 5000;
				var connection = new JSR082Connection(client);
				byte[] presented = new byte[token.Length];
				try
				{
					connection.read(presented);
				}
				catch (global::java.io.IOException)
				{
				}
				if (global::System.Linq.Enumerable.SequenceEqual(presented, token))
				{
					client.ReceiveTimeout = 0;
					return connection;
				}
				connection.close();
			}
		}

		public virtual void close()
		{
			listener.Stop();
		}
	}
}
