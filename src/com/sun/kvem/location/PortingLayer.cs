/*
 * Declares the abstract platform layer that the location classes call for geodesic math,
 * permission checks, landmark and category storage, orientation, providers, listener registration
 * and the current position. A single instance, a KvemPortingLayer, is created in the static
 * constructor and handed out by getInstance, so every caller, Coordinates among them, shares it.
 */
using System;
using java.io;
using java.util;
using global::IKVM.Attributes;

namespace com.sun.kvem.location
{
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

		/// <summary>
		/// Set once by the static constructor before any static member is used; getInstance returns
		/// it and never builds a new one.
		/// </summary>
		private static PortingLayer Instance;

		public abstract float azimuthTo(double lat1, double lon1, float alt1, double lat2, double lon2, float alt2);

		public abstract float distance(double lat1, double lon1, double lat2, double lon2);

		public abstract void checkForPermission(int permission);

		/// <summary>
		/// Landmark operations name a store and pass landmarks as byte arrays; addLandmark returns
		/// an int, and updateLandmark and deleteLandmark address entries by int index.
		/// </summary>
		public abstract int addLandmark(String store, byte[] landmark);

		public abstract void updateLandmark(String store, int index, byte[] landmark);

		public abstract void deleteLandmark(String store, int index);

		public abstract Vector getCategories(String store);

		public abstract void addCategory(String store, String category);

		public abstract void deleteCategory(String store, String category);

		public abstract byte[] getLandmarks(String store);

		public abstract bool isOrientationSupported();

		public abstract javax.microedition.location.Orientation getOrientation();

		public abstract LocationProviderImpl[] getProviders();

		public abstract void registerLocationListener(javax.microedition.location.LocationListener listener, javax.microedition.location.LocationProvider provider);

		public abstract javax.microedition.location.Location getLocation();

		public abstract int getProviderState();

		public abstract void updatePositionData(long time);

		public abstract void reset();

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
