/*
 * Wraps an IrDA OBEX connection. Each read, write and close goes to the base link first and is
 * then reported to a traffic record made from the URL.
 */
namespace com.sun.kvem.io.j2me.irdaobex
{
	/// <summary>An IrDA OBEX link whose traffic the network monitor sees.</summary>
	public class IRDAOBEXNetmonConnection : global::com.sun.midp.io.j2me.irdaobex.IRDAOBEXConnection
	{
		private readonly global::com.sun.kvem.netmon.MonitoredTraffic traffic;

		public IRDAOBEXNetmonConnection(string url) : base(url)
		{
			traffic = new global::com.sun.kvem.netmon.MonitoredTraffic(url);
		}

		public override int read(byte[] b, int off, int len)
		{
			int n = base.read(b, off, len);
			traffic.received(b, off, n);
			return n;
		}

		public override void write(byte[] b, int off, int len)
		{
			base.write(b, off, len);
			// The write is reported only after the base write returns, so a write that throws is
			// never recorded.
			traffic.sent(b, off, len);
		}

		public override void close()
		{
			base.close();
			traffic.close();
		}
	}
}
