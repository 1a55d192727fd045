namespace com.sun.kvem.netmon
{
	/// <summary>
	/// The traffic of one monitored connection: what it reads and what it writes are reported to
	/// the network monitor's agent as two streams of one group, each opened at its first bytes,
	/// while a monitor is attached.
	/// </summary>
	public sealed class MonitoredTraffic : global::java.lang.Object
	{
		private readonly string url;

		private readonly long groupid = global::java.lang.System.currentTimeMillis();

		private int inMd = -1, outMd = -1;

		public MonitoredTraffic(string url)
		{
			this.url = url;
		}

		/// <summary>Bytes the connection read.</summary>
		public void received(byte[] b, int off, int len)
		{
			report(StreamAgent.IN, ref inMd, b, off, len);
		}

		/// <summary>Bytes the connection wrote.</summary>
		public void sent(byte[] b, int off, int len)
		{
			report(StreamAgent.OUT, ref outMd, b, off, len);
		}

		private void report(int direction, ref int md, byte[] b, int off, int len)
		{
			HttpAgent agent = HttpAgent.instance();
			if (len <= 0 || !agent.isEnabled())
			{
				return;
			}
			lock (this)
			{
				if (md < 0)
				{
					md = agent.newStream(url, direction, groupid);
				}
				agent.writeBuff(md, b, off, len);
			}
		}

		/// <summary>The connection has closed: so have its streams.</summary>
		public void close()
		{
			lock (this)
			{
				if (inMd >= 0)
				{
					HttpAgent.instance().close(inMd);
				}
				if (outMd >= 0)
				{
					HttpAgent.instance().close(outMd);
				}
				inMd = outMd = -1;
			}
		}
	}
}
