// Stand-in for the Java-to-.NET converter's runtime (IKVM.Attributes): the markers it puts on
// converted types and members. They carry what they are given and have no effect.
using global::System;

namespace IKVM.Attributes
{
	/// <summary>Java access flags.</summary>
	public enum Modifiers : ushort
	{
		Private = 0x0002,
		Static = 0x0008,
		Final = 0x0010,
		Super = 0x0020,
		Abstract = 0x0400
	}

	/// <summary>The Java interfaces a converted type implements.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
	public sealed class ImplementsAttribute : Attribute
	{
		public ImplementsAttribute(string[] interfaces)
		{
		}
	}

	/// <summary>The checked exceptions a converted member declares.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class ThrowsAttribute : Attribute
	{
		public ThrowsAttribute(string[] classes)
		{
		}
	}

	/// <summary>The Java line numbers of a converted member.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(ushort line)
		{
		}

		public LineNumberTableAttribute(byte[] table)
		{
		}
	}

	/// <summary>A member that Java code does not see.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class HideFromJavaAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SourceFileAttribute : Attribute
	{
		public SourceFileAttribute(string file)
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class InnerClassAttribute : Attribute
	{
		public InnerClassAttribute(string innerClassName, Modifiers modifiers)
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(Modifiers modifiers)
		{
		}
	}
}

namespace ikvm.extensions
{
	/// <summary>Java's Throwable methods on any .NET exception.</summary>
	public static class ExtensionMethods
	{
		public static void printStackTrace(this Exception t)
		{
			java.lang.Throwable.instancehelper_printStackTrace(t);
		}
	}
}

namespace ikvm.lang
{
	/// <summary>Holds the namespace that converted files import; nothing in it is called.</summary>
	internal static class Namespace
	{
	}
}

namespace IKVM.Runtime
{
	/// <summary>Java's bytecode conversions.</summary>
	public static class ByteCodeHelper
	{
		/// <summary>double to int as Java does it: NaN gives 0, values out of range the nearest bound.</summary>
		public static int d2i(double d)
		{
			return double.IsNaN(d) ? 0 : d >= int.MaxValue ? int.MaxValue : d <= int.MinValue ? int.MinValue : (int)d;
		}

		public static long d2l(double d)
		{
			return double.IsNaN(d) ? 0 : d >= long.MaxValue ? long.MaxValue : d <= long.MinValue ? long.MinValue : (long)d;
		}

		public enum MapFlags
		{
			None
		}

		/// <summary>The Java exception for a caught .NET one (a null dereference is a
		/// NullPointerException, a bad array index an ArrayIndexOutOfBoundsException), or null when
		/// that is not a T.</summary>
		public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
		{
			Exception mapped = x is NullReferenceException ? new java.lang.NullPointerException() : x is IndexOutOfRangeException ? new java.lang.ArrayIndexOutOfBoundsException() : x;
			return mapped as T;
		}
	}
}
