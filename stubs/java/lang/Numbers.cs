// Stand-in for the Java class library (java.lang): the number boxes with Java's parsing and
// printing rules, and the string builders.
using global::System.Globalization;
using global::System.Text.RegularExpressions;

namespace java.lang
{
	/// <summary>
	/// Integer and Long keep Object's reference equality and identity hash here, unlike Java's
	/// boxes, whose equals and hashCode go by the value, so two boxes of 5 are not equal.
	/// </summary>
	public class Integer : Object
	{
		private readonly int value;

		public Integer(int value)
		{
			this.value = value;
		}

		public override string toString()
		{
			return toString(value);
		}

		public static string toString(int i)
		{
			return i.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>A signed decimal number in the digits of any script, as Java reads it.</summary>
		public static int parseInt(string s)
		{
			return (int)Long.parse(s, int.MinValue, int.MaxValue);
		}
	}

	public class Long : Object
	{
		private readonly long value;

		public Long(long value)
		{
			this.value = value;
		}

		public override string toString()
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		public static long parseLong(string s)
		{
			return parse(s, long.MinValue, long.MaxValue);
		}

		internal static long parse(string s, long min, long max)
		{
			if (s == null)
			{
				throw new NumberFormatException("Cannot parse null string: null");
			}
			bool negative = s.Length > 0 && s[0] == '-';
			int start = s.Length > 0 && (s[0] == '-' || s[0] == '+') ? 1 : 0;
			if (start == s.Length)
			{
				throw new NumberFormatException("For input string: \"" + s + "\"");
			}
			// Accumulates negatively, so that the minimum value fits.
			long limit = negative ? min : -max;
			long result = 0;
			for (int i = start; i < s.Length; i++)
			{
				int digit = CharUnicodeInfo.GetDecimalDigitValue(s[i]);
				if (digit < 0 || result < limit / 10 || result * 10 < limit + digit)
				{
					throw new NumberFormatException("For input string: \"" + s + "\"");
				}
				result = result * 10 - digit;
			}
			return negative ? result : -result;
		}
	}

	public class Float : Object
	{
		private readonly float value;

		public Float(float value)
		{
			this.value = value;
		}

		public override string toString()
		{
			return toString(value);
		}

		public static string toString(float f)
		{
			return Double.format(f, global::System.Math.Abs(f).ToString("R", CultureInfo.InvariantCulture));
		}

		public static float parseFloat(string s)
		{
			return float.Parse(Double.literal(s), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		public static bool isNaN(float v)
		{
			return float.IsNaN(v);
		}
	}

	public class Double : Object
	{
		private static readonly Regex literalPattern = new Regex("^[+-]?(NaN|Infinity|(([0-9]+\\.?[0-9]*|\\.[0-9]+)([eE][+-]?[0-9]+)?)[fFdD]?)$");

		public static string toString(double d)
		{
			return format(d, global::System.Math.Abs(d).ToString("R", CultureInfo.InvariantCulture));
		}

		/// <summary>Java's text of a number from the shortest digits that read back (.NET's "R" text of
		/// its magnitude): plain from 1e-3 up to 1e7, "d.dddEn" outside.</summary>
		internal static string format(double v, string shortest)
		{
			if (double.IsNaN(v))
			{
				return "NaN";
			}
			if (double.IsInfinity(v))
			{
				return v > 0 ? "Infinity" : "-Infinity";
			}
			if (v == 0)
			{
				return double.IsNegative(v) ? "-0.0" : "0.0";
			}
			int e = shortest.IndexOf('E');
			string mantissa = e < 0 ? shortest : shortest.Substring(0, e);
			int point = mantissa.IndexOf('.');
			string digits = mantissa.Replace(".", "");
			int exponent = (point < 0 ? mantissa.Length : point) + (e < 0 ? 0 : int.Parse(shortest.Substring(e + 1), CultureInfo.InvariantCulture));
			exponent -= digits.Length - digits.TrimStart('0').Length;
			digits = digits.Trim('0');
			string sign = v < 0 ? "-" : "";
			double magnitude = global::System.Math.Abs(v);
			if (magnitude < 1e-3 || magnitude >= 1e7)
			{
				return sign + digits[0] + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + (exponent - 1);
			}
			if (exponent <= 0)
			{
				return sign + "0." + new string('0', -exponent) + digits;
			}
			if (exponent >= digits.Length)
			{
				return sign + digits + new string('0', exponent - digits.Length) + ".0";
			}
			return sign + digits.Substring(0, exponent) + "." + digits.Substring(exponent);
		}

		/// <summary>A Java floating-point literal in ASCII digits, with white space up to U+0020 around
		/// it, as .NET parses it.</summary>
		internal static string literal(string s)
		{
			string t = String.instancehelper_trim(s);
			if (t.Length == 0)
			{
				throw new NumberFormatException("empty String");
			}
			// Java's parseDouble and parseFloat also accept hexadecimal floating-point literals,
			// but this pattern has no hexadecimal form, so such strings give a
			// NumberFormatException here.
			if (!literalPattern.IsMatch(t))
			{
				throw new NumberFormatException("For input string: \"" + s + "\"");
			}
			return t.TrimEnd('f', 'F', 'd', 'D');
		}

		public static double parseDouble(string s)
		{
			return double.Parse(literal(s), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		public static bool isNaN(double v)
		{
			return double.IsNaN(v);
		}
	}

	/// <summary>The append methods that StringBuilder and StringBuffer share.</summary>
	public abstract class AbstractStringBuilder : Object
	{
		private readonly global::System.Text.StringBuilder text;

		protected AbstractStringBuilder(string s)
		{
			text = new global::System.Text.StringBuilder(s);
		}

		public AbstractStringBuilder append(string s)
		{
			text.Append(s ?? "null");
			return this;
		}

		public AbstractStringBuilder append(object o)
		{
			return append(o == null ? null : Object.instancehelper_toString(o));
		}

		public AbstractStringBuilder append(int i)
		{
			return append(Integer.toString(i));
		}

		public AbstractStringBuilder append(double d)
		{
			return append(Double.toString(d));
		}

		public AbstractStringBuilder append(bool b)
		{
			return append(b ? "true" : "false");
		}

		public AbstractStringBuilder append(char[] str, int offset, int len)
		{
			text.Append(str, offset, len);
			return this;
		}

		public AbstractStringBuilder append(char c)
		{
			text.Append(c);
			return this;
		}

		public override string toString()
		{
			return text.ToString();
		}
	}

	public sealed class StringBuilder : AbstractStringBuilder
	{
		public StringBuilder() : base("")
		{
		}
	}

	/// <summary>
	/// Java's StringBuffer synchronizes its methods, while this one shares StringBuilder's unlocked
	/// appends, so appends from two threads take no lock.
	/// </summary>
	public sealed class StringBuffer : AbstractStringBuilder
	{
		public StringBuffer() : base("")
		{
		}

		public StringBuffer(string s) : base(s)
		{
		}
	}
}
