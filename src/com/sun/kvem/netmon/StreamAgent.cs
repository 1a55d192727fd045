namespace com.sun.kvem.netmon
{
	/// <summary>Receives the bytes of monitored streams, each stream under the descriptor newStream
	/// gave it.</summary>
	public interface StreamAgent
	{
		/// <summary>The direction of a stream the device reads.</summary>
		public const int IN = 0;

		/// <summary>The direction of a stream the device writes.</summary>
		public const int OUT = 1;

		/// <summary>A descriptor for a new stream of the url; both directions of one connection share
		/// the group.</summary>
		int newStream(string url, int direction, long groupid);

		void write(int md, int b);

		void writeBuff(int md, byte[] buff, int off, int len);

		void close(int md);

		bool isEnabled();
	}
}
