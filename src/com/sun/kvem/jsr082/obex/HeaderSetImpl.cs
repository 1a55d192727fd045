namespace com.sun.kvem.jsr082.obex
{
	using global::System.Collections.Generic;

	/// <summary>
	/// The headers of one OBEX packet, in the order they were set, with the authentication
	/// challenges to send and, in a received reply, its response code. The owner tells who made
	/// the set and so what it may be used for.
	/// </summary>
	public class HeaderSetImpl : global::java.lang.Object, global::javax.obex.HeaderSet
	{
		/// <summary>Received by a server.</summary>
		internal const int OWNER_SERVER = 1;

		/// <summary>Received by a client.</summary>
		internal const int OWNER_CLIENT = 2;

		/// <summary>Made by a client program to send.</summary>
		internal const int OWNER_CLIENT_USER = 4;

		/// <summary>Made for a server's reply.</summary>
		internal const int OWNER_SERVER_USER = 8;

		/// <summary>The body parts of a packet; kept for the operation, not for the program.</summary>
		internal const int BODY = 0x48, END_OF_BODY = 0x49;

		internal int owner;

		internal int packetType;

		internal readonly List<int> ids = new List<int>();

		internal readonly Dictionary<int, object> values = new Dictionary<int, object>();

		/// <summary>Realm, user-ID-required and full-access of each challenge to send.</summary>
		internal readonly List<object[]> challenges = new List<object[]>();

		internal HeaderSetImpl(int owner)
		{
			this.owner = owner;
		}

		public virtual void setHeader(int headerID, object headerValue)
		{
			if (headerID == BODY || headerID == END_OF_BODY || headerID == 0xCB || headerID == 0x4D || headerID == 0x4E || headerID < 0 || headerID > 0xFF)
			{
				throw new global::java.lang.IllegalArgumentException("Invalid header id " + headerID);
			}
			if (headerValue != null && !fits(headerID, headerValue))
			{
				throw new global::java.lang.IllegalArgumentException("Invalid value for header " + headerID);
			}
			put(headerID, headerValue);
		}

		private static bool fits(int id, object value)
		{
			switch (id >> 6)
			{
				case 0: return value is string;
				case 1: return id == global::javax.obex.HeaderSet.TYPE ? value is string : value is byte[];
				case 2: return value is byte;
				default: return value is long l && l >= 0 && l <= 0xFFFFFFFFL;
			}
		}

		internal void put(int id, object value)
		{
			ids.Remove(id);
			values.Remove(id);
			if (value != null)
			{
				ids.Add(id);
				values[id] = value;
			}
		}

		public virtual object getHeader(int headerID)
		{
			return values.TryGetValue(headerID, out object value) ? value : null;
		}

		public virtual int[] getHeaderList()
		{
			return ids.Count == 0 ? null : ids.ToArray();
		}

		public virtual void createAuthenticationChallenge(string realm, bool userID, bool access)
		{
			challenges.Add(new object[] { realm, userID, access });
		}

		public virtual int getResponseCode()
		{
			if (owner != OWNER_CLIENT)
			{
				throw new global::java.io.IOException("invalid header set");
			}
			return packetType;
		}

		/// <summary>Takes the body parts out of the set: their bytes, or null when it had none.</summary>
		internal byte[] takeBody(out bool end)
		{
			end = values.ContainsKey(END_OF_BODY);
			object part = getHeader(end ? END_OF_BODY : BODY);
			put(BODY, null);
			put(END_OF_BODY, null);
			return (byte[])part;
		}
	}
}
