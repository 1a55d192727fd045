namespace javax.microedition.location
{
	/// <summary>A location fix: coordinates, when valid, with speed, course, method, address and
	/// extra information, and the time it was taken.</summary>
	public abstract class Location : global::java.lang.Object
	{
		protected Location()
		{
		}

		public abstract bool isValid();

		public abstract long getTimestamp();

		public abstract QualifiedCoordinates getQualifiedCoordinates();

		public abstract float getSpeed();

		public abstract float getCourse();

		public abstract int getLocationMethod();

		public abstract AddressInfo getAddressInfo();

		public abstract string getExtraInfo(string mimetype);
	}
}
