/*
 * A singleton that registers itself with the system event dispatcher on first use and turns
 * integer event codes into location callbacks. Codes from 4000 up to, but not including, 4100 are
 * provider state changes. For these, the state is the code minus 4000, and it goes to the
 * registered listener and to the proximity notifier. Code 4200 refreshes the last known location
 * from the porting layer. Only one listener and provider pair is held, and each registration
 * replaces the previous one.
 */
namespace com.sun.kvem.location
{
	using javax.microedition.location;

	public class LocationEventHandler : java.lang.Object, com.sun.midp.lcdui.SystemEventHandler, LocationEventCodes
	{
		private static LocationEventHandler instance;

		private javax.microedition.location.LocationListener locationListener;

		private LocationProvider provider;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 169, 103, 106, 138 })]
		public static LocationEventHandler getInstance()
		{
			// Registration with the dispatcher happens only here, so it occurs once, together with
			// creation.
			if (instance == null)
			{
				instance = new LocationEventHandler();
				com.sun.midp.lcdui.SystemEventDispatcher.addHandler(instance);
			}
			return instance;
		}

		public virtual void registerLocationListener(javax.microedition.location.LocationListener listener, LocationProvider provider)
		{
			// Replaces any earlier listener and provider; a null listener stops state callbacks.
			locationListener = listener;
			this.provider = provider;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 176, 102 })]
		private LocationEventHandler()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]
		{
			159, 180, 98, 109, 154, 104, 146, 101, 139, 130,
			109, 143, 162
		})]
		public virtual bool handleEvent(int type)
		{
			int handled = 0;
			// For example, code 4001 gives state 1. The value is computed for every code but used
			// only inside the range.
			int state = type - java.lang.Integer.parseInt("4000");
			if (type >= java.lang.Integer.parseInt("4000") && type < java.lang.Integer.parseInt("4100"))
			{
				if (locationListener != null)
				{
					locationListener.providerStateChanged(provider, state);
				}
				// Proximity monitoring is reported active only while the provider is available.
				ProximityNotifier.getInstance().fireMonitoringStateChanged(state == LocationProvider.AVAILABLE);
				handled = 1;
			}
			if (type == java.lang.Integer.parseInt("4200"))
			{
				// Stores whatever the porting layer returns at that moment, without checking it.
				LocationProviderImpl.setLastKnownLocation(PortingLayer.getInstance().getLocation());
				handled = 1;
			}
			// Any code outside the two handled cases returns false.
			return handled != 0;
		}
	}
}
