/*
 * A thread started by the constructor receives one packet at a time and answers it by opcode until
 * the stream closes or an IOException ends the loop, and then it closes the session. A PUT or GET
 * can span several packets. Each non-final packet adds its headers and body to a ServerOperation
 * kept in current and is answered CONTINUE. The final packet passes that operation to the handler.
 * CONNECT sets maxSendLength, which limits how much of a GET body fits into each reply.
 */
namespace com.sun.kvem.jsr082.obex
{
	using global::System.IO;

	/// <summary>
	/// The server end of an OBEX session: a thread reads the client's requests and answers each
	/// through the request handler, until the client goes away. Requests other than CONNECT need a
	/// connected session (else 0xC0, bad request); a request whose authentication failed is
	/// answered 0xC1 (unauthorized); an unknown one 0xD1 (not implemented).
	/// </summary>
	public class ServerConnectionImpl : ObexPacketStream, global::java.lang.Runnable
	{
		/// <summary>
		/// The high bit FINAL marks the last packet of a PUT or GET, so 0x82 and 0x83 are the final
		/// forms of PUT and GET.
		/// </summary>
		private const int CONNECT = 0x80, DISCONNECT = 0x81, PUT = 0x02, GET = 0x03, SETPATH = 0x85, ABORT = 0xFF, FINAL = 0x80;

		private const int OK = 0xA0, CONTINUE = 0x90, BAD_REQUEST = 0xC0, UNAUTHORIZED = 0xC1, NOT_IMPLEMENTED = 0xD1;

		/// <summary>
		/// This is shared by every session and gives identifiers to handlers that have none.
		/// </summary>
		private static long lastConnectionID;

		private readonly global::javax.obex.ServerRequestHandler handler;

		/// <summary>The PUT or GET whose packets are arriving.</summary>
		private ServerOperation current;

		public ServerConnectionImpl(ObexTransport transport, global::javax.obex.ServerRequestHandler handler, global::javax.obex.Authenticator auth) : base(transport)
		{
			this.handler = handler;
			setAuthenticator(auth);
			// The fields are set before the thread starts, so the thread sees them from its first
			// packet.
			new global::java.lang.Thread(this).start();
		}

		public override long getConnectionID()
		{
			return handler.getConnectionID();
		}

		public override void setConnectionID(long id)
		{
			handler.setConnectionID(id);
		}

		internal override void onAuthenticationFailure(byte[] userName)
		{
			handler.onAuthenticationFailure(userName);
		}

		internal override void onMissingAuthResponse()
		{
		}

		internal override void headerTooLarge()
		{
			throw new global::java.io.IOException("header too large");
		}

		public virtual void run()
		{
			try
			{
				// An IOException also leaves the loop, and finally closes the session in both
				// cases.
				while (!isClosed())
				{
					recvPacket();
					serve();
				}
			}
			catch (global::java.io.IOException)
			{
			}
			finally
			{
				close();
			}
		}

		private void reply(int code, long connId, HeaderSetImpl headers)
		{
			// The head is the response code followed by two length bytes, passed as 0.
			sendPacket(new byte[] { (byte)code, 0, 0 }, connId, headers, true);
		}

