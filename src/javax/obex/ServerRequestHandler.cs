namespace javax.obex
{
	/// <summary>
	/// Serves the requests of an OBEX client. By default a connect and a disconnect succeed
	/// (0xA0, OK) and every other request is not implemented (0xD1).
	/// </summary>
	public abstract class ServerRequestHandler : global::java.lang.Object
	{
		private long connectionID = -1;

		protected ServerRequestHandler()
		{
		}

		public HeaderSet createHeaderSet()
		{
			return new global::com.sun.kvem.jsr082.obex.HeaderSetImpl(global::com.sun.kvem.jsr082.obex.HeaderSetImpl.OWNER_SERVER_USER);
		}

		/// <summary>The session's connection identifier; -1 before a connect.</summary>
		public virtual long getConnectionID()
		{
			return connectionID;
		}

		public virtual void setConnectionID(long id)
		{
			if (id < -1 || id > 0xFFFFFFFFL)
			{
				throw new global::java.lang.IllegalArgumentException("invalid id");
			}
			connectionID = id;
		}

		public virtual int onConnect(HeaderSet request, HeaderSet reply)
		{
			return 0xA0;
		}

		public virtual void onDisconnect(HeaderSet request, HeaderSet reply)
		{
		}

		public virtual int onSetPath(HeaderSet request, HeaderSet reply, bool backup, bool create)
		{
			return 0xD1;
		}

		public virtual int onDelete(HeaderSet request, HeaderSet reply)
		{
			return 0xD1;
		}

		public virtual int onPut(Operation op)
		{
			return 0xD1;
		}

		public virtual int onGet(Operation op)
		{
			return 0xD1;
		}

		/// <summary>Told of a client whose answer to a challenge was wrong.</summary>
		public virtual void onAuthenticationFailure(byte[] userName)
		{
		}
	}
}
