namespace com.sun.kvem.jsr082.obex
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.IO;
	using global::System.Text;

	/// <summary>
	/// The OBEX packet layer of one session end over a transport. A packet is an opcode or
	/// response code, its big-endian length, then headers; the two high bits of a header's
	/// identifier give its form (00 UTF-16 text, 01 bytes, 10 one byte, 11 four bytes). It keeps
	/// the authentication of both directions: a challenge received is answered with the next packet
	/// sent, and a challenge sent must be answered by the next packet received, the answer being
	/// MD5(nonce ":" password).
	/// </summary>
	public abstract class ObexPacketStream : global::java.lang.Object, global::javax.microedition.io.Connection
	{
		internal const int OBEX_MAXIMUM_PACKET_LENGTH = 4096;

		internal static readonly byte[] PACKET_DISCONNECT = { 0x81, 0, 0 };

		private const int CONNECTION_ID = 0xCB, AUTH_CHALLENGE = 0x4D, AUTH_RESPONSE = 0x4E;

		private ObexTransport transport;

		private global::javax.obex.Authenticator authenticator;

		internal bool isClient, isConnected, authFailed;

		internal int packetType, packetLength;

		/// <summary>The largest packet the peer takes: 255 until a connect says more.</summary>
		internal int maxSendLength = 255;

		internal readonly byte[] buffer = new byte[OBEX_MAXIMUM_PACKET_LENGTH];

		/// <summary>The answer to the peer's last challenge, sent with the next packet.</summary>
		private byte[] authResponse;

		/// <summary>The nonces of the challenges sent with the last packet.</summary>
		private readonly List<byte[]> nonces = new List<byte[]>();

		protected internal ObexPacketStream(ObexTransport transport)
		{
			this.transport = transport;
		}

		public abstract long getConnectionID();

		public abstract void setConnectionID(long id);

		/// <summary>The peer answered a challenge with a wrong password.</summary>
		internal abstract void onAuthenticationFailure(byte[] userName);

		/// <summary>The peer did not answer a challenge.</summary>
		internal abstract void onMissingAuthResponse();

		internal abstract void headerTooLarge();

		public virtual void setAuthenticator(global::javax.obex.Authenticator auth)
		{
			authenticator = auth;
		}

		public virtual global::javax.microedition.io.Connection getTransport()
		{
			return transport.getUnderlyingConnection();
		}

		internal bool isClosed()
		{
			return transport == null;
		}

		public virtual void close()
		{
			ObexTransport t = transport;
			transport = null;
			t?.close();
		}

		internal bool shouldSendAuthResponse()
		{
			return authResponse != null;
		}

		internal int decodeLength16(int off)
		{
			return (buffer[off] & 0xFF) << 8 | (buffer[off + 1] & 0xFF);
		}

		/// <summary>Sends head (which is copied, not changed) followed by the connection identifier
		/// when there is one, the pending answer to a challenge, the set's challenges and its
		/// headers. A packet larger than the peer takes is refused through headerTooLarge.</summary>
		internal void sendPacket(byte[] head, long connId, HeaderSetImpl headers, bool allHeaders)
		{
			var packet = new MemoryStream();
			packet.Write(head, 0, head.Length);
			if (connId >= 0)
			{
				packet.WriteByte(CONNECTION_ID);
				writeInt(packet, connId);
			}
			if (authResponse != null)
			{
				writeHeader(packet, AUTH_RESPONSE, authResponse);
			}
			nonces.Clear();
			if (headers != null)
			{
				foreach (object[] challenge in headers.challenges)
				{
					byte[] nonce = global::System.Security.Cryptography.RandomNumberGenerator.GetBytes(16);
					nonces.Add(nonce);
					var tlv = new MemoryStream();
					writeTag(tlv, 0, nonce);
					writeTag(tlv, 1, new byte[] { (byte)(((bool)challenge[1] ? 1 : 0) | ((bool)challenge[2] ? 0 : 2)) });
					if (challenge[0] != null)
					{
						byte[] realm = Encoding.BigEndianUnicode.GetBytes((string)challenge[0]);
						writeTag(tlv, 2, concat(new byte[] { 0xFF }, realm));
					}
					writeHeader(packet, AUTH_CHALLENGE, tlv.ToArray());
				}
				writeHeaders(packet, headers);
			}
			if (packet.Length > maxSendLength)
			{
				headerTooLarge();
				return;
			}
			byte[] bytes = packet.ToArray();
			bytes[1] = (byte)(bytes.Length >> 8);
			bytes[2] = (byte)bytes.Length;
			if (transport == null)
			{
				throw new global::java.io.IOException("session closed");
			}
			transport.write(bytes, 0, bytes.Length);
			authResponse = null;
		}

		/// <summary>The set's headers in their encoded form, appended to the stream.</summary>
		internal static void writeHeaders(MemoryStream packet, HeaderSetImpl headers)
		{
			foreach (int id in headers.ids)
			{
				object value = headers.values[id];
				switch (id >> 6)
				{
					case 0:
						writeHeader(packet, id, Encoding.BigEndianUnicode.GetBytes((string)value + "\0"));
						break;
					case 1:
						writeHeader(packet, id, value is string s ? Encoding.ASCII.GetBytes(s + "\0") : (byte[])value);
						break;
					case 2:
						packet.WriteByte((byte)id);
						packet.WriteByte((byte)value);
						break;
					default:
						packet.WriteByte((byte)id);
						writeInt(packet, (long)value);
						break;
				}
			}
		}

		private static void writeHeader(MemoryStream packet, int id, byte[] data)
		{
			packet.WriteByte((byte)id);
			packet.WriteByte((byte)((data.Length + 3) >> 8));
			packet.WriteByte((byte)(data.Length + 3));
			packet.Write(data, 0, data.Length);
		}

		private static void writeInt(MemoryStream packet, long value)
		{
			for (int shift = 24; shift >= 0; shift -= 8)
			{
				packet.WriteByte((byte)(value >> shift));
			}
		}

		private static void writeTag(MemoryStream tlv, int tag, byte[] data)
		{
			tlv.WriteByte((byte)tag);
			tlv.WriteByte((byte)data.Length);
			tlv.Write(data, 0, data.Length);
		}

		private static byte[] concat(byte[] a, byte[] b)
		{
			byte[] c = new byte[a.Length + b.Length];
			a.CopyTo(c, 0);
			b.CopyTo(c, a.Length);
			return c;
		}

		/// <summary>Reads one packet into buffer: packetType and packetLength tell what came.</summary>
		internal void recvPacket()
		{
			readFully(0, 3);
			packetType = buffer[0] & 0xFF;
			packetLength = decodeLength16(1);
			if (packetLength < 3 || packetLength > buffer.Length)
			{
				throw new global::java.io.IOException("wrong packet length " + packetLength);
			}
			readFully(3, packetLength - 3);
		}

		private void readFully(int off, int len)
		{
			while (len > 0)
			{
				int n = transport == null ? -1 : transport.read(buffer, off, len);
				if (n < 0)
				{
					throw new global::java.io.IOException("session closed");
				}
				off += n;
				len -= n;
			}
		}

		/// <summary>Reads the headers of the packet from offset on into the set, with the packet's
		/// code. A connection identifier is taken over, a challenge is answered through the
		/// authenticator, and the answer to a challenge sent is checked.</summary>
		internal void parsePacketHeaders(HeaderSetImpl headers, int offset)
		{
			headers.packetType = packetType;
			bool answered = false;
			while (offset < packetLength)
			{
				int id = buffer[offset] & 0xFF;
				int kind = id >> 6;
				int length = kind == 2 ? 2 : kind == 3 ? 5 : offset + 3 <= packetLength ? decodeLength16(offset + 1) : 0;
				int start = offset + (kind < 2 ? 3 : 1);
				if (length < start - offset || offset + length > packetLength)
				{
					throw new global::java.io.IOException("wrong header " + id);
				}
				byte[] data = buffer.AsSpan(start, offset + length - start).ToArray();
				offset += length;
				switch (id >> 6)
				{
					case 0:
						headers.put(id, Encoding.BigEndianUnicode.GetString(data).TrimEnd('\0'));
						break;
					case 1:
						if (id == AUTH_CHALLENGE)
						{
							answerChallenge(data);
						}
						else if (id == AUTH_RESPONSE)
						{
							answered = true;
							checkResponse(data);
						}
						else
						{
							headers.put(id, id == global::javax.obex.HeaderSet.TYPE ? Encoding.ASCII.GetString(data).TrimEnd('\0') : data);
						}
						break;
					case 2:
						headers.put(id, data[0]);
						break;
					default:
						long value = (long)(data[0] & 0xFF) << 24 | (long)(data[1] & 0xFF) << 16 | (long)(data[2] & 0xFF) << 8 | (long)(data[3] & 0xFF);
						if (id == CONNECTION_ID)
						{
							setConnectionID(value);
						}
						else
						{
							headers.put(id, value);
						}
						break;
				}
			}
			if (!answered && nonces.Count > 0)
			{
				nonces.Clear();
				authFailed = true;
				onMissingAuthResponse();
			}
		}

		/// <summary>The tag-length-value fields of an authentication header.</summary>
		private static Dictionary<int, byte[]> tags(byte[] data)
		{
			var fields = new Dictionary<int, byte[]>();
			for (int i = 0; i + 2 <= data.Length && i + 2 + data[i + 1] <= data.Length; i += 2 + data[i + 1])
			{
				fields[data[i]] = data.AsSpan(i + 2, data[i + 1]).ToArray();
			}
			return fields;
		}

		private static byte[] digest(byte[] nonce, byte[] password)
		{
			return global::System.Security.Cryptography.MD5.HashData(concat(concat(nonce, new byte[] { (byte)':' }), password));
		}

		private void answerChallenge(byte[] data)
		{
			Dictionary<int, byte[]> fields = tags(data);
			if (authenticator == null || !fields.TryGetValue(0, out byte[] nonce))
			{
				return;
			}
			int options = fields.TryGetValue(1, out byte[] o) && o.Length > 0 ? o[0] : 0;
			string realm = null;
			if (fields.TryGetValue(2, out byte[] r) && r.Length > 0)
			{
				realm = r[0] == 0xFF ? Encoding.BigEndianUnicode.GetString(r, 1, r.Length - 1) : Encoding.Latin1.GetString(r, 1, r.Length - 1);
			}
			global::javax.obex.PasswordAuthentication pa = authenticator.onAuthenticationChallenge(realm, (options & 1) != 0, (options & 2) == 0);
			if (pa == null)
			{
				return;
			}
			var tlv = new MemoryStream();
			writeTag(tlv, 0, digest(nonce, pa.getPassword()));
			if (pa.getUserName() != null)
			{
				writeTag(tlv, 1, pa.getUserName());
			}
			writeTag(tlv, 2, nonce);
			authResponse = tlv.ToArray();
		}

		private void checkResponse(byte[] data)
		{
			Dictionary<int, byte[]> fields = tags(data);
			byte[] userName = fields.TryGetValue(1, out byte[] u) ? u : null;
			byte[] nonce = fields.TryGetValue(2, out byte[] n) ? n : nonces.Count > 0 ? nonces[0] : null;
			bool sent = nonce != null && nonces.Exists(x => x.AsSpan().SequenceEqual(nonce));
			nonces.Clear();
			byte[] password = sent && authenticator != null ? authenticator.onAuthenticationResponse(userName) : null;
			if (password == null || !fields.TryGetValue(0, out byte[] answer) || !answer.AsSpan().SequenceEqual(digest(nonce, password)))
			{
				authFailed = true;
				onAuthenticationFailure(userName);
			}
		}
	}
}