		private void serve()
		{
			int opcode = packetType;
			if (opcode == CONNECT)
			{
				connect();
				return;
			}
			var request = new HeaderSetImpl(HeaderSetImpl.OWNER_SERVER);
			var replyHeaders = new HeaderSetImpl(HeaderSetImpl.OWNER_SERVER_USER);
			// The flag is cleared so that only this packet's headers decide the UNAUTHORIZED reply
			// below.
			authFailed = false;
			if (opcode == SETPATH)
			{
				// SETPATH has a flags byte and a constants byte after the three-byte head, so its
				// headers start at offset 5.
				parsePacketHeaders(request, 5);
			}
			else if ((opcode & 0x7F) == PUT || (opcode & 0x7F) == GET)
			{
				// Masking off FINAL lets both forms of an opcode share one operation. A PUT
				// arriving while a GET is pending, or the reverse, replaces it.
				if (current == null || current.isGet != ((opcode & 0x7F) == GET))
				{
					current = new ServerOperation((opcode & 0x7F) == GET);
				}
				parsePacketHeaders(current.request, 3);
				current.addBody();
			}
			else
			{
				parsePacketHeaders(request, 3);
			}
			if (!isConnected || authFailed)
			{
				// The pending operation is dropped, so the next PUT or GET starts afresh.
				current = null;
				reply(authFailed ? UNAUTHORIZED : BAD_REQUEST, -1, null);
				return;
			}
			switch (opcode)
			{
				case DISCONNECT:
					handler.onDisconnect(request, replyHeaders);
					isConnected = false;
					reply(OK, -1, replyHeaders);
					break;
				case SETPATH:
					// Flag bit 0 asks to back up a level, and a set bit 1 forbids creating the
					// folder, so create is true when bit 1 is clear.
					reply(handler.onSetPath(request, replyHeaders, (buffer[3] & 1) != 0, (buffer[3] & 2) == 0), -1, replyHeaders);
					break;
				case ABORT:
					current = null;
					reply(OK, -1, null);
					break;
				case PUT:
				case GET:
					// This packet's headers and body are already stored in current, so the reply
					// only asks for more.
					reply(CONTINUE, -1, null);
					break;
				case PUT | FINAL:
					ServerOperation put = current;
					current = null;
					// A PUT whose packets carried no body is handed to onDelete instead of onPut.
					int code = put.hadBody ? handler.onPut(put) : handler.onDelete(put.request, put.reply);
					reply(code, -1, put.reply);
					break;
				case GET | FINAL:
					sendGetPart();
					break;
				default:
					reply(NOT_IMPLEMENTED, -1, null);
					break;
			}
		}

		/// <summary>CONNECT: version, flags and the client's packet size, then the handler's answer
		/// with this side's packet size and, when it is OK, the connection identifier.</summary>
		private void connect()
		{
			var request = new HeaderSetImpl(HeaderSetImpl.OWNER_SERVER);
			var replyHeaders = new HeaderSetImpl(HeaderSetImpl.OWNER_SERVER_USER);
			// CONNECT needs 7 bytes: the opcode, the length, the version, the flags and the
			// two-byte packet size.
			if (packetLength < 7)
			{
				reply(BAD_REQUEST, -1, null);
				return;
			}
			// The client's size at offset 5 is capped at this side's maximum.
			maxSendLength = global::System.Math.Min(decodeLength16(5), OBEX_MAXIMUM_PACKET_LENGTH);
			authFailed = false;
			parsePacketHeaders(request, 7);
			int code = authFailed ? UNAUTHORIZED : handler.onConnect(request, replyHeaders);
			long id = -1;
			if (code == OK)
			{
				isConnected = true;
				id = handler.getConnectionID();
				if (id < 0)
				{
					// The atomic increment gives concurrent sessions distinct identifiers. The
					// first one handed out is 1.
					id = global::System.Threading.Interlocked.Increment(ref lastConnectionID);
					handler.setConnectionID(id);
				}
			}
			// 0x10 is version 1.0 and the flags are 0. This side's maximum packet length follows,
			// high byte first.
			byte[] head = { (byte)code, 0, 0, 0x10, 0, OBEX_MAXIMUM_PACKET_LENGTH >> 8, OBEX_MAXIMUM_PACKET_LENGTH & 0xFF };
			sendPacket(head, id, replyHeaders, true);
		}

