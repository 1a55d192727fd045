// Stand-in for the Java class library (java.util): Vector over a .NET list.
using global::System.Collections.Generic;

namespace java.util
{
	public class Vector : java.lang.Object
	{
		private readonly List<object> elements = new List<object>();

		public virtual void addElement(object obj)
		{
			lock (this)
			{
				elements.Add(obj);
			}
		}

		public virtual int size()
		{
			lock (this)
			{
				return elements.Count;
			}
		}

		public virtual object elementAt(int index)
		{
			lock (this)
			{
				return elements[index];
			}
		}
	}
}
