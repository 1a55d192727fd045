namespace javax.microedition.location
{
	/// <summary>What a provider is asked to meet. By default cost is allowed and nothing else is
	/// required: accuracies, response time and power consumption 0 (no requirement).</summary>
	public class Criteria : global::java.lang.Object
	{
		private bool costAllowed = true;

		private bool speedAndCourseRequired, altitudeRequired, addressInfoRequired;

		private int horizontalAccuracy, verticalAccuracy, preferredResponseTime, preferredPowerConsumption;

		public virtual bool isAllowedToCost()
		{
			return costAllowed;
		}

		public virtual bool isSpeedAndCourseRequired()
		{
			return speedAndCourseRequired;
		}

		public virtual bool isAltitudeRequired()
		{
			return altitudeRequired;
		}

		public virtual bool isAddressInfoRequired()
		{
			return addressInfoRequired;
		}

		public virtual int getHorizontalAccuracy()
		{
			return horizontalAccuracy;
		}

		public virtual int getVerticalAccuracy()
		{
			return verticalAccuracy;
		}

		public virtual int getPreferredResponseTime()
		{
			return preferredResponseTime;
		}

		public virtual int getPreferredPowerConsumption()
		{
			return preferredPowerConsumption;
		}
	}
}
