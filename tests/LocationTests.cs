/*
 * Tests the emulated location provider, coordinate maths, the proximity notifier and orientation,
 * all driven through EmulatedLocation's static fix, provider state, orientation and denied
 * permissions. The constructor resets those statics before each test, and Dispose clears the
 * permissions and the listener, so no test sees another's setup. Recorder queues every listener
 * call, stamping only updates with a time so that other events compare as plain tuples; system
 * events are fed in through SystemEventDispatcher.
 */
using System.Collections.Concurrent;
using com.sun.kvem.location;
using javax.microedition.location;
using Xunit;

namespace Tests
{
	/// <summary>
	/// DisableParallelization stops this collection from running beside any other collection, not
	/// only beside its own tests.
	/// </summary>
	[CollectionDefinition("location", DisableParallelization = true)]
	public class LocationCollection
	{
	}

	/// <summary>The location area. The provider, the event handler and the
	/// proximity notifier are process-wide, with threads of their own, so these tests run alone.</summary>
	[Collection("location")]
	public class LocationTests : System.IDisposable
	{
		private sealed class Recorder : LocationListener, ProximityListener
		{
			private readonly BlockingCollection<(string what, long at, object arg)> events = new BlockingCollection<(string, long, object)>();

			public void locationUpdated(LocationProvider lp, Location l) => events.Add(("update", System.Environment.TickCount64, l));

			public void providerStateChanged(LocationProvider lp, int state) => events.Add(("state", 0, state));

			public void monitoringStateChanged(bool active) => events.Add(("monitoring", 0, active));

			public void proximityEvent(Coordinates c, Location l) => events.Add(("proximity", 0, l));

			public (string what, long at, object arg) next(int milliseconds = 5000)
			{
				Assert.True(events.TryTake(out var e, milliseconds), "no event within " + milliseconds + " ms");
				return e;
			}

			/// <summary>
			/// Passes only if nothing arrives within the given time.
			/// </summary>
			public void none(int milliseconds) => Assert.False(events.TryTake(out var e, milliseconds), "unexpected " + e.what);
		}

		private sealed class NeedsAltitude : Criteria
		{
			public override bool isAltitudeRequired() => true;
		}

		static LocationTests()
		{
			// Starts the provider's and the proximity notifier's threads and lets them park.
			EmulatedLocation.fix = new EmulatedLocation.Fix();
			LocationProviderImpl.getInstance(null);
			ProximityNotifier.getInstance();
			System.Threading.Thread.Sleep(300);
		}

		private readonly LocationProvider provider;

		public LocationTests()
		{
			EmulatedLocation.providerState = 1;
			EmulatedLocation.orientation = null;
			EmulatedLocation.deniedPermissions.Clear();
			at(60, 24);
			provider = LocationProviderImpl.getInstance(null);
		}

		public void Dispose()
		{
			EmulatedLocation.deniedPermissions.Clear();
			// Removes the listener so the provider stops calling a finished test's recorder.
			provider.setLocationListener(null, -1, -1, -1);
		}

		private static void at(double latitude, double longitude)
		{
			// Address fields are numbered 1 to 17, so slot CITY - 1 holds the city and field 18 is
			// out of range.
			var address = new string[17];
			address[AddressInfo.CITY - 1] = "Helsinki";
			// NaN marks the vertical accuracy as unknown.
			EmulatedLocation.fix = new EmulatedLocation.Fix { latitude = latitude, longitude = longitude, horizontalAccuracy = 10, verticalAccuracy = float.NaN, speed = 1.5f, address = address };
		}

