// Stand-in for the Java class library (java.util): Vector over a .NET list, Hashtable over a .NET
// dictionary, and Enumeration.
using global::System.Collections.Generic;

namespace java.util
{
	public class Vector : java.lang.Object
	{
		private readonly List<object> items = new List<object>();

		public virtual void addElement(object obj)
		{
			lock (this)
			{
				items.Add(obj);
			}
		}

		public virtual int size()
		{
			lock (this)
			{
				return items.Count;
			}
		}

		public virtual object elementAt(int index)
		{
			lock (this)
			{
				return items[index];
			}
		}

		public virtual bool removeElement(object obj)
		{
			lock (this)
			{
				return items.Remove(obj);
			}
		}

		public virtual void copyInto(object[] anArray)
		{
			lock (this)
			{
				items.CopyTo(anArray);
			}
		}

		/// <summary>The elements as they are now; later changes to the vector do not disturb it.</summary>
		public virtual Enumeration elements()
		{
			lock (this)
			{
				return new Snapshot(items.ToArray());
			}
		}

		private sealed class Snapshot : java.lang.Object, Enumeration
		{
			private readonly object[] items;

			private int next;

			internal Snapshot(object[] items)
			{
				this.items = items;
			}

			public bool hasMoreElements()
			{
				return next < items.Length;
			}

			public object nextElement()
			{
				return items[next++];
			}
		}
	}

	/// <summary>A synchronized map whose keys compare with equals and hashCode.</summary>
	public class Hashtable : java.lang.Object
	{
		private readonly Dictionary<object, object> entries = new Dictionary<object, object>();

		public virtual object get(object key)
		{
			lock (this)
			{
				return entries.TryGetValue(key, out object value) ? value : null;
			}
		}

		/// <summary>The value the key had before, or null.</summary>
		public virtual object put(object key, object value)
		{
			lock (this)
			{
				object old = get(key);
				entries[key] = value;
				return old;
			}
		}
	}

	public interface Enumeration
	{
		bool hasMoreElements();

		object nextElement();
	}
}
