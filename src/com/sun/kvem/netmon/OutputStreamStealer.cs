namespace com.sun.kvem.netmon
{
	/// <summary>Writes through to a stream and reports every byte written, and the close, to the
	/// agent under one stream descriptor.</summary>
	public class OutputStreamStealer : global::java.io.OutputStream
	{
		private readonly global::java.io.OutputStream @out;

		private readonly StreamAgent agent;

		private readonly int md;

		private bool closed;

		public OutputStreamStealer(string url, global::java.io.OutputStream @out, StreamAgent agent, long groupid)
		{
			this.@out = @out;
			this.agent = agent;
			md = agent.newStream(url, StreamAgent.OUT, groupid);
		}

		public override void write(int b)
		{
			@out.write(b);
			agent.write(md, b);
		}

		public override void write(byte[] b, int off, int len)
		{
			@out.write(b, off, len);
			agent.writeBuff(md, b, off, len);
		}

		/// <summary>Closes the stream; the agent hears of the first close only.</summary>
		public override void close()
		{
			@out.close();
			if (!closed)
			{
				closed = true;
				agent.close(md);
			}
		}
	}
}
