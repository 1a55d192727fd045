using System;
using java.io;
using java.util;
using global::IKVM.Attributes;

namespace com.sun.kvem.location
{
	/// <summary>
	/// Platform layer for location and landmark operations, reached through one static instance.
	/// </summary>
	public abstract class PortingLayer : java.lang.Object
	{
		private String[] address;

		private double latitude;

		private double longitude;

		private float altitude;

		private float horizontalAccuracy;

		private float verticalAccuracy;

		private bool isValid;

		private float speed;

		private float course;

		private String extraInfo;

		private int locationMethod;

		private static PortingLayer Instance;

		public abstract float azimuthTo(double d1, double d2, float f1, double d3, double d4, float f2);

		public abstract float distance(double d1, double d2, double d3, double d4);

		public abstract void checkForPermission(int i);

		public abstract int addLandmark(String str, byte[] barr);

		public abstract void updateLandmark(String str, int i, byte[] barr);

		public abstract void deleteLandmark(String str, int i);

		public abstract Vector getCategories(String str);

		public abstract void addCategory(String str1, String str2);

		public abstract void deleteCategory(String str1, String str2);

		public abstract byte[] getLandmarks(String str);

		public abstract bool isOrientationSupported();

		public abstract javax.microedition.location.Orientation getOrientation();

		public abstract LocationProviderImpl[] getProviders();

		public abstract void registerLocationListener(javax.microedition.location.LocationListener ll, javax.microedition.location.LocationProvider lp);

		public abstract javax.microedition.location.Location getLocation();

		public abstract int getProviderState();

		public abstract void updatePositionData(long l);

		public abstract void reset();

		/// <summary>
		/// Always returns the KvemPortingLayer created when the class is initialized; there is no
		/// setter, so that instance is never replaced.
		/// </summary>
		public static PortingLayer getInstance()
		{
			return Instance;
		}

		public PortingLayer()
		{
			address = null;
		}

		static PortingLayer()
		{
			Instance = new KvemPortingLayer();
		}
	}
}
