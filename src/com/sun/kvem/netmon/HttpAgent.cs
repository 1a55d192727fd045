namespace com.sun.kvem.netmon
{
	/// <summary>
	/// The network monitor's agent: hands what monitored connections report to the monitor that is
	/// attached, and is enabled only while one is.
	/// </summary>
	public sealed class HttpAgent : global::java.lang.Object, StreamAgent
	{
		private static readonly HttpAgent agent = new HttpAgent();

		private volatile StreamAgent monitor;

		private HttpAgent()
		{
		}

		public static HttpAgent instance()
		{
			return agent;
		}

		/// <summary>The monitor attaches itself here, and detaches with null.</summary>
		public void setMonitor(StreamAgent monitor)
		{
			this.monitor = monitor;
		}

		public bool isEnabled()
		{
			return monitor != null;
		}

		/// <summary>The monitor's descriptor for the stream; -1 while none is attached.</summary>
		public int newStream(string url, int direction, long groupid)
		{
			StreamAgent m = monitor;
			return m == null ? -1 : m.newStream(url, direction, groupid);
		}

		public void write(int md, int b)
		{
			monitor?.write(md, b);
		}

		public void writeBuff(int md, byte[] buff, int off, int len)
		{
			monitor?.writeBuff(md, buff, off, len);
		}

		public void close(int md)
		{
			monitor?.close(md);
		}
	}
}