		[Fact]
		public void CoordinatesConvertBothWaysAndRefuseBadValues()
		{
			Assert.Equal(-10.5, Coordinates.convert("-10:30:00"));
			Assert.Equal(12.5, Coordinates.convert("12:30"));
			Assert.Equal("-10:30.0", Coordinates.convert(-10.5, Coordinates.DD_MM));
			// 0.50423611 degrees is 30.2541666 minutes, and 0.2541666 minutes is 15.25 seconds.
			Assert.Equal("61:30:15.25", Coordinates.convert(61.50423611, Coordinates.DD_MM_SS));

			// Degrees with a leading zero, four fields, an unknown format, latitude over 90 and
			// longitude 180 are all refused.
			Assert.Throws<java.lang.IllegalArgumentException>(() => Coordinates.convert("05:30"));
			Assert.Equal("9", Assert.Throws<java.lang.IllegalArgumentException>(() => Coordinates.convert("1:02:03:04")).getMessage());
			Assert.Throws<java.lang.NullPointerException>(() => Coordinates.convert(null));
			Assert.Throws<java.lang.IllegalArgumentException>(() => Coordinates.convert(10, 3));
			Assert.Throws<java.lang.IllegalArgumentException>(() => new Coordinates(91, 0, 0));
			Assert.Throws<java.lang.IllegalArgumentException>(() => new Coordinates(0, 180, 0));
		}

		[Fact]
		public void DistanceAndBearingFollowTheEllipsoid()
		{
			var origin = new Coordinates(0, 0, 0);
			// One degree of longitude on the equator is the WGS84 equatorial radius of 6378137 m
			// times pi/180; a degree of latitude there is shorter, which pulls the bearing to (1,
			// 1) past 45.
			Assert.Equal(111319.49, origin.distance(new Coordinates(0, 1, 0)), 0.5);
			Assert.Equal(110574.39, origin.distance(new Coordinates(1, 0, 0)), 0.5);
			Assert.Equal(45.188, origin.azimuthTo(new Coordinates(1, 1, 0)), 0.01);
			Assert.Equal(270, origin.azimuthTo(new Coordinates(0, -1, 0)), 0.001);
			Assert.Equal(180, new Coordinates(90, 0, 0).azimuthTo(origin), 0.001);
			Assert.Equal(0, origin.distance(origin));
			Assert.Throws<java.lang.NullPointerException>(() => origin.distance(null));
		}

		[Fact]
		public void TheProviderGivesTheEmulatedFix()
		{
			Assert.IsType<GPSLocationProvider>(provider);
			provider.reset();
			// -1 asks for the default timeout.
			Location fix = provider.getLocation(-1);

			Assert.True(fix.isValid());
			Assert.Equal(60, fix.getQualifiedCoordinates().getLatitude());
			Assert.Equal(10, fix.getQualifiedCoordinates().getHorizontalAccuracy());
			Assert.Equal(1.5f, fix.getSpeed());
			Assert.Equal("Helsinki", fix.getAddressInfo().getField(AddressInfo.CITY));
			Assert.Throws<java.lang.IllegalArgumentException>(() => fix.getAddressInfo().getField(18));
			Assert.Same(fix, LocationProviderImpl.getLastKnownLocation());

			EmulatedLocation.fix.valid = false;
			// An invalid fix comes back as an invalid location, not as an exception.
			Assert.False(provider.getLocation(-1).isValid());
		}

		[Fact]
		public void TheProviderRefusesWhenOutOfServiceWithoutAFixOrWithoutPermission()
		{
			Assert.Throws<java.lang.IllegalArgumentException>(() => provider.getLocation(0));
			EmulatedLocation.fix = null;
			long start = System.Environment.TickCount64;
			// With no fix, getLocation waits out its one-second timeout before throwing, hence the
			// elapsed-time check.
			Assert.Equal("Could not retrieve location", Assert.Throws<LocationException>(() => provider.getLocation(1)).getMessage());
			Assert.True(System.Environment.TickCount64 - start >= 1000);

			EmulatedLocation.providerState = LocationProvider.OUT_OF_SERVICE;
			Assert.Throws<LocationException>(() => provider.getLocation(-1));
			Assert.Throws<LocationException>(() => LocationProviderImpl.getInstance(null));

			EmulatedLocation.providerState = 1;
			// No provider meets criteria that require altitude, so null comes back.
			Assert.Null(LocationProviderImpl.getInstance(new NeedsAltitude()));

			EmulatedLocation.deniedPermissions[36] = true;
			Assert.Throws<java.lang.SecurityException>(() => LocationProviderImpl.getLastKnownLocation());
		}

