/*
 * Provides the range check that the location classes use to validate coordinate values.
 */
using System;

namespace javax.microedition.location
{
	internal sealed class Util : java.lang.Object
	{
		internal static void checkRange(double value, double min, double max, String message)
		{
			// NaN fails both comparisons and so passes this test; the next check catches it and
			// reports NaN.
			if (value < min || value > max)
			{
				throw new java.lang.IllegalArgumentException(new java.lang.StringBuffer().append(message).append(value).toString());
			}
			if (java.lang.Double.isNaN(value))
			{
				throw new java.lang.IllegalArgumentException(message + "NaN");
			}
		}

		internal Util()
		{
		}
	}
}
