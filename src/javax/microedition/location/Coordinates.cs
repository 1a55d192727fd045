using System;
using IKVM.Runtime;

namespace javax.microedition.location
{
	/// <summary>
	/// Latitude and longitude are range-checked on every set; altitude is not.
	/// </summary>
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
			// checkRange includes 180, so it is rejected here to make the range [-180, 180).
			if (longitude == 180d)
			{
				String text = new java.lang.StringBuffer().append("Longtitude out of range [-180.0, 180): ").append(longitude).toString();
				throw new java.lang.IllegalArgumentException(text);
			}
			this.longitude = longitude;
		}

		public Coordinates(double latitude, double longitude, float altitude)
		{
			setLatitude(latitude);
			setLongitude(longitude);
			this.altitude = (float)altitude;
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
			this.altitude = (float)altitude;
		}

		/// <summary>
		/// Parses "D:MM" or "D:MM:SS.sss" into decimal degrees. Example: "-10:30:00" gives -10 -
		/// (30/60) = -10.5.
		/// </summary>
		public static double convert(String coordinate)
		{
			// Seconds default to 0 so a two-part "D:MM" string is valid; minutes stay NaN to catch
			// a missing part.
			double[] array = new double[3] { Double.NaN, Double.NaN, 0d };
			try
			{
				// Rejects leading zeros such as "05:30", while "0:30" is allowed.
				if (coordinate.StartsWith("0") && !coordinate.StartsWith("0:"))
				{
					String text = "A coordinate cannot start with a 0 with two digits";
					throw new java.lang.IllegalArgumentException(text);
				}
				if (coordinate.IndexOf('+') >= 0)
				{
					String text = "A coordinate cannot contain '+'";
					throw new java.lang.IllegalArgumentException(text);
				}
				int num = -1;
				int num2 = 0;
				do
				{
					int num3 = num + 1;
					num = coordinate.IndexOf(':', num3);
					String text2 = coordinate.Substring(num3, ((num > -1) ? num : coordinate.Length) - num3);
					array[num2] = (double)java.lang.Double.parseDouble(text2);
					// Every part but the last must be a whole number.
					if (num > -1 && (double)ByteCodeHelper.d2l(array[num2]) != array[num2])
					{
						String text = "Only the last coordinate may be a fraction: " + coordinate;
						throw new java.lang.IllegalArgumentException(text);
					}
					if (num2 > 0)
					{
						if (num2 == 1 && text2.Length < 2)
						{
							String text = "2";
							throw new java.lang.IllegalArgumentException(text);
						}
						// Minutes may have up to 5 decimals and seconds up to 3, and each needs
						// two integer digits before the point.
						int num4 = text2.IndexOf('.');
						if (num4 > -1)
						{
							if (num4 < 2 || text2.Length < 2)
							{
								String text = "3";
								throw new java.lang.IllegalArgumentException(text);
							}
							if (num2 != 2)
							{
								if (text2.Length - num4 > 6)
								{
									String text = "4";
									throw new java.lang.IllegalArgumentException(text);
								}
							}
							else if (text2.Length - num4 > 4)
							{
								String text = "5";
								throw new java.lang.IllegalArgumentException(text);
							}
						}
						else if (text2.Length != 2)
						{
							String text = "Seconds must be 2 digits.";
							throw new java.lang.IllegalArgumentException(text);
						}
					}
					if (text2.EndsWith("."))
					{
						String text = "6";
						throw new java.lang.IllegalArgumentException(text);
					}
					num2++;
				}
				while (num > -1);
				// -180 is allowed only with zero minutes and seconds; other degrees must lie in
				// [-179, 179].
				if ((double)array[0] != -180d)
				{
					Util.checkRange(array[0], -179d, 179d, "Degrees out of range [-179.0, 179]: ");
					Util.checkRange(array[1], 0d, 60d, "Minutes out of range [0, 59]: ");
					Util.checkRange(array[2], 0d, 60d, "Seconds out of range [0, 59]: ");
					if ((double)array[1] == 60d)
					{
						String text = "Minutes out of range [0, 59]: 60";
						throw new java.lang.IllegalArgumentException(text);
					}
					if ((double)array[2] == 60d)
					{
						String text = "Seconds out of range [0, 59]: 60";
						throw new java.lang.IllegalArgumentException(text);
					}
					if (Double.IsNaN(array[1]))
					{
						String text = "7";
						throw new java.lang.IllegalArgumentException(text);
					}
				}
				else if ((double)array[1] != 0d || (double)array[2] != 0d)
				{
					String text = "8";
					throw new java.lang.IllegalArgumentException(text);
				}
				double num5 = array[0];
				// For negative input the minutes and seconds move the value further from zero, so
				// the sign applies to the whole value.
				if (!coordinate.StartsWith("-"))
				{
					num5 += array[1] / 60d + array[2] / 3600d;
				}
				else
				{
					num5 -= array[1] / 60d + array[2] / 3600d;
				}
				return num5;
			}
			catch (Exception ex)
			{
				// A null string raises NullPointerException; any other Java exception, including
				// the checks above, becomes IllegalArgumentException "9".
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
				String text = "9";
				throw new java.lang.IllegalArgumentException(text);
			}
		}

		/// <summary>
		/// Formats decimal degrees as "D:MM:SS.sss" (DD_MM_SS) or "D:MM.mmmmm" (DD_MM). Example:
		/// -10.5 with DD_MM gives "-10:30.0".
		/// </summary>
		public static String convert(double coordinate, int outputType)
		{
			if ((double)coordinate == 180d || Double.IsNaN(coordinate))
			{
				String text = "Coordinate out of range";
				throw new java.lang.IllegalArgumentException(text);
			}
			Util.checkRange(coordinate, -180d, 180d, "Degrees out of range [-180.0, 180]: ");
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			// The sign is written first and the absolute value is formatted, so -0.5 prints
			// "-0:30...".
			if ((double)coordinate < 0d)
			{
				stringBuffer.append("-");
			}
			coordinate = java.lang.Math.abs(coordinate);
			int num = ByteCodeHelper.d2i(coordinate);
			stringBuffer.append(num);
			stringBuffer.append(":");
			double num2 = (coordinate - (double)num) * 60d;
			if (outputType == 1)
			{
				int num3 = ByteCodeHelper.d2i(num2);
				if (num3 < 10)
				{
					stringBuffer.append("0");
				}
				stringBuffer.append(num3);
				stringBuffer.append(":");
				double num4 = (num2 - (double)num3) * 60d;
				// Seconds are rounded to 3 decimals; a value that rounds up to 60 is capped at
				// "59.999" so no carry to minutes is needed.
				double num5 = (double)ByteCodeHelper.d2i(global::java.lang.Math.floor(1000d * num4 + 0.5)) / 1000d;
				if (num5 < 10d)
				{
					stringBuffer.append("0");
				}
				if (num5 >= 60d)
				{
					stringBuffer.append("59.999");
				}
				else
				{
					stringBuffer.append(num5);
				}
			}
			else
			{
				if (outputType != 2)
				{
					String text = "outputType must be either DD_MM or DD_MM_SS, instead we got: " + outputType;
					throw new java.lang.IllegalArgumentException(text);
				}
				// Minutes are rounded to 5 decimals and capped at "59.99999" for the same reason.
				double num6 = (double)ByteCodeHelper.d2i(global::java.lang.Math.floor(100000d * num2 + 0.5)) / 100000d;
				if (num6 < 10d)
				{
					stringBuffer.append("0");
				}
				if (num6 >= 60d)
				{
					stringBuffer.append("59.99999");
				}
				else
				{
					stringBuffer.append(num6);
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
			// Bearing and distance are computed by the singleton porting layer; distance ignores
			// altitude.
			return com.sun.kvem.location.PortingLayer.getInstance().azimuthTo(latitude, longitude, altitude, to.latitude, to.longitude, to.altitude);
		}

		public virtual float distance(Coordinates to)
		{
			if (to == null)
			{
				throw new java.lang.NullPointerException();
			}
			return com.sun.kvem.location.PortingLayer.getInstance().distance(latitude, longitude, to.latitude, to.longitude);
		}
	}
}
