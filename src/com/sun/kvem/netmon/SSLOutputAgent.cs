/*
 * Adapts stream-agent calls to an SSL protocol object by passing written buffers to the protocol's
 * write; newStream and close touch no protocol state.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;


namespace com.sun.kvem.netmon
{

	public class SSLOutputAgent : java.lang.Object, StreamAgent
	{
		private com.sun.kvem.io.j2me.ssl.Protocol protocol;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SSLOutputAgent(com.sun.kvem.io.j2me.ssl.Protocol protocol)
		{
			this.protocol = protocol;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void writeBuff(int md, byte[] buff, int off, int len)
		{
			// md is not used, so every descriptor writes through the same protocol.
			protocol.write(buff, off, len);
		}

		public virtual int newStream(string url, int direction, long groupid)
		{
			return 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void write(int md, int b)
		{
			// Only the low 8 bits of b are sent, so 256 becomes 0.
			writeBuff(md, new byte[] { (byte)b }, 0, 1);
		}

		public virtual void close(int md)
		{
		}

		[HideFromJava]
		bool StreamAgent.isEnabled()
		{
			// Calling isEnabled through the interface always throws.
			throw new java.lang.AbstractMethodError("com.sun.kvem.netmon.SSLOutputAgent.isEnabled()Z");
		}
	}
}
