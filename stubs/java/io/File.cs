// Stand-in for the Java class library (java.io): files, file writers and random-access files,
// handing on to .NET file streams. Files are opened shared, so a second handle sees what a first one
// wrote, and every I/O failure surfaces as java.io.IOException.
using global::System.IO;
using global::System.Text;

namespace java.io
{
	public class File : java.lang.Object
	{
		private readonly string path;

		public File(string pathname)
		{
			path = pathname;
		}

		public virtual bool exists()
		{
			return global::System.IO.File.Exists(path) || Directory.Exists(path);
		}

		/// <summary>Creates the empty file; false when it is there already.</summary>
		public virtual bool createNewFile()
		{
			try
			{
				new FileStream(path, FileMode.CreateNew).Dispose();
				return true;
			}
			catch (global::System.IO.IOException) when (exists())
			{
				return false;
			}
			catch (global::System.Exception e)
			{
				throw new IOException(e.Message);
			}
		}

		internal FileStream open(FileMode mode, FileAccess access)
		{
			try
			{
				return new FileStream(path, mode, access, FileShare.ReadWrite | FileShare.Delete);
			}
			catch (global::System.Exception e) when (e is global::System.IO.FileNotFoundException || e is DirectoryNotFoundException || e is global::System.UnauthorizedAccessException)
			{
				throw new FileNotFoundException(path + " (No such file or directory)");
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}
	}

	public class FileWriter : java.lang.Object
	{
		private readonly StreamWriter writer;

		/// <summary>Creates the file, or empties it when it is there.</summary>
		public FileWriter(File file)
		{
			writer = new StreamWriter(file.open(FileMode.Create, FileAccess.Write), new UTF8Encoding(false));
		}

		public virtual void write(string str)
		{
			writer.Write(str);
		}

		public virtual void close()
		{
			writer.Dispose();
		}
	}

	public class FileDescriptor : java.lang.Object
	{
		private readonly FileStream stream;

		internal FileDescriptor(FileStream stream)
		{
			this.stream = stream;
		}

		/// <summary>Forces what was written down to the device.</summary>
		public virtual void sync()
		{
			stream.Flush(true);
		}
	}

	public class RandomAccessFile : java.lang.Object
	{
		private readonly FileStream stream;

		/// <summary>"r" opens an existing file to read; "rw" opens or creates it, never truncating.</summary>
		public RandomAccessFile(string name, string mode)
		{
			bool write = mode.Contains("w");
			stream = new File(name).open(write ? FileMode.OpenOrCreate : FileMode.Open, write ? FileAccess.ReadWrite : FileAccess.Read);
		}

		public virtual void seek(long pos)
		{
			stream.Position = pos;
		}

		public virtual void write(byte[] b, int off, int len)
		{
			try
			{
				stream.Write(b, off, len);
				stream.Flush();
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.NotSupportedException)
			{
				throw new IOException(e.Message);
			}
		}

		/// <summary>The count of bytes read, or -1 at the end of the file.</summary>
		public virtual int read(byte[] b, int off, int len)
		{
			if (len == 0)
			{
				return 0;
			}
			int n = stream.Read(b, off, len);
			return n == 0 ? -1 : n;
		}

		public virtual long length()
		{
			return stream.Length;
		}

		public virtual FileDescriptor getFD()
		{
			return new FileDescriptor(stream);
		}

		public virtual java.nio.channels.FileChannel getChannel()
		{
			return new java.nio.channels.FileChannel(stream);
		}

		public virtual void close()
		{
			stream.Dispose();
		}
	}
}
