/*
 * Byte stream that feeds media data. It reads into an array slice, reports position, length,
 * preferred transfer size and content descriptor, and seeks as far as getSeekType allows.
 */
using System.IO;
using IKVM.Attributes;

namespace javax.microedition.media.protocol
{
	[Implements(new string[] {
		"javax.microedition.media.Controllable"
	})]
	public interface SourceStream : Controllable
	{
		// Seek capability codes rise from 0 to 2 as seeking becomes less restricted.
		public const int NOT_SEEKABLE = 0;

		public const int SEEKABLE_TO_START = 1;

		public const int RANDOM_ACCESSIBLE = 2;

		[HideFromJava]
		public static class __Fields
		{
			public const int NOT_SEEKABLE = 0;

			public const int SEEKABLE_TO_START = 1;

			public const int RANDOM_ACCESSIBLE = 2;
		}

		[Throws(new string[] {
			"java.io.IOException"
		})]
		int read(byte[] b, int off, int len);

		long tell();

		int getSeekType();

		[Throws(new string[] {
			"java.io.IOException"
		})]
		long seek(long position);

		ContentDescriptor getContentDescriptor();

		long getContentLength();

		int getTransferSize();
	}
}
