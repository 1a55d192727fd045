// Stand-in for the Java class library (java.io): the I/O exceptions, byte streams, character
// readers and System's print streams, handing on to .NET streams.
using global::System.Text;

namespace java.io
{
	public class IOException : java.lang.Exception
	{
		public IOException()
		{
		}

		public IOException(string message) : base(message)
		{
		}

		protected IOException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message)
		{
		}
	}

	public abstract class InputStream : java.lang.Object
	{
		public abstract int read();

		public int read(byte[] b)
		{
			return read(b, 0, b.Length);
		}

		/// <summary>Reads byte after byte until len bytes are read or the stream ends; -1 when it has
		/// ended before the first.</summary>
		public virtual int read(byte[] b, int off, int len)
		{
			int n = 0;
			while (n < len)
			{
				// Java's InputStream keeps the bytes read so far and returns their count when a
				// later read() throws an IOException, while this stub lets the exception escape
				// and the bytes already stored in b are not reported.
				int c = read();
				if (c < 0)
				{
					return n == 0 ? -1 : n;
				}
				b[off + n++] = (byte)c;
			}
			return n;
		}

		public virtual int available()
		{
			return 0;
		}

		public virtual void close()
		{
		}

		/// <summary>This stream as a .NET stream, for the readers.</summary>
		internal global::System.IO.Stream asStream()
		{
			return new Adapter(this);
		}

		private sealed class Adapter : global::System.IO.Stream
		{
			private readonly InputStream input;

			internal Adapter(InputStream input)
			{
				this.input = input;
			}

			public override int Read(byte[] buffer, int offset, int count)
			{
				return count == 0 ? 0 : global::System.Math.Max(0, input.read(buffer, offset, count));
			}

			public override void Close()
			{
				input.close();
			}

			public override bool CanRead => true;
			public override bool CanSeek => false;
			public override bool CanWrite => false;
			public override long Length => throw new global::System.NotSupportedException();
			public override long Position { get => throw new global::System.NotSupportedException(); set => throw new global::System.NotSupportedException(); }
			public override void Flush() { }
			public override long Seek(long offset, global::System.IO.SeekOrigin origin) => throw new global::System.NotSupportedException();
			public override void SetLength(long value) => throw new global::System.NotSupportedException();
			public override void Write(byte[] buffer, int offset, int count) => throw new global::System.NotSupportedException();
		}
	}

	public class ByteArrayInputStream : InputStream
	{
		private readonly byte[] buf;

		private int pos;

		public ByteArrayInputStream(byte[] buf)
		{
			this.buf = buf;
		}

		public override int read()
		{
			return pos < buf.Length ? buf[pos++] : -1;
		}

		public override int read(byte[] b, int off, int len)
		{
			if (pos >= buf.Length)
			{
				// At the end of the buffer a request for zero bytes gives 0 here, while Java's
				// ByteArrayInputStream returns -1 in that case.
				return len == 0 ? 0 : -1;
			}
			int n = global::System.Math.Min(len, buf.Length - pos);
			global::System.Array.Copy(buf, pos, b, off, n);
			pos += n;
			return n;
		}

		public override int available()
		{
			return buf.Length - pos;
		}
	}

	/// <summary>A character reader over a .NET text reader; UTF-8 throughout.</summary>
	public class Reader : java.lang.Object
	{
		internal global::System.IO.TextReader reader;

		/// <summary>One character, or -1 at the end.</summary>
		public virtual int read()
		{
			return reader.Read();
		}

		public virtual void close()
		{
			reader.Dispose();
		}
	}

	public class InputStreamReader : Reader
	{
		internal InputStreamReader()
		{
		}

		public InputStreamReader(InputStream @in)
		{
			reader = new global::System.IO.StreamReader(@in.asStream(), new UTF8Encoding(false), false);
		}
	}

	public class FileReader : InputStreamReader
	{
		public FileReader(File file)
		{
			reader = new global::System.IO.StreamReader(file.open(global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read), new UTF8Encoding(false), false);
		}
	}

	public class BufferedReader : Reader
	{
		public BufferedReader(Reader @in)
		{
			reader = @in.reader;
		}

		/// <summary>A line ended by "\n", "\r" or "\r\n", without its ending; null at the end.</summary>
		public virtual string readLine()
		{
			return reader.ReadLine();
		}
	}

	public class PrintStream : java.lang.Object
	{
		private readonly global::System.IO.TextWriter writer;

		internal PrintStream(global::System.IO.TextWriter writer)
		{
			this.writer = writer;
		}

		public virtual void println(string s)
		{
			writer.WriteLine(s ?? "null");
		}
	}
}

namespace java.io
{
	public abstract class OutputStream : java.lang.Object
	{
		public abstract void write(int b);

		public void write(byte[] b)
		{
			write(b, 0, b.Length);
		}

		public virtual void write(byte[] b, int off, int len)
		{
			// Java's OutputStream checks off and len before writing and throws
			// IndexOutOfBoundsException, while this loop writes until an index falls outside b,
			// leaving a partial write and a .NET IndexOutOfRangeException, and a negative len
			// writes nothing without error.
			for (int i = 0; i < len; i++)
			{
				write(b[off + i]);
			}
		}

		public virtual void close()
		{
		}
	}
}

namespace java.io
{
	/// <summary>A .NET stream read as a Java stream: the streams the platform's sockets give.</summary>
	internal sealed class DotNetInputStream : InputStream
	{
		private readonly global::System.IO.Stream stream;

		internal DotNetInputStream(global::System.IO.Stream stream)
		{
			this.stream = stream;
		}

		public override int read()
		{
			byte[] b = new byte[1];
			return read(b, 0, 1) < 0 ? -1 : b[0];
		}

		public override int read(byte[] b, int off, int len)
		{
			try
			{
				int n = len == 0 ? 0 : stream.Read(b, off, len);
				return n == 0 && len > 0 ? -1 : n;
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.ObjectDisposedException)
			{
				throw new IOException(e.Message);
			}
		}

		public override void close()
		{
			stream.Dispose();
		}
	}

	/// <summary>A .NET stream written as a Java stream.</summary>
	internal sealed class DotNetOutputStream : OutputStream
	{
		private readonly global::System.IO.Stream stream;

		internal DotNetOutputStream(global::System.IO.Stream stream)
		{
			this.stream = stream;
		}

		public override void write(int b)
		{
			write(new byte[] { (byte)b }, 0, 1);
		}

		public override void write(byte[] b, int off, int len)
		{
			try
			{
				stream.Write(b, off, len);
				stream.Flush();
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.ObjectDisposedException)
			{
				throw new IOException(e.Message);
			}
		}

		public override void close()
		{
			stream.Dispose();
		}
	}
}
