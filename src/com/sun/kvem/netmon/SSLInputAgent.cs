/*
 * Adapts stream-agent calls to an SSL protocol object: writeBuff hands the caller's buffer to the
 * protocol's read, while newStream and close do no protocol work.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;


namespace com.sun.kvem.netmon
{

	public class SSLInputAgent : java.lang.Object, StreamAgent
	{
		private com.sun.kvem.io.j2me.ssl.Protocol protocol;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SSLInputAgent(com.sun.kvem.io.j2me.ssl.Protocol protocol)
		{
			this.protocol = protocol;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void writeBuff(int md, byte[] buff, int off, int len)
		{
			// md is not used, so every descriptor reaches the same protocol.
			protocol.read(buff, off, len);
		}

		public virtual int newStream(string url, int direction, long groupid)
		{
			// Returns 1 for any url, direction or group.
			return 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void write(int md, int b)
		{
			// The cast keeps only the low 8 bits of b, so 0x1FF becomes 0xFF.
			writeBuff(md, new byte[] { (byte)b }, 0, 1);
		}

		public virtual void close(int md)
		{
		}

		[HideFromJava]
		bool StreamAgent.isEnabled()
		{
			throw new java.lang.AbstractMethodError("com.sun.kvem.netmon.SSLInputAgent.isEnabled()Z");
		}
	}
}
