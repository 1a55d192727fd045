/*
 * Wraps a random-access file as the storage's IFile. Reads and writes seek to the given offset and
 * then move the whole buffer. sync forces data to disk unless noFlush was set. Locking goes
 * through the file channel and covers the whole file. Most IO failures are rethrown as
 * StorageError: code 3 for file access and 21 for locking.
 */
namespace cli.fennotro
{
	using System;
	using System.Runtime.CompilerServices;
	using ikvm.@internal;
	using java.io;
	using java.nio.channels;
	using org.garret.perst;
	
	
	public class OSFile : java.lang.Object, IFile
	{
		
		protected internal RandomAccessFile file;
		
		protected internal bool noFlush;
		
		private FileLock lck;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OSFile(string filePath, bool readOnly, bool noFlush)
		{
			this.noFlush = noFlush;
			try
			{
				// Mode "rw" creates the file if it is missing, while "r" needs an existing file.
				file = new RandomAccessFile(filePath, readOnly ? "r" : "rw");
			}
			catch (IOException ioe)
			{
				throw new StorageError(3, ioe);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void write(long pos, byte[] buf)
		{
			try
			{
				file.seek(pos);
				file.write(buf, 0, buf.Length);
			}
			catch (IOException ioe)
			{
				throw new StorageError(3, ioe);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int read(long pos, byte[] buf)
		{
			try
			{
				file.seek(pos);
				// The count can be smaller than buf.Length, or -1 past the end of file, and is
				// returned unchanged.
				return file.read(buf, 0, buf.Length);
			}
			catch (IOException ioe)
			{
				throw new StorageError(3, ioe);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void sync()
		{
			// With noFlush set, sync does nothing, so committed pages may stay in operating system
			// buffers.
			if (!noFlush)
			{
				try
				{
					file.getFD().sync();
				}
				catch (IOException ioe)
				{
					throw new StorageError(3, ioe);
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void close()
		{
			try
			{
				file.close();
			}
			catch (IOException ioe)
			{
				throw new StorageError(3, ioe);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool tryLock(bool shared)
		{
			try
			{
				// The range 0 to long.MaxValue covers the file however far it grows. tryLock
				// yields null when another process holds a conflicting lock, and then this returns
				// false.
				lck = file.getChannel().tryLock(0L, long.MaxValue, shared);
				return lck != null;
			}
			catch (IOException)
			{
				return true;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void @lock(bool shared)
		{
			try
			{
				lck = file.getChannel().@lock(0L, long.MaxValue, shared);
			}
			catch (IOException ioe)
			{
				throw new StorageError(21, ioe);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void unlock()
		{
			try
			{
				lck.release();
			}
			catch (IOException ioe)
			{
				throw new StorageError(21, ioe);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long length()
		{
			try
			{
				return file.length();
			}
			catch (IOException)
			{
				// An IO error gives -1 instead of an exception.
				return -1L;
			}
		}
	}
}
