// Stand-in for the Java class library (java.io): the data streams (big-endian numbers, Java's
// modified UTF-8 strings) and the byte array output stream.
namespace java.io
{
	public class EOFException : IOException
	{
		public EOFException()
		{
		}
	}

	public class UTFDataFormatException : IOException
	{
		public UTFDataFormatException(string message) : base(message)
		{
		}
	}

	public class ByteArrayOutputStream : OutputStream
	{
		private readonly global::System.IO.MemoryStream buffer = new global::System.IO.MemoryStream();

		public override void write(int b)
		{
			buffer.WriteByte((byte)b);
		}

		public override void write(byte[] b, int off, int len)
		{
			// In this stub, bounds that do not fit b make MemoryStream throw .NET's
			// ArgumentException, unlike Java, which throws IndexOutOfBoundsException.
			buffer.Write(b, off, len);
		}

		/// <summary>The count of bytes written.</summary>
		public virtual int size()
		{
			return (int)buffer.Length;
		}

		public virtual byte[] toByteArray()
		{
			return buffer.ToArray();
		}
	}

	public class DataInputStream : java.lang.Object
	{
		private readonly InputStream @in;

		public DataInputStream(InputStream @in)
		{
			this.@in = @in;
		}

		/// <summary>Exactly len bytes; EOFException when the stream ends first.</summary>
		private byte[] readFully(int len)
		{
			byte[] b = new byte[len];
			for (int done = 0; done < len;)
			{
				int n = @in.read(b, done, len - done);
				if (n < 0)
				{
					throw new EOFException();
				}
				done += n;
			}
			return b;
		}

		private long readBits(int bytes)
		{
			long v = 0;
			foreach (byte b in readFully(bytes))
			{
				v = (v << 8) | b;
			}
			return v;
		}

		public virtual bool readBoolean()
		{
			return readBits(1) != 0;
		}

		public virtual int readInt()
		{
			return (int)readBits(4);
		}

		public virtual long readLong()
		{
			return readBits(8);
		}

		public virtual double readDouble()
		{
			return global::System.BitConverter.Int64BitsToDouble(readLong());
		}

		/// <summary>A two-byte length, then the characters in modified UTF-8.</summary>
		public virtual string readUTF()
		{
			byte[] b = readFully((int)readBits(2));
			var text = new global::System.Text.StringBuilder();
			for (int i = 0; i < b.Length;)
			{
				int c = b[i++];
				int more = c < 0x80 ? 0 : (c & 0xE0) == 0xC0 ? 1 : (c & 0xF0) == 0xE0 ? 2 : -1;
				if (more < 0 || i + more > b.Length)
				{
					throw new UTFDataFormatException("malformed input around byte " + (i - 1));
				}
				c &= more == 0 ? 0x7F : more == 1 ? 0x1F : 0x0F;
				for (int k = 0; k < more; k++)
				{
					if ((b[i] & 0xC0) != 0x80)
					{
						throw new UTFDataFormatException("malformed input around byte " + i);
					}
					c = (c << 6) | (b[i++] & 0x3F);
				}
				text.Append((char)c);
			}
			return text.ToString();
		}
	}

	public class DataOutputStream : java.lang.Object
	{
		private readonly OutputStream @out;

		public DataOutputStream(OutputStream @out)
		{
			this.@out = @out;
		}

		private void writeBits(long v, int bytes)
		{
			byte[] b = new byte[bytes];
			for (int i = bytes; --i >= 0; v >>= 8)
			{
				b[i] = (byte)v;
			}
			@out.write(b, 0, bytes);
		}

		public virtual void writeBoolean(bool v)
		{
			writeBits(v ? 1 : 0, 1);
		}

		public virtual void writeInt(int v)
		{
			writeBits(v, 4);
		}

		public virtual void writeLong(long v)
		{
			writeBits(v, 8);
		}

		public virtual void writeDouble(double v)
		{
			writeLong(global::System.BitConverter.DoubleToInt64Bits(v));
		}

		/// <summary>A two-byte length, then the characters in modified UTF-8: U+0000 and U+0080 to
		/// U+07FF in two bytes, from U+0800 in three, each surrogate on its own.</summary>
		public virtual void writeUTF(string s)
		{
			var b = new global::System.IO.MemoryStream();
			foreach (char c in s)
			{
				if (c >= 1 && c < 0x80)
				{
					b.WriteByte((byte)c);
				}
				else if (c < 0x800)
				{
					b.WriteByte((byte)(0xC0 | c >> 6));
					b.WriteByte((byte)(0x80 | (c & 0x3F)));
				}
				else
				{
					b.WriteByte((byte)(0xE0 | c >> 12));
					b.WriteByte((byte)(0x80 | (c >> 6 & 0x3F)));
					b.WriteByte((byte)(0x80 | (c & 0x3F)));
				}
			}
			if (b.Length > 65535)
			{
				throw new UTFDataFormatException("encoded string too long: " + b.Length + " bytes");
			}
			writeBits(b.Length, 2);
			@out.write(b.ToArray(), 0, (int)b.Length);
		}

		public virtual void close()
		{
			// Closes the underlying stream without flushing it first, unlike Java's
			// DataOutputStream, whose close flushes and then closes.
			@out.close();
		}
	}
}
