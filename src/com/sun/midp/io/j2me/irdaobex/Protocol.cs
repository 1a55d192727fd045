namespace com.sun.midp.io.j2me.irdaobex
{
	/// <summary>
	/// Opens OBEX over IrDA: "//discover[.hints];ias=NAME" gives a client session with the device
	/// in range that offers the IAS name, "//localhost[.hints];ias=NAME" a session notifier that
	/// offers it. The name defaults to "OBEX".
	/// </summary>
	public class Protocol : global::java.lang.Object
	{
		/// <summary>The URL that was opened.</summary>
		protected internal string origName;

		public Protocol()
		{
		}

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual global::javax.microedition.io.Connection openPrim(string name, int mode, bool timeouts)
		{
			origName = "irdaobex:" + name;
			string[] parts = global::java.lang.String.instancehelper_split(name, ";");
			string host = parts[0].StartsWith("//") ? parts[0].Substring(2) : null;
			string ias = "OBEX";
			for (int i = 1; i < parts.Length; i++)
			{
				if (!parts[i].StartsWith("ias="))
				{
					throw new global::java.lang.IllegalArgumentException("Unknown parameter: " + parts[i]);
				}
				ias = parts[i].Substring(4);
			}
			string device = host?.Split('.')[0];
			if (device == "discover")
			{
				IRDAOBEXConnection connection = createIRDAOBEXConnection();
				connection.connect(ias);
				return new global::com.sun.kvem.jsr082.obex.ClientSessionImpl(connection);
			}
			if (device == "localhost")
			{
				IRDAOBEXNotifier notifier = createIRDAOBEXNotifier();
				notifier.listen(ias);
				return new global::com.sun.kvem.jsr082.obex.SessionNotifierImpl(notifier);
			}
			throw new global::java.lang.IllegalArgumentException("Malformed URL: " + origName);
		}

		protected internal virtual IRDAOBEXConnection createIRDAOBEXConnection()
		{
			return new IRDAOBEXConnection(origName);
		}

		protected internal virtual IRDAOBEXNotifier createIRDAOBEXNotifier()
		{
			return new IRDAOBEXNotifier(origName);
		}
	}
}
