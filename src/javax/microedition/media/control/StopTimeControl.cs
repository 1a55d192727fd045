/*
 * Control that sets or reads a stop time; RESET equals long.MaxValue, 2^63 − 1.
 */
using IKVM.Attributes;

namespace javax.microedition.media.control
{
	[Implements(new string[] {
		"javax.microedition.media.Control"
	})]
	public interface StopTimeControl : Control
	{
		public const long RESET = 9223372036854775807L;

		[HideFromJava]
		public static class __Fields
		{
			public const long RESET = 9223372036854775807L;
		}

		void setStopTime(long stopTime);

		long getStopTime();
	}
}
