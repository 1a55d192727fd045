// Stand-in for the emulator's network monitor window: attached to HttpAgent, it records each
// stream it is told of (URL, direction, group, the bytes, the closes) instead of showing it.
using global::System.Collections.Generic;

namespace com.sun.kvem.netmon
{
	public sealed class NetworkMonitor : java.lang.Object, StreamAgent
	{
		public sealed class Stream
		{
			public string url;

			public int direction;

			public long groupid;

			public readonly global::System.IO.MemoryStream bytes = new global::System.IO.MemoryStream();

			public int closes;
		}

		/// <summary>The streams in the order they were opened; a stream's descriptor is its place.</summary>
		public readonly List<Stream> streams = new List<Stream>();

		public void attach()
		{
			HttpAgent.instance().setMonitor(this);
		}

		public void detach()
		{
			HttpAgent.instance().setMonitor(null);
		}

		public int newStream(string url, int direction, long groupid)
		{
			lock (streams)
			{
				streams.Add(new Stream { url = url, direction = direction, groupid = groupid });
				return streams.Count - 1;
			}
		}

		public void write(int md, int b)
		{
			writeBuff(md, new byte[] { (byte)b }, 0, 1);
		}

		public void writeBuff(int md, byte[] buff, int off, int len)
		{
			lock (streams)
			{
				streams[md].bytes.Write(buff, off, len);
			}
		}

		public void close(int md)
		{
			lock (streams)
			{
				streams[md].closes++;
			}
		}

		public bool isEnabled()
		{
			return true;
		}
	}
}
