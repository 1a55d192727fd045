/*
 * Supplies a time base in microseconds, counted from when the class is initialized, by scaling the
 * millisecond clock by 1000.
 */
using System;
using System.Runtime.CompilerServices;

namespace javax.microedition.media
{
	// Generated from Manager.java

	internal sealed class SystemTimeBase : global::java.lang.Object, global::javax.microedition.media.TimeBase
	{
		private static long offset;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ensureInitialized()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		internal SystemTimeBase()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long getTime()
		{
			return (global::java.lang.System.currentTimeMillis() * 1000L) - offset;
		}

		static SystemTimeBase()
		{
			// Set once at class initialization, so getTime starts near zero: with initialization
			// at 5000 ms the offset is 5000000, and a read at 5003 ms returns 3000.
			offset = global::java.lang.System.currentTimeMillis() * 1000L;
		}
	}
}
