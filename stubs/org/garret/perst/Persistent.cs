// Stand-in for the Perst embedded object database (org.garret.perst): stored objects, the streams
// they write themselves to and read themselves from, indexes, keys and links.
using global::System.Collections.Generic;

namespace org.garret.perst
{
	public interface IPersistent
	{
		void readObject(IInputStream @in);

		void writeObject(IOutputStream @out);
	}

	/// <summary>A stored object: the storage makes it with the no-argument constructor, then calls
	/// readObject.</summary>
	public class Persistent : java.lang.Object, IPersistent
	{
		public Persistent()
		{
		}

		public Persistent(Storage storage)
		{
		}

		public virtual void readObject(IInputStream @in)
		{
		}

		public virtual void writeObject(IOutputStream @out)
		{
		}
	}

	public interface IInputStream
	{
		IPersistent readObject();

		string readString();

		int readInt();

		long readLong();

		float readFloat();

		Link readLink();
	}

	public interface IOutputStream
	{
		void writeObject(IPersistent obj);

		void writeString(string s);

		void writeInt(int v);

		void writeLong(long v);

		void writeFloat(float v);

		void writeLink(Link link);
	}

	public interface GenericIndex : IPersistent
	{
		/// <summary>The object stored under the key, or null.</summary>
		IPersistent get(Key key);

		/// <summary>Every object of the index in key order.</summary>
		IPersistent[] toPersistentArray();
	}

	public interface Index : GenericIndex
	{
		/// <summary>Adds the object under the key; false, and nothing added, when a unique index holds
		/// the key already.</summary>
		bool put(Key key, IPersistent obj);

		bool put(string key, IPersistent obj);
	}

	/// <summary>A list of references stored inside the object that holds it.</summary>
	public interface Link
	{
		void add(IPersistent obj);

		int size();

		IPersistent get(int i);
	}

	/// <summary>An index key; its type is the type code of the index it fits: 4 int, 5 long, 6 float,
	/// 8 string.</summary>
	public class Key : java.lang.Object
	{
		internal readonly int type;

		internal readonly global::System.IComparable value;

		public Key(int v) : this(4, v)
		{
		}

		public Key(long v) : this(5, v)
		{
		}

		public Key(float v) : this(6, v)
		{
		}

		public Key(string v) : this(8, v)
		{
		}

		private Key(int type, global::System.IComparable value)
		{
			this.type = type;
			this.value = value;
		}

		internal int compareTo(Key other)
		{
			return type == 8 ? string.CompareOrdinal((string)value, (string)other.value) : value.CompareTo(other.value);
		}
	}

	internal sealed class LinkImpl : java.lang.Object, Link
	{
		private readonly List<IPersistent> items = new List<IPersistent>();

		public void add(IPersistent obj)
		{
			items.Add(obj);
		}

		public int size()
		{
			return items.Count;
		}

		public IPersistent get(int i)
		{
			return items[i];
		}
	}

	/// <summary>An index as a sorted list of keys; a non-unique index keeps equal keys in the order
	/// they were put.</summary>
	internal sealed class SortedIndex : Persistent, Index
	{
		private int type;

		private bool unique;

		private readonly List<Key> keys = new List<Key>();

		private readonly List<IPersistent> values = new List<IPersistent>();

		public SortedIndex()
		{
		}

		internal SortedIndex(int type, bool unique)
		{
			this.type = type;
			this.unique = unique;
		}

		public bool put(Key key, IPersistent obj)
		{
			int i = find(key, !unique);
			if (unique && i < keys.Count && keys[i].compareTo(key) == 0)
			{
				return false;
			}
			keys.Insert(i, key);
			values.Insert(i, obj);
			return true;
		}

		public bool put(string key, IPersistent obj)
		{
			return put(new Key(key), obj);
		}

		public IPersistent get(Key key)
		{
			int i = find(key, false);
			return i < keys.Count && keys[i].compareTo(key) == 0 ? values[i] : null;
		}

		public IPersistent[] toPersistentArray()
		{
			return values.ToArray();
		}

		/// <summary>The first place whose key is not below the key (after, with past set: not below
		/// or equal). A key of another type than the index's is refused.</summary>
		private int find(Key key, bool past)
		{
			if (key.type != type)
			{
				throw new StorageError(StorageError.INCOMPATIBLE_KEY_TYPE, "key of type " + key.type + " for an index of type " + type);
			}
			int low = 0, high = keys.Count;
			while (low < high)
			{
				int middle = (low + high) / 2;
				int c = keys[middle].compareTo(key);
				if (c < 0 || (past && c == 0))
				{
					low = middle + 1;
				}
				else
				{
					high = middle;
				}
			}
			return low;
		}

		public override void writeObject(IOutputStream @out)
		{
			@out.writeInt(type);
			@out.writeInt(unique ? 1 : 0);
			@out.writeInt(keys.Count);
			for (int i = 0; i < keys.Count; i++)
			{
				object v = keys[i].value;
				switch (type)
				{
					case 4: @out.writeInt((int)v); break;
					case 5: @out.writeLong((long)v); break;
					case 6: @out.writeFloat((float)v); break;
					default: @out.writeString((string)v); break;
				}
				@out.writeObject(values[i]);
			}
		}

		public override void readObject(IInputStream @in)
		{
			type = @in.readInt();
			unique = @in.readInt() != 0;
			int count = @in.readInt();
			for (int i = 0; i < count; i++)
			{
				keys.Add(type == 4 ? new Key(@in.readInt()) : type == 5 ? new Key(@in.readLong()) : type == 6 ? new Key(@in.readFloat()) : new Key(@in.readString()));
				values.Add(@in.readObject());
			}
		}
	}
}
