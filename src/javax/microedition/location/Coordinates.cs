/*
 * Stores a latitude, longitude and altitude, with setters that enforce latitude in [-90, 90] and
 * longitude in [-180, 180). Also converts single coordinates between degree values and
 * colon-separated degrees:minutes or degrees:minutes:seconds strings. Parsing validates each
 * field's digit count and range before combining the fields; formatting rounds the last field and
 * caps it below 60. Azimuth and distance are computed by the shared PortingLayer instance.
 */
using System;
using IKVM.Runtime;

namespace javax.microedition.location
{
	public class Coordinates : java.lang.Object
	{
		private float altitude;

		private double latitude;

		private double longitude;

		public const int DD_MM_SS = 1;

		public const int DD_MM = 2;

		public virtual void setLatitude(double latitude)
		{
			Util.checkRange(latitude, -90d, 90d, "Latitude out of range [-90.0, 90]: ");
			this.latitude = latitude;
		}

		public virtual void setLongitude(double longitude)
		{
			Util.checkRange(longitude, -180d, 180d, "Longitude out of range [-180.0, 180): ");
			// checkRange allows 180 inclusive, so this extra test makes the upper bound exclusive;
			// -180 is still accepted.
			if (longitude == 180d)
			{
				throw new java.lang.IllegalArgumentException(new java.lang.StringBuffer().append("Longtitude out of range [-180.0, 180): ").append(longitude).toString());
			}
			this.longitude = longitude;
		}

		public Coordinates(double latitude, double longitude, float altitude)
		{
			setLatitude(latitude);
			setLongitude(longitude);
			this.altitude = altitude;
		}

		public virtual double getLatitude()
		{
			return latitude;
		}

		public virtual double getLongitude()
		{
			return longitude;
		}

		public virtual float getAltitude()
		{
			return altitude;
		}

		public virtual void setAltitude(float altitude)
		{
			this.altitude = altitude;
		}

		public static double convert(String coordinate)
		{
			// Minutes start as NaN so an input with degrees only fails the minutes range check;
			// seconds default to 0 when absent.
			double[] values = new double[3] { Double.NaN, Double.NaN, 0d };
			try
			{
				// Rejects a leading zero unless the degree field is exactly 0, so 05:30 fails
				// while 0:30 is allowed.
				if (coordinate.StartsWith("0") && !coordinate.StartsWith("0:"))
				{
					throw new java.lang.IllegalArgumentException("A coordinate cannot start with a 0 with two digits");
				}
				if (coordinate.IndexOf('+') >= 0)
				{
					throw new java.lang.IllegalArgumentException("A coordinate cannot contain '+'");
				}
				int colon = -1;
				int part = 0;
				do
				{
					int start = colon + 1;
					colon = coordinate.IndexOf(':', start);
					String field = coordinate.Substring(start, ((colon > -1) ? colon : coordinate.Length) - start);
					values[part] = java.lang.Double.parseDouble(field);
					// d2l truncates toward zero, so a differing value means a fraction; for
					// example 12.5:30 fails.
					if (colon > -1 && ByteCodeHelper.d2l(values[part]) != values[part])
					{
						throw new java.lang.IllegalArgumentException("Only the last coordinate may be a fraction: " + coordinate);
					}
					// Minutes and seconds need two digits before any point; minutes may have up to
					// five decimals and seconds up to three, so 30.12345 passes as minutes while
					// 36.1234 fails as seconds.
					if (part > 0)
					{
						if (part == 1 && field.Length < 2)
						{
							throw new java.lang.IllegalArgumentException("2");
						}
						int point = field.IndexOf('.');
						if (point > -1)
						{
							if (point < 2 || field.Length < 2)
							{
								throw new java.lang.IllegalArgumentException("3");
							}
							if (part != 2)
							{
								if (field.Length - point > 6)
								{
									throw new java.lang.IllegalArgumentException("4");
								}
							}
							else if (field.Length - point > 4)
							{
								throw new java.lang.IllegalArgumentException("5");
							}
						}
						else if (field.Length != 2)
						{
							throw new java.lang.IllegalArgumentException("Seconds must be 2 digits.");
						}
					}
					if (field.EndsWith("."))
					{
						throw new java.lang.IllegalArgumentException("6");
					}
					part++;
				}
				while (colon > -1);
				// -180 may only be written with zero minutes and seconds, as in -180:00; other
				// degrees must lie in [-179, 179] with minutes and seconds below 60.
				if (values[0] != -180d)
				{
					Util.checkRange(values[0], -179d, 179d, "Degrees out of range [-179.0, 179]: ");
					Util.checkRange(values[1], 0d, 60d, "Minutes out of range [0, 59]: ");
					Util.checkRange(values[2], 0d, 60d, "Seconds out of range [0, 59]: ");
					if (values[1] == 60d)
					{
						throw new java.lang.IllegalArgumentException("Minutes out of range [0, 59]: 60");
					}
					if (values[2] == 60d)
					{
						throw new java.lang.IllegalArgumentException("Seconds out of range [0, 59]: 60");
					}
					if (Double.IsNaN(values[1]))
					{
						throw new java.lang.IllegalArgumentException("7");
					}
				}
				else if (values[1] != 0d || values[2] != 0d)
				{
					throw new java.lang.IllegalArgumentException("8");
				}
				double degrees = values[0];
				// The sign is taken from the string, not the degree value, so -0:30 gives -0.5;
				// 12:30:36 gives 12 + 0.5 + 0.01 = 12.51, and -12:30 gives -12.5.
				if (!coordinate.StartsWith("-"))
				{
					degrees += values[1] / 60d + values[2] / 3600d;
				}
				else
				{
					degrees -= values[1] / 60d + values[2] / 3600d;
				}
				return degrees;
			}
			catch (Exception ex)
			{
				// A NullPointerException is rethrown unchanged; any other Java exception is
				// printed and replaced by IllegalArgumentException, and exceptions with no Java
				// mapping propagate as they are.
				java.lang.NullPointerException nullPointerException = ByteCodeHelper.MapException<java.lang.NullPointerException>(ex, ByteCodeHelper.MapFlags.None);
				if (nullPointerException != null)
				{
					throw nullPointerException;
				}
				java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				exception.printStackTrace();
				throw new java.lang.IllegalArgumentException("9");
			}
		}

