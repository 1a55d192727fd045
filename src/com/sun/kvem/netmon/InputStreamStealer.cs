namespace com.sun.kvem.netmon
{
	/// <summary>Reads through to a stream and reports every byte read, and the close, to the agent
	/// under one stream descriptor.</summary>
	public class InputStreamStealer : global::java.io.InputStream
	{
		private readonly global::java.io.InputStream @in;

		private readonly StreamAgent agent;

		private readonly int md;

		private bool closed;

		public InputStreamStealer(string url, global::java.io.InputStream @in, StreamAgent agent, long groupid)
		{
			this.@in = @in;
			this.agent = agent;
			md = agent.newStream(url, StreamAgent.IN, groupid);
		}

		public override int read()
		{
			int b = @in.read();
			if (b >= 0)
			{
				agent.write(md, b);
			}
			return b;
		}

		public override int read(byte[] b, int off, int len)
		{
			int n = @in.read(b, off, len);
			if (n > 0)
			{
				agent.writeBuff(md, b, off, n);
			}
			return n;
		}

		public override int available()
		{
			return @in.available();
		}

		/// <summary>Closes the stream; the agent hears of the first close only.</summary>
		public override void close()
		{
			@in.close();
			if (!closed)
			{
				closed = true;
				agent.close(md);
			}
		}
	}
}
