namespace com.sun.kvem.io.j2me.irdaobex
{
	/// <summary>An IrDA OBEX notifier whose accepted links the network monitor sees.</summary>
	public class IRDAOBEXNetmonNotifier : global::com.sun.midp.io.j2me.irdaobex.IRDAOBEXNotifier
	{
		public IRDAOBEXNetmonNotifier(string url) : base(url)
		{
		}

		protected internal override global::com.sun.midp.io.j2me.irdaobex.IRDAOBEXConnection createConnection(string url)
		{
			return new IRDAOBEXNetmonConnection(url);
		}
	}
}
