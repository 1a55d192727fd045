namespace com.sun.kvem.jsr082.obex
{
	using global::System.IO;

	/// <summary>
	/// A client's PUT or GET. A PUT sends its headers, then its body in BODY headers, each packet
	/// answered with CONTINUE (0x90), and ends with a final packet carrying END-OF-BODY when a body
	/// was written; a PUT without a body is a delete. A GET sends its headers in a final packet and
	/// repeats it while the server answers CONTINUE with parts of the body. While the operation
	/// runs it is the session's operation; when it ends, or fails, the session is free again.
	/// </summary>
	internal sealed class ClientOperation : global::java.lang.Object, global::javax.obex.Operation
	{
		private const int PUT = 0x02, GET = 0x03, FINAL = 0x80, CONTINUE = 0x90;

		/// <summary>Room kept in a packet for its code, length, connection identifier, body header
		/// and authentication headers.</summary>
		private const int RESERVED = 96;

		private readonly ClientSessionImpl session;

		private readonly bool isGet;

		private HeaderSetImpl pending;

		/// <summary>The headers of the server's answers so far.</summary>
		private readonly HeaderSetImpl received = new HeaderSetImpl(HeaderSetImpl.OWNER_CLIENT);

		private bool started, finished, outputOpened, inputOpened;

		private int responseCode;

		private readonly MemoryStream output = new MemoryStream();

		private readonly MemoryStream input = new MemoryStream();

		private long inputRead;

		internal ClientOperation(ClientSessionImpl session, HeaderSetImpl headers, bool isGet)
		{
			this.session = session;
			this.isGet = isGet;
			pending = new HeaderSetImpl(HeaderSetImpl.OWNER_CLIENT_USER);
			sendHeaders(headers);
			session.operation = this;
		}

		public void sendHeaders(global::javax.obex.HeaderSet headers)
		{
			if (finished)
			{
				throw new global::java.io.IOException("operation finished");
			}
			if (headers is HeaderSetImpl set)
			{
				foreach (int id in set.ids)
				{
					pending.put(id, set.values[id]);
				}
				pending.challenges.AddRange(set.challenges);
			}
			else if (headers != null)
			{
				throw new global::java.lang.IllegalArgumentException("wrong headerset class");
			}
		}

		/// <summary>Sends one packet with the pending headers and a body part, and reads the answer;
		/// an answer other than CONTINUE ends the operation.</summary>
		private int exchange(int opcode, byte[] body, bool end)
		{
			try
			{
				HeaderSetImpl headers = pending;
				pending = new HeaderSetImpl(HeaderSetImpl.OWNER_CLIENT_USER);
				if (body != null)
				{
					headers.put(end ? HeaderSetImpl.END_OF_BODY : HeaderSetImpl.BODY, body);
				}
				session.sendPacket(new byte[] { (byte)opcode, 0, 0 }, session.getConnectionID(), headers, true);
				session.recvPacket();
				session.parsePacketHeaders(received, 3);
				started = true;
				if (isGet)
				{
					input.Write(received.takeBody(out end) ?? new byte[0]);
				}
				if (session.packetType != CONTINUE)
				{
					responseCode = session.packetType;
					release();
				}
				return session.packetType;
			}
			catch (global::java.io.IOException)
			{
				release();
				throw;
			}
		}

		private void release()
		{
			finished = true;
			if (session.operation == this)
			{
				session.operation = null;
			}
		}

		/// <summary>The bytes of a body part that fit beside the pending headers.</summary>
		private int room()
		{
			var headers = new MemoryStream();
			ObexPacketStream.writeHeaders(headers, pending);
			return session.maxSendLength - RESERVED - (int)headers.Length;
		}

		private void flush(bool last)
		{
			while (!finished && (last || output.Length > room()))
			{
				byte[] all = output.ToArray();
				int size = (int)global::System.Math.Min(all.Length, global::System.Math.Max(0, room()));
				bool final = last && size == all.Length;
				output.SetLength(0);
				output.Write(all, size, all.Length - size);
				exchange(PUT | (final ? FINAL : 0), outputOpened ? all[..size] : null, final);
				if (final)
				{
					return;
				}
			}
		}

		/// <summary>Asks for the next part of a GET's body; false when the body has ended.</summary>
		private bool more()
		{
			if (finished)
			{
				return false;
			}
			exchange(GET | FINAL, null, false);
			return true;
		}

		public int getResponseCode()
		{
			if (isGet)
			{
				while (more())
				{
				}
			}
			else
			{
				flush(true);
			}
			return responseCode;
		}

		public global::javax.obex.HeaderSet getReceivedHeaders()
		{
			if (isGet && !started)
			{
				more();
			}
			return received;
		}

		public void abort()
		{
			if (finished)
			{
				throw new global::java.io.IOException("operation finished");
			}
			try
			{
				session.sendPacket(new byte[] { 0xFF, 0, 0 }, session.getConnectionID(), null, true);
				session.recvPacket();
			}
			finally
			{
				release();
			}
		}

		public void close()
		{
			if (!finished)
			{
				getResponseCode();
			}
		}

		public string getType()
		{
			return (string)getReceivedHeaders().getHeader(global::javax.obex.HeaderSet.TYPE);
		}

		public string getEncoding()
		{
			return null;
		}

		public long getLength()
		{
			object length = getReceivedHeaders().getHeader(global::javax.obex.HeaderSet.LENGTH);
			return length == null ? -1L : (long)length;
		}

		/// <summary>The body a GET receives, asked for part by part as it is read.</summary>
		public global::java.io.InputStream openInputStream()
		{
			if (!isGet || inputOpened)
			{
				throw new global::java.io.IOException(isGet ? "no more input streams" : "no input stream for put");
			}
			inputOpened = true;
			return new BodyInput(this);
		}

		/// <summary>The body a PUT sends, in packets as it fills them.</summary>
		public global::java.io.OutputStream openOutputStream()
		{
			if (isGet || outputOpened || finished)
			{
				throw new global::java.io.IOException(isGet ? "no output stream for get" : "no more output streams");
			}
			outputOpened = true;
			return new BodyOutput(this);
		}

		public global::java.io.DataInputStream openDataInputStream()
		{
			return new global::java.io.DataInputStream(openInputStream());
		}

		public global::java.io.DataOutputStream openDataOutputStream()
		{
			return new global::java.io.DataOutputStream(openOutputStream());
		}

		private sealed class BodyInput : global::java.io.InputStream
		{
			private readonly ClientOperation op;

			internal BodyInput(ClientOperation op)
			{
				this.op = op;
			}

			public override int read()
			{
				byte[] b = new byte[1];
				return read(b, 0, 1) < 0 ? -1 : b[0];
			}

			public override int read(byte[] b, int off, int len)
			{
				while (op.inputRead == op.input.Length && op.more())
				{
				}
				if (op.inputRead == op.input.Length)
				{
					return len == 0 ? 0 : -1;
				}
				byte[] all = op.input.GetBuffer();
				int n = (int)global::System.Math.Min(len, op.input.Length - op.inputRead);
				global::System.Array.Copy(all, op.inputRead, b, off, n);
				op.inputRead += n;
				return n;
			}
		}

		private sealed class BodyOutput : global::java.io.OutputStream
		{
			private readonly ClientOperation op;

			internal BodyOutput(ClientOperation op)
			{
				this.op = op;
			}

			public override void write(int b)
			{
				write(new byte[] { (byte)b }, 0, 1);
			}

			public override void write(byte[] b, int off, int len)
			{
				if (op.finished)
				{
					throw new global::java.io.IOException("operation finished");
				}
				op.output.Write(b, off, len);
				op.flush(false);
			}
		}
	}
}
