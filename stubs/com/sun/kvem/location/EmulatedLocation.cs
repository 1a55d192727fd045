// Stand-in for the emulator's location source: what the emulator's location settings feed the
// porting layer (provider state, the current fix, the orientation, the permissions refused). Tests
// and the example set it; KvemPortingLayer reads it.
using global::System.Collections.Concurrent;

namespace com.sun.kvem.location
{
	public static class EmulatedLocation
	{
		/// <summary>1 available, 2 temporarily unavailable, 3 out of service.</summary>
		public static volatile int providerState = 1;

		/// <summary>The position the device is at; null while there is no fix.</summary>
		public static volatile Fix fix;

		/// <summary>The orientation; null when the device has no compass.</summary>
		public static volatile javax.microedition.location.Orientation orientation;

		/// <summary>The permission numbers the user refused.</summary>
		public static readonly ConcurrentDictionary<int, bool> deniedPermissions = new ConcurrentDictionary<int, bool>();

		public sealed class Fix
		{
			public double latitude, longitude;

			public float altitude, horizontalAccuracy, verticalAccuracy, speed, course;

			/// <summary>False for a fix without coordinates.</summary>
			public bool valid = true;

			public int method;

			/// <summary>The 17 address fields, or null.</summary>
			public string[] address;

			public string extraInfo;
		}
	}
}
