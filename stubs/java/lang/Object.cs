// Stand-in for the Java class library (java.lang): Object, Class, the String helpers and System,
// as the converted code calls them, handing on to .NET.
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace java.lang
{
	public class Object
	{
		public virtual string toString()
		{
			return getClass().getName() + "@" + global::System.Convert.ToString(hashCode(), 16);
		}

		public virtual int hashCode()
		{
			return RuntimeHelpers.GetHashCode(this);
		}

		public virtual Class getClass()
		{
			return Class.of(GetType());
		}

		public override string ToString()
		{
			return toString();
		}

		/// <summary>Java's toString on any object: Java objects answer for themselves, arrays print as
		/// "[L&lt;element class&gt;;@&lt;hash&gt;".</summary>
		public static string instancehelper_toString(object obj)
		{
			if (obj is global::System.Array array)
			{
				return "[L" + array.GetType().GetElementType().FullName + ";@" + global::System.Convert.ToString(RuntimeHelpers.GetHashCode(obj), 16);
			}
			return obj is Object o ? o.toString() : obj.ToString();
		}
	}

	public sealed class Class : Object
	{
		private static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.Type, Class> classes = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.Type, Class>();

		private readonly global::System.Type type;

		private Class(global::System.Type type)
		{
			this.type = type;
		}

		/// <summary>The one Class object of a type, so that it can serve as the type's monitor.</summary>
		internal static Class of(global::System.Type type)
		{
			return classes.GetOrAdd(type, t => new Class(t));
		}

		public string getName()
		{
			return type.FullName;
		}
	}

	/// <summary>Java's String methods on .NET strings.</summary>
	public static class String
	{
		/// <summary>Splits around matches of a Java regular expression; trailing empty fields are dropped
		/// and a zero-width match at the start gives no leading empty field.</summary>
		public static string[] instancehelper_split(string s, string regex)
		{
			var parts = new global::System.Collections.Generic.List<string>();
			int index = 0;
			foreach (Match m in Regex.Matches(s, regex))
			{
				if (m.Index == 0 && m.Length == 0)
				{
					continue;
				}
				parts.Add(s.Substring(index, m.Index - index));
				index = m.Index + m.Length;
			}
			if (index == 0)
			{
				return new string[] { s };
			}
			parts.Add(s.Substring(index));
			int n = parts.Count;
			while (n > 0 && parts[n - 1].Length == 0)
			{
				n--;
			}
			return parts.GetRange(0, n).ToArray();
		}

		public static string instancehelper_toLowerCase(string s)
		{
			return s.ToLowerInvariant();
		}

		/// <summary>Strips the characters up to U+0020 from both ends.</summary>
		public static string instancehelper_trim(string s)
		{
			int start = 0, end = s.Length;
			while (start < end && s[start] <= ' ')
			{
				start++;
			}
			while (end > start && s[end - 1] <= ' ')
			{
				end--;
			}
			return s.Substring(start, end - start);
		}

		public static int instancehelper_compareTo(string s, string other)
		{
			return string.CompareOrdinal(s, other);
		}
	}

	public sealed class System : Object
	{
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.Out);

		public static readonly java.io.PrintStream err = new java.io.PrintStream(global::System.Console.Error);

		private System()
		{
		}

		public static long currentTimeMillis()
		{
			return global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}
	}
}
