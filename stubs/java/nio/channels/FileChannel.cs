// Stand-in for the Java class library (java.nio.channels): the file channel's whole-file locks,
// handing on to .NET's FileStream.Lock (always exclusive).
using global::System.IO;

#pragma warning disable CA1416 // file locks are not served on macOS

namespace java.nio.channels
{
	public class FileChannel : java.lang.Object
	{
		private readonly FileStream stream;

		internal FileChannel(FileStream stream)
		{
			this.stream = stream;
		}

		/// <summary>The lock, or null when another holder has the range.</summary>
		public virtual FileLock tryLock(long position, long size, bool shared)
		{
			try
			{
				return @lock(position, size, shared);
			}
			catch (java.io.IOException)
			{
				return null;
			}
		}

		public virtual FileLock @lock(long position, long size, bool shared)
		{
			try
			{
				stream.Lock(position, size);
				return new FileLock(stream, position, size);
			}
			catch (IOException e)
			{
				throw new java.io.IOException(e.Message);
			}
		}
	}

	public class FileLock : java.lang.Object
	{
		private readonly FileStream stream;

		private readonly long position, size;

		internal FileLock(FileStream stream, long position, long size)
		{
			this.stream = stream;
			this.position = position;
			this.size = size;
		}

		public virtual void release()
		{
			stream.Unlock(position, size);
		}
	}
}