		public static String convert(double coordinate, int outputType)
		{
			// 180 and NaN are rejected up front, so the accepted range is [-180, 180).
			if (coordinate == 180d || Double.IsNaN(coordinate))
			{
				throw new java.lang.IllegalArgumentException("Coordinate out of range");
			}
			Util.checkRange(coordinate, -180d, 180d, "Degrees out of range [-180.0, 180]: ");
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			if (coordinate < 0d)
			{
				stringBuffer.append("-");
			}
			// The sign is written first and only the magnitude is split, so -12.5 formats like
			// 12.5 with a leading minus.
			coordinate = java.lang.Math.abs(coordinate);
			int degrees = ByteCodeHelper.d2i(coordinate);
			stringBuffer.append(degrees);
			stringBuffer.append(":");
			double minutes = (coordinate - degrees) * 60d;
			if (outputType == DD_MM_SS)
			{
				int wholeMinutes = ByteCodeHelper.d2i(minutes);
				if (wholeMinutes < 10)
				{
					stringBuffer.append("0");
				}
				stringBuffer.append(wholeMinutes);
				stringBuffer.append(":");
				double seconds = (minutes - wholeMinutes) * 60d;
				// Rounds seconds to three decimals; a result reaching 60 prints as 59.999 instead
				// of carrying into minutes. Example: 12.5 gives minutes 30 and seconds 0, output
				// 12:30:00.0.
				double roundedSeconds = ByteCodeHelper.d2i(global::java.lang.Math.floor(1000d * seconds + 0.5)) / 1000d;
				if (roundedSeconds < 10d)
				{
					stringBuffer.append("0");
				}
				if (roundedSeconds >= 60d)
				{
					stringBuffer.append("59.999");
				}
				else
				{
					stringBuffer.append(roundedSeconds);
				}
			}
			else
			{
				if (outputType != DD_MM)
				{
					throw new java.lang.IllegalArgumentException("outputType must be either DD_MM or DD_MM_SS, instead we got: " + outputType);
				}
				// DD_MM rounds minutes to five decimals with the same cap at 59.99999; 12.5
				// becomes 12:30.0.
				double roundedMinutes = ByteCodeHelper.d2i(global::java.lang.Math.floor(100000d * minutes + 0.5)) / 100000d;
				if (roundedMinutes < 10d)
				{
					stringBuffer.append("0");
				}
				if (roundedMinutes >= 60d)
				{
					stringBuffer.append("59.99999");
				}
				else
				{
					stringBuffer.append(roundedMinutes);
				}
			}
			return stringBuffer.ToString();
		}

		public virtual float azimuthTo(Coordinates to)
		{
			if (to == null)
			{
				throw new java.lang.NullPointerException();
			}
			return com.sun.kvem.location.PortingLayer.getInstance().azimuthTo(latitude, longitude, altitude, to.latitude, to.longitude, to.altitude);
		}

		public virtual float distance(Coordinates to)
		{
			if (to == null)
			{
				throw new java.lang.NullPointerException();
			}
			// Altitude is not passed, so the distance depends only on latitude and longitude.
			return com.sun.kvem.location.PortingLayer.getInstance().distance(latitude, longitude, to.latitude, to.longitude);
		}
	}
}