		[Fact]
		public void AListenerGetsAFixAtOnceThenEveryIntervalAndNoneForIntervalZero()
		{
			var listener = new Recorder();
			// The arguments are interval, timeout and maximum age; a timeout longer than the
			// interval is refused.
			Assert.Throws<java.lang.IllegalArgumentException>(() => provider.setLocationListener(listener, 1, 2, 1));

			provider.setLocationListener(listener, 1, 1, 1);
			var first = listener.next();
			var second = listener.next();
			Assert.Equal("update", first.what);
			Assert.Equal(60, ((Location)second.arg).getQualifiedCoordinates().getLatitude());
			// 800 rather than 1000 leaves slack in when the two updates are stamped.
			Assert.True(second.at - first.at >= 800, "updates " + (second.at - first.at) + " ms apart");

			var quiet = new Recorder();
			// Interval 0 means state changes only, so no update comes within 2.5 s.
			provider.setLocationListener(quiet, 0, -1, -1);
			quiet.none(2500);
		}

		[Fact]
		public void SystemEventsReachTheListenerAndRefreshTheLastKnownFix()
		{
			var listener = new Recorder();
			provider.setLocationListener(listener, 0, -1, -1);

			Assert.True(com.sun.midp.lcdui.SystemEventDispatcher.dispatchEvent(4002));
			// next(0) proves the state event was queued before dispatchEvent returned; an event
			// the provider does not handle makes it return false.
			Assert.Equal(("state", 0L, (object)2), listener.next(0));
			Assert.False(com.sun.midp.lcdui.SystemEventDispatcher.dispatchEvent(4300));

			at(61, 25);
			Assert.True(com.sun.midp.lcdui.SystemEventDispatcher.dispatchEvent(4200));
			Assert.Equal(61, LocationProviderImpl.getLastKnownLocation().getQualifiedCoordinates().getLatitude());
		}

		[Fact]
		public void AProximityListenerFiresOnceWithinItsRadius()
		{
			// Refreshes the last known fix to the constructor's 60, 24 before the listeners are
			// added.
			com.sun.midp.lcdui.SystemEventDispatcher.dispatchEvent(4200);
			var near = new Recorder();
			var far = new Recorder();
			ProximityNotifier.getInstance().addProximityListener(far, new Coordinates(61, 24, 0), 100);
			// 0.001 degree of longitude at latitude 60 is about 56 m, inside the 100 m radius; 61,
			// 24 is about 111 km away.
			ProximityNotifier.getInstance().addProximityListener(near, new Coordinates(60, 24.001, 0), 100);
			ProximityNotifier.getInstance().addProximityListener(near, new Coordinates(60.5, 24, 0), 100);

			Assert.Equal("proximity", near.next(3000).what);
			// near fires once for its first point and stays quiet until the fix moves to its
			// second point at 60.5, 24.
			near.none(1500);
			at(60.5, 24);
			com.sun.midp.lcdui.SystemEventDispatcher.dispatchEvent(4200);
			Assert.Equal("proximity", near.next(3000).what);
			com.sun.midp.lcdui.SystemEventDispatcher.dispatchEvent(4001);
			Assert.Equal(("monitoring", 0L, (object)true), far.next(0));
			far.none(0);
			// Removes far so it stays out of later tests.
			ProximityNotifier.getInstance().removeProximityListener(far);
		}

		[Fact]
		public void OrientationIsTheEmulatedOneOrRefused()
		{
			// With no emulated orientation, retrieval is refused.
			Assert.Equal("Orientation retrieval not supported", Assert.Throws<LocationException>(() => Orientation.getOrientation()).getMessage());
			EmulatedLocation.orientation = new Orientation(90, true, 0, 0);
			Assert.Equal(90, Orientation.getOrientation().getCompassAzimuth());
			EmulatedLocation.deniedPermissions[37] = true;
			Assert.Throws<java.lang.SecurityException>(() => Orientation.getOrientation());
		}
	}
}
