namespace com.sun.kvem.location
{
	using javax.microedition.location;

	/// <summary>
	/// The emulator's porting layer: geodesy on the WGS84 ellipsoid, the one GPS provider, and the
	/// state, fix, orientation and permissions of the emulator's location source.
	/// </summary>
	public class KvemPortingLayer : PortingLayer
	{
		private const double A = 6378137.0, F = 1 / 298.257223563, B = A * (1 - F);

		private LocationProviderImpl[] providers;

		/// <summary>Metres along the ellipsoid between the two points.</summary>
		public override float distance(double lat1, double lon1, double lat2, double lon2)
		{
			return (float)inverse(lat1, lon1, lat2, lon2)[0];
		}

		/// <summary>The initial bearing in degrees [0, 360) from the first point to the second;
		/// altitudes play no part.</summary>
		public override float azimuthTo(double lat1, double lon1, float alt1, double lat2, double lon2, float alt2)
		{
			return (float)inverse(lat1, lon1, lat2, lon2)[1];
		}

		/// <summary>
		/// Vincenty's inverse formula: the distance and the initial bearing. Where it does not
		/// converge (nearly opposite points) the sphere of the mean radius stands in.
		/// </summary>
		private static double[] inverse(double lat1, double lon1, double lat2, double lon2)
		{
			double rad = global::System.Math.PI / 180;
			double l = (lon2 - lon1) * rad;
			double u1 = global::System.Math.Atan((1 - F) * global::System.Math.Tan(lat1 * rad));
			double u2 = global::System.Math.Atan((1 - F) * global::System.Math.Tan(lat2 * rad));
			double sinU1 = global::System.Math.Sin(u1), cosU1 = global::System.Math.Cos(u1);
			double sinU2 = global::System.Math.Sin(u2), cosU2 = global::System.Math.Cos(u2);
			double lambda = l, sinLambda, cosLambda, sinSigma, cosSigma, sigma, cosSqAlpha, cos2SigmaM;
			int iterations = 200;
			do
			{
				sinLambda = global::System.Math.Sin(lambda);
				cosLambda = global::System.Math.Cos(lambda);
				double y = cosU1 * sinU2 - sinU1 * cosU2 * cosLambda;
				sinSigma = global::System.Math.Sqrt(cosU2 * sinLambda * cosU2 * sinLambda + y * y);
				if (sinSigma == 0)
				{
					return new double[] { 0, 0 };
				}
				cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
				sigma = global::System.Math.Atan2(sinSigma, cosSigma);
				double sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
				cosSqAlpha = 1 - sinAlpha * sinAlpha;
				cos2SigmaM = cosSqAlpha == 0 ? 0 : cosSigma - 2 * sinU1 * sinU2 / cosSqAlpha;
				double c = F / 16 * cosSqAlpha * (4 + F * (4 - 3 * cosSqAlpha));
				double previous = lambda;
				lambda = l + (1 - c) * F * sinAlpha * (sigma + c * sinSigma * (cos2SigmaM + c * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
				if (global::System.Math.Abs(lambda - previous) <= 1e-12)
				{
					break;
				}
			}
			while (--iterations > 0);
			double azimuth;
			double metres;
			if (iterations == 0)
			{
				double p1 = lat1 * rad, p2 = lat2 * rad;
				double h = global::System.Math.Pow(global::System.Math.Sin((p2 - p1) / 2), 2) + global::System.Math.Cos(p1) * global::System.Math.Cos(p2) * global::System.Math.Pow(global::System.Math.Sin(l / 2), 2);
				metres = (2 * A + B) / 3 * 2 * global::System.Math.Asin(global::System.Math.Sqrt(global::System.Math.Min(1, h)));
				azimuth = global::System.Math.Atan2(global::System.Math.Sin(l) * global::System.Math.Cos(p2), global::System.Math.Cos(p1) * global::System.Math.Sin(p2) - global::System.Math.Sin(p1) * global::System.Math.Cos(p2) * global::System.Math.Cos(l));
			}
			else
			{
				double uSq = cosSqAlpha * (A * A - B * B) / (B * B);
				double a = 1 + uSq / 16384 * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq)));
				double b = uSq / 1024 * (256 + uSq * (-128 + uSq * (74 - 47 * uSq)));
				double deltaSigma = b * sinSigma * (cos2SigmaM + b / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM) - b / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));
				metres = B * a * (sigma - deltaSigma);
				azimuth = global::System.Math.Atan2(cosU2 * sinLambda, cosU1 * sinU2 - sinU1 * cosU2 * cosLambda);
			}
			return new double[] { metres, (azimuth / rad + 360) % 360 };
		}

		/// <summary>Refuses a permission the user refused in the emulator.</summary>
		public override void checkForPermission(int permission)
		{
			if (EmulatedLocation.deniedPermissions.ContainsKey(permission))
			{
				throw new global::java.lang.SecurityException("Permission " + permission + " denied");
			}
		}

		/// <summary>The emulator keeps no landmark store.</summary>
		public override int addLandmark(string store, byte[] landmark)
		{
			throw new LandmarkException("No landmark store");
		}

		public override void updateLandmark(string store, int index, byte[] landmark)
		{
			throw new LandmarkException("No landmark store");
		}

		public override void deleteLandmark(string store, int index)
		{
			throw new LandmarkException("No landmark store");
		}

		public override global::java.util.Vector getCategories(string store)
		{
			throw new LandmarkException("No landmark store");
		}

		public override void addCategory(string store, string category)
		{
			throw new LandmarkException("No landmark store");
		}

		public override void deleteCategory(string store, string category)
		{
			throw new LandmarkException("No landmark store");
		}

		public override byte[] getLandmarks(string store)
		{
			throw new LandmarkException("No landmark store");
		}

		public override bool isOrientationSupported()
		{
			return EmulatedLocation.orientation != null;
		}

		public override Orientation getOrientation()
		{
			return EmulatedLocation.orientation;
		}

		/// <summary>The one GPS provider, made at the first call.</summary>
		public override LocationProviderImpl[] getProviders()
		{
			lock (this)
			{
				return providers ??= new LocationProviderImpl[] { new GPSLocationProvider() };
			}
		}

		/// <summary>The listener gets the provider's state changes through the system events.</summary>
		public override void registerLocationListener(LocationListener listener, LocationProvider provider)
		{
			LocationEventHandler.getInstance().registerLocationListener(listener, provider);
		}

		/// <summary>A new fix from the emulated position, stamped now; null while there is none.</summary>
		public override Location getLocation()
		{
			EmulatedLocation.Fix fix = EmulatedLocation.fix;
			if (fix == null)
			{
				return null;
			}
			QualifiedCoordinates coordinates = fix.valid ? new QualifiedCoordinates(fix.latitude, fix.longitude, fix.altitude, fix.horizontalAccuracy, fix.verticalAccuracy) : null;
			AddressInfo address = fix.address == null ? null : new AddressInfo((string[])fix.address.Clone());
			return new LocationImpl(coordinates, fix.speed, fix.course, fix.method, address, fix.extraInfo);
		}

		public override int getProviderState()
		{
			return EmulatedLocation.providerState;
		}

		/// <summary>The emulated position is read when asked for, so there is nothing to update.</summary>
		public override void updatePositionData(long time)
		{
		}

		public override void reset()
		{
		}
	}
}
