/*
 * Declares static helpers to read or write int, long, char and string values at an offset in a
 * byte array; none touches the array, and each returns a fixed value.
 */
using System;
using System.Runtime.CompilerServices;

namespace javax.microedition.rms
{
	internal sealed class DataConverter : global::java.lang.Object
	{
		/// <summary>
		/// Private, so the class is used only through its static members.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]

		private DataConverter()
		{
		}
		public static int getInt(byte[] bytes, int offset)
		{
			return 0;
		}
		public static int putInt(int val, byte[] bytes, int offset)
		{
			return 0;
		}
		public static long getLong(byte[] bytes, int offset)
		{
			return 0L;
		}
		public static int putLong(long val, byte[] bytes, int offset)
		{
			return 0;
		}
		public static char getChar(byte[] bytes, int offset)
		{
			// Returns the character '0', not char zero, whatever the input.
			return '0';
		}
		public static int putChar(char val, byte[] bytes, int offset)
		{
			return 0;
		}
		public static string getString(byte[] bytes, int offset, int length)
		{
			// Returns null for any bytes, offset and length.
			return null;
		}
		public static int putString(string val, byte[] bytes, int offset)
		{
			return 0;
		}
	}
}
