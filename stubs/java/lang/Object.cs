// Stand-in for the Java class library (java.lang): Object, Class, the String helpers, System,
// Thread and Math, as the converted code calls them, handing on to .NET.
using System.Runtime.CompilerServices;
using System.Threading;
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

		/// <summary>The same object; subclasses compare their values.</summary>
		public virtual bool equals(object obj)
		{
			return ReferenceEquals(this, obj);
		}

		public override bool Equals(object obj)
		{
			return equals(obj);
		}

		public override int GetHashCode()
		{
			return hashCode();
		}

		public virtual Class getClass()
		{
			return Class.of(GetType());
		}

		public override string ToString()
		{
			return toString();
		}

		/// <summary>Waits on this object's monitor, the one lock (this) takes.</summary>
		public void wait()
		{
			Monitor.Wait(this);
		}

		/// <summary>As wait(), for at most the milliseconds given; 0 waits without a limit.</summary>
		public void wait(long timeout)
		{
			if (timeout == 0)
			{
				Monitor.Wait(this);
			}
			else
			{
				Monitor.Wait(this, global::System.TimeSpan.FromMilliseconds(timeout));
			}
		}

		public void notify()
		{
			Monitor.Pulse(this);
		}

		public void notifyAll()
		{
			Monitor.PulseAll(this);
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

namespace java.lang
{
	public interface Runnable
	{
		void run();
	}

	/// <summary>A background thread running a Runnable. What escapes run() ends only the thread, as in
	/// Java, after it is printed.</summary>
	public class Thread : Object
	{
		private readonly global::System.Threading.Thread thread;

		public Thread(Runnable target)
		{
			thread = new global::System.Threading.Thread(() =>
			{
				try
				{
					target.run();
				}
				catch (global::System.Exception e)
				{
					Throwable.instancehelper_printStackTrace(e);
				}
			});
			thread.IsBackground = true;
		}

		public virtual void start()
		{
			thread.Start();
		}

		public static void sleep(long millis)
		{
			global::System.Threading.Thread.Sleep(global::System.TimeSpan.FromMilliseconds(millis));
		}
	}

	/// <summary>The runtime of the virtual machine; the converted files only name it.</summary>
	public sealed class Runtime : Object
	{
		private Runtime()
		{
		}
	}

	public static class Math
	{
		public static double abs(double a)
		{
			return global::System.Math.Abs(a);
		}

		public static double floor(double a)
		{
			return global::System.Math.Floor(a);
		}
	}
}