		/// <summary>A final GET packet: the handler runs at the first, then each packet carries the
		/// next part of the body it wrote, CONTINUE until the last, which has the handler's code.</summary>
		private void sendGetPart()
		{
			ServerOperation get = current;
			if (!get.served)
			{
				get.served = true;
				get.code = handler.onGet(get);
			}
			// 64 bytes are left for the packet head, and the reply headers come out of the rest.
			// With maxSendLength 1024 and 100 bytes of headers, room is 860, so a 2000-byte body
			// sends 860 bytes with CONTINUE and the remainder goes in later packets.
			int room = maxSendLength - 64;
			var headers = new MemoryStream();
			writeHeaders(headers, get.reply);
			room -= (int)headers.Length;
			byte[] body = get.output.toByteArray();
			long left = body.Length - get.sent;
			if (get.code == OK && left > room)
			{
				// If the headers leave no room, the part is empty.
				byte[] part = new byte[global::System.Math.Max(0, room)];
				global::System.Array.Copy(body, get.sent, part, 0, part.Length);
				get.sent += part.Length;
				get.reply.put(HeaderSetImpl.BODY, part);
				reply(CONTINUE, -1, get.reply);
				// The headers went out with this part, so a fresh set keeps them from being sent
				// again.
				get.reply = new HeaderSetImpl(HeaderSetImpl.OWNER_SERVER_USER);
				return;
			}
			// A code other than OK sends the handler's headers without any body.
			if (get.code == OK)
			{
				byte[] rest = new byte[left];
				global::System.Array.Copy(body, get.sent, rest, 0, rest.Length);
				get.reply.put(HeaderSetImpl.END_OF_BODY, rest);
			}
			current = null;
			reply(get.code, -1, get.reply);
		}

		/// <summary>A PUT or GET as the handler sees it: the request's headers and body, and the
		/// reply's headers and body.</summary>
		private sealed class ServerOperation : global::java.lang.Object, global::javax.obex.Operation
		{
			internal readonly bool isGet;

			internal readonly HeaderSetImpl request = new HeaderSetImpl(HeaderSetImpl.OWNER_SERVER);

			/// <summary>
			/// This set is not readonly because sendGetPart replaces it after each part.
			/// </summary>
			internal HeaderSetImpl reply = new HeaderSetImpl(HeaderSetImpl.OWNER_SERVER_USER);

			internal readonly MemoryStream body = new MemoryStream();

			internal readonly global::java.io.ByteArrayOutputStream output = new global::java.io.ByteArrayOutputStream();

			/// <summary>
			/// hadBody records whether any packet carried a body, and served records whether onGet
			/// has already run.
			/// </summary>
			internal bool hadBody, served;

			internal int code;

			/// <summary>
			/// This counts the bytes of output already sent in earlier GET parts.
			/// </summary>
			internal long sent;

			internal ServerOperation(bool isGet)
			{
				this.isGet = isGet;
			}

			internal void addBody()
			{
				byte[] part = request.takeBody(out _);
				if (part != null)
				{
					hadBody = true;
					// Body parts are appended in the order their packets arrive.
					body.Write(part, 0, part.Length);
				}
			}

			public void sendHeaders(global::javax.obex.HeaderSet headers)
			{
				if (!(headers is HeaderSetImpl set))
				{
					throw new global::java.lang.IllegalArgumentException("wrong headerset class");
				}
				foreach (int id in set.ids)
				{
					// The copied headers go out with the next reply for this operation.
					reply.put(id, set.values[id]);
				}
			}

			public global::javax.obex.HeaderSet getReceivedHeaders()
			{
				return request;
			}

			public int getResponseCode()
			{
				throw new global::java.io.IOException("not available on the server");
			}

			public void abort()
			{
				throw new global::java.io.IOException("not available on the server");
			}

			public void close()
			{
			}

			public string getType()
			{
				return (string)request.getHeader(global::javax.obex.HeaderSet.TYPE);
			}

			public string getEncoding()
			{
				return null;
			}

			public long getLength()
			{
				object length = request.getHeader(global::javax.obex.HeaderSet.LENGTH);
				// A missing LENGTH header is reported as -1.
				return length == null ? -1L : (long)length;
			}

			/// <summary>The body of a PUT.</summary>
			public global::java.io.InputStream openInputStream()
			{
				return new global::java.io.ByteArrayInputStream(body.ToArray());
			}

			/// <summary>The body a GET sends back.</summary>
			public global::java.io.OutputStream openOutputStream()
			{
				return output;
			}

			public global::java.io.DataInputStream openDataInputStream()
			{
				return new global::java.io.DataInputStream(openInputStream());
			}

			public global::java.io.DataOutputStream openDataOutputStream()
			{
				return new global::java.io.DataOutputStream(openOutputStream());
			}
		}
	}
}
