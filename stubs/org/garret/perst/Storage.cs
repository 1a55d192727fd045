// Stand-in for the Perst embedded object database (org.garret.perst): the storage, its factory,
// the file interface and its error. It does the real storing: commit writes every object reachable
// from the root through the IFile it was opened on, and open reads them back, one object per stored
// id, so references between stored objects come back as the same instances.
using global::System.Collections.Generic;
using global::System.IO;
using global::System.Text;

namespace org.garret.perst
{
	public class StorageFactory : java.lang.Object
	{
		private static readonly StorageFactory instance = new StorageFactory();

		public static StorageFactory getInstance()
		{
			return instance;
		}

		public virtual Storage createStorage()
		{
			return new Storage();
		}
	}

	public class Storage : java.lang.Object
	{
		/// <summary>"PRST": the first bytes of a database file.</summary>
		private const int MAGIC = 0x54535250;

		private IFile file;

		private IPersistent root;

		/// <summary>Opens the storage on the file; an empty file gives a storage without a root. The
		/// page pool size has no effect here.</summary>
		public virtual void open(IFile file, int pagePoolSize)
		{
			this.file = file;
			byte[] data = new byte[file.length()];
			int done = 0;
			while (done < data.Length)
			{
				byte[] chunk = new byte[data.Length - done];
				int n = file.read(done, chunk);
				if (n <= 0)
				{
					throw new StorageError(StorageError.FILE_CORRUPTED, "database file ends early");
				}
				global::System.Array.Copy(chunk, 0, data, done, n);
				done += n;
			}
			root = data.Length == 0 ? null : new ImageReader(data).readRoot();
		}

		public virtual IPersistent getRoot()
		{
			return root;
		}

		public virtual void setRoot(IPersistent root)
		{
			this.root = root;
		}

		public virtual Index createIndex(int type, bool unique)
		{
			return new SortedIndex(type, unique);
		}

		public virtual Link createLink()
		{
			return new LinkImpl();
		}

		/// <summary>Writes everything reachable from the root to the file and syncs it.</summary>
		public virtual void commit()
		{
			file.write(0, new ImageWriter().write(root));
			file.sync();
		}

		/// <summary>Writes the objects in the order they are first reached, the root first: a count,
		/// then each object's type name, payload length and payload. A reference is the object's
		/// place in that order, counted from 1; 0 is null.</summary>
		private sealed class ImageWriter : IOutputStream
		{
			private readonly Dictionary<IPersistent, int> ids = new Dictionary<IPersistent, int>(ReferenceEqualityComparer.Instance);

			private readonly List<IPersistent> objects = new List<IPersistent>();

			private BinaryWriter payload;

			internal byte[] write(IPersistent root)
			{
				var body = new MemoryStream();
				var bodyWriter = new BinaryWriter(body, Encoding.UTF8);
				refer(root);
				for (int i = 0; i < objects.Count && root != null; i++)
				{
					var buffer = new MemoryStream();
					payload = new BinaryWriter(buffer, Encoding.UTF8);
					objects[i].writeObject(this);
					bodyWriter.Write(objects[i].GetType().AssemblyQualifiedName);
					bodyWriter.Write((int)buffer.Length);
					bodyWriter.Write(buffer.ToArray());
				}
				var image = new MemoryStream();
				var imageWriter = new BinaryWriter(image);
				imageWriter.Write(MAGIC);
				imageWriter.Write(root == null ? 0 : objects.Count);
				imageWriter.Write(body.ToArray());
				return image.ToArray();
			}

			private int refer(IPersistent obj)
			{
				if (obj == null)
				{
					return 0;
				}
				if (!ids.TryGetValue(obj, out int id))
				{
					objects.Add(obj);
					ids.Add(obj, id = objects.Count);
				}
				return id;
			}

			public void writeObject(IPersistent obj)
			{
				payload.Write(refer(obj));
			}

			public void writeString(string s)
			{
				if (s == null)
				{
					payload.Write(-1);
					return;
				}
				byte[] bytes = Encoding.UTF8.GetBytes(s);
				payload.Write(bytes.Length);
				payload.Write(bytes);
			}

			public void writeInt(int v)
			{
				payload.Write(v);
			}

			public void writeLong(long v)
			{
				payload.Write(v);
			}

			public void writeFloat(float v)
			{
				payload.Write(v);
			}

			public void writeLink(Link link)
			{
				payload.Write(link == null ? -1 : link.size());
				for (int i = 0; link != null && i < link.size(); i++)
				{
					writeObject(link.get(i));
				}
			}
		}

		/// <summary>Reads what ImageWriter wrote: first makes every object with its no-argument
		/// constructor, then lets each read its payload, so that references find their objects.</summary>
		private sealed class ImageReader : IInputStream
		{
			private readonly BinaryReader payload;

			private IPersistent[] objects;

			internal ImageReader(byte[] data)
			{
				payload = new BinaryReader(new MemoryStream(data), Encoding.UTF8);
			}

			internal IPersistent readRoot()
			{
				if (payload.ReadInt32() != MAGIC)
				{
					throw new StorageError(StorageError.FILE_CORRUPTED, "not a database file");
				}
				objects = new IPersistent[payload.ReadInt32()];
				long[] starts = new long[objects.Length];
				for (int i = 0; i < objects.Length; i++)
				{
					var type = global::System.Type.GetType(payload.ReadString(), true);
					objects[i] = (IPersistent)global::System.Activator.CreateInstance(type, true);
					int length = payload.ReadInt32();
					starts[i] = payload.BaseStream.Position;
					payload.BaseStream.Position += length;
				}
				for (int i = 0; i < objects.Length; i++)
				{
					payload.BaseStream.Position = starts[i];
					objects[i].readObject(this);
				}
				return objects.Length == 0 ? null : objects[0];
			}

			public IPersistent readObject()
			{
				int id = payload.ReadInt32();
				return id == 0 ? null : objects[id - 1];
			}

			public string readString()
			{
				int length = payload.ReadInt32();
				return length < 0 ? null : Encoding.UTF8.GetString(payload.ReadBytes(length));
			}

			public int readInt()
			{
				return payload.ReadInt32();
			}

			public long readLong()
			{
				return payload.ReadInt64();
			}

			public float readFloat()
			{
				return payload.ReadSingle();
			}

			public Link readLink()
			{
				int count = payload.ReadInt32();
				if (count < 0)
				{
					return null;
				}
				var link = new LinkImpl();
				for (int i = 0; i < count; i++)
				{
					link.add(readObject());
				}
				return link;
			}
		}
	}

	/// <summary>The file a storage keeps its objects in.</summary>
	public interface IFile
	{
		void write(long pos, byte[] buf);

		int read(long pos, byte[] buf);

		void sync();

		void close();

		bool tryLock(bool shared);

		void @lock(bool shared);

		void unlock();

		long length();
	}

	public class StorageError : java.lang.RuntimeException
	{
		public const int FILE_CORRUPTED = 1;

		public const int INCOMPATIBLE_KEY_TYPE = 2;

		private readonly int errorCode;

		public StorageError(int errorCode, global::System.Exception x) : base("Storage error " + errorCode + ": " + java.lang.Throwable.instancehelper_getMessage(x), x)
		{
			this.errorCode = errorCode;
		}

		public StorageError(int errorCode, string message) : base(message)
		{
			this.errorCode = errorCode;
		}

		public virtual int getErrorCode()
		{
			return errorCode;
		}
	}
}
