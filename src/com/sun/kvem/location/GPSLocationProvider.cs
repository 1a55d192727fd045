/*
 * Supplies location fixes by polling the porting-layer singleton, which also reports the provider
 * state. The first instance constructed starts the shared static location thread with itself as
 * the Runnable, and later instances leave that thread alone. getLocationImpl polls every half
 * second until a fix arrives or the timeout, given in seconds, runs out. reset, called from
 * another thread, sets a flag that ends the loop with InterruptedException. matchesCriteria
 * compares a caller's criteria with this provider's own criteria, which setCriteria can replace.
 */
namespace com.sun.kvem.location
{
	using javax.microedition.location;

	public class GPSLocationProvider : LocationProviderImpl, java.lang.Runnable
	{
		/// <summary>
		/// Set by reset; the polling loop in getLocationImpl checks and clears it on each pass.
		/// </summary>
		private bool resetRequested;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute((ushort)139)]
		public override int getState()
		{
			return PortingLayer.getInstance().getProviderState();
		}

		public override int getDefaultTimeout()
		{
			return 1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 185, 104, 107, 104, 108, 139 })]
		public GPSLocationProvider()
		{
			base.criteria = new javax.microedition.location.Criteria();
			// The thread field is static, so only the first instance starts it.
			if (LocationProviderImpl.locationThread == null)
			{
				LocationProviderImpl.locationThread = new java.lang.Thread(this);
				LocationProviderImpl.locationThread.start();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]
		{
			3, 117, 130, 154, 156, 156, 153, 153, 153, 150
		})]
		public override bool matchesCriteria(javax.microedition.location.Criteria criteria)
		{
			// A provider that may cost money is rejected when the caller forbids cost.
			if (!criteria.isAllowedToCost() && base.criteria.isAllowedToCost())
			{
				return false;
			}
			// Every check must hold: a field the caller requires must also be set in this
			// provider's criteria, and the accuracies, response time and power consumption must fit.
			int matches = ((!criteria.isSpeedAndCourseRequired() || base.criteria.isSpeedAndCourseRequired()) ? 1 : 0);
			matches &= ((!criteria.isAltitudeRequired() || base.criteria.isAltitudeRequired()) ? 1 : 0);
			matches &= ((!criteria.isAddressInfoRequired() || base.criteria.isAddressInfoRequired()) ? 1 : 0);
			// The caller's accuracy value must be at least the provider's; for example, a caller
			// asking for 100 passes a provider set to 50.
			matches &= ((criteria.getHorizontalAccuracy() >= base.criteria.getHorizontalAccuracy()) ? 1 : 0);
			matches &= ((criteria.getVerticalAccuracy() >= base.criteria.getVerticalAccuracy()) ? 1 : 0);
			matches &= ((criteria.getPreferredResponseTime() >= base.criteria.getPreferredResponseTime()) ? 1 : 0);
			// Power consumption must match exactly, unlike the other limits.
			matches &= ((criteria.getPreferredPowerConsumption() == base.criteria.getPreferredPowerConsumption()) ? 1 : 0);
			return matches != 0;
		}

		public override void reset()
		{
			resetRequested = true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "javax.microedition.location.LocationException", "java.lang.InterruptedException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]
		{
			30, 103, 191, 6, 105, 144, 100, 136, 137, 98,
			100, 104, 103, 139, 107, 131, 150, 34, 129, 139,
			229, 69, 99, 144
		})]
		protected internal override Location getLocationImpl(int timeout)
		{
			// A reset counts only for a request that is pending when it comes.
			resetRequested = false;
			// -1 selects the default timeout, so only 0 and values below -1 are rejected.
			if (timeout == 0 || timeout < -1)
			{
				throw new java.lang.IllegalArgumentException(new java.lang.StringBuffer().append("Timeout must be larger than 0, it is: ").append(timeout).toString());
			}
			// An out-of-service provider fails before any polling.
			if (getState() == OUT_OF_SERVICE)
			{
				throw new LocationException("Provider is out of service");
			}
			if (timeout == -1)
			{
				timeout = getDefaultTimeout();
			}
			// Converts seconds to milliseconds; the default of 1 gives 1000.
			timeout *= 1000;
			javax.microedition.location.Location location = null;
			// With 1000 ms and no fix, the loop polls at 1000, 500 and 0, then ends when the
			// budget reaches -500, after three polls and three sleeps.
			while (timeout >= 0)
			{
				if (resetRequested)
				{
					resetRequested = false;
					throw new java.lang.InterruptedException();
				}
				location = PortingLayer.getInstance().getLocation();
				if (location == null)
				{
					try
					{
						// An interrupted sleep is ignored, and the budget still drops by 500.
						java.lang.Thread.sleep(500L);
					}
					catch (java.lang.InterruptedException)
					{
					}
					timeout -= 500;
				}
				else
				{
					// -1 ends the loop while keeping the fix.
					timeout = -1;
				}
			}
			if (location == null)
			{
				throw new LocationException("Could not retrieve location");
			}
			return location;
		}

		public override int getDefaultInterval()
		{
			return 2;
		}

		public override int getDefaultMaxAge()
		{
			return 1;
		}

		public virtual void setCriteria(javax.microedition.location.Criteria criteria)
		{
			// Stores the given object itself, so later changes to it affect matchesCriteria.
			base.criteria = criteria;
		}

		internal override string getName()
		{
			return "GPS";
		}
	}
}
