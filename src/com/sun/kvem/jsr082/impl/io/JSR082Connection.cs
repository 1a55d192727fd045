namespace com.sun.kvem.jsr082.impl.io
{
	/// <summary>A loopback socket to a port of an emulated device, opened with the host's security
	/// token, which the other end checks.</summary>
	public class JSR082Connection : global::java.lang.Object
	{
		private readonly global::System.Net.Sockets.TcpClient client;

		private readonly global::java.io.InputStream input;

		private readonly global::java.io.OutputStream output;

		/// <summary>Connects to the port; IOException when nothing listens there.</summary>
		public JSR082Connection(byte[] token, int port)
		{
			if (port <= 0)
			{
				throw new global::java.io.IOException("no such port: " + port);
			}
			try
			{
				client = new global::System.Net.Sockets.TcpClient();
				client.Connect(global::System.Net.IPAddress.Loopback, port);
			}
			catch (global::System.Net.Sockets.SocketException e)
			{
				client.Dispose();
				throw new global::java.io.IOException(e.Message);
			}
			input = new global::java.io.DotNetInputStream(client.GetStream());
			output = new global::java.io.DotNetOutputStream(client.GetStream());
			write(token);
		}

		/// <summary>A socket the notifier accepted.</summary>
		internal JSR082Connection(global::System.Net.Sockets.TcpClient client)
		{
			this.client = client;
			input = new global::java.io.DotNetInputStream(client.GetStream());
			output = new global::java.io.DotNetOutputStream(client.GetStream());
		}

		/// <summary>Fills the array; EOFException when the peer closes first.</summary>
		public virtual int read(byte[] b)
		{
			for (int done = 0; done < b.Length;)
			{
				int n = read(b, done, b.Length - done);
				if (n < 0)
				{
					throw new global::java.io.EOFException();
				}
				done += n;
			}
			return b.Length;
		}

		/// <summary>What has arrived, up to len bytes; -1 when the peer has closed.</summary>
		public virtual int read(byte[] b, int off, int len)
		{
			return input.read(b, off, len);
		}

		public virtual void write(byte[] b)
		{
			write(b, 0, b.Length);
		}

		public virtual void write(byte[] b, int off, int len)
		{
			output.write(b, off, len);
		}

		/// <summary>The bytes that can be read without waiting.</summary>
		public virtual int ready()
		{
			return client.Available;
		}

		public virtual void close()
		{
			client.Dispose();
		}
	}
}
