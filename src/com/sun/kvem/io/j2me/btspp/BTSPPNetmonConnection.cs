/*
 * Wraps a Bluetooth serial port connection so that a traffic record made from the URL sees each
 * read, write and close. Each override does the base I/O first and then reports the same bytes, or
 * the close, to that record.
 */
namespace com.sun.kvem.io.j2me.btspp
{
	/// <summary>A serial port connection whose traffic the network monitor sees.</summary>
	public class BTSPPNetmonConnection : global::com.sun.midp.io.j2me.btspp.BTSPPConnection
	{
		private readonly global::com.sun.kvem.netmon.MonitoredTraffic traffic;

		public BTSPPNetmonConnection(string url)
		{
			traffic = new global::com.sun.kvem.netmon.MonitoredTraffic(url);
		}

		protected internal override int read(byte[] input, int offset, int length)
		{
			int n = base.read(input, offset, length);
			// Only n bytes, the count the base read actually filled, are reported, not the length
			// asked for.
			traffic.received(input, offset, n);
			return n;
		}

		protected internal override void write(byte[] output, int offset, int length)
		{
			base.write(output, offset, length);
			traffic.sent(output, offset, length);
		}

		public override void close()
		{
			base.close();
			traffic.close();
		}
	}
}
