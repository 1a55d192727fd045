namespace javax.microedition.location
{
	/// <summary>A source of location fixes, in one of three states.</summary>
	public abstract class LocationProvider : global::java.lang.Object
	{
		public const int AVAILABLE = 1;

		public const int TEMPORARILY_UNAVAILABLE = 2;

		public const int OUT_OF_SERVICE = 3;

		protected LocationProvider()
		{
		}

		public abstract int getState();

		/// <summary>A fix, waiting at most timeout seconds (-1: the provider's default).</summary>
		[global::IKVM.Attributes.Throws(new string[] { "javax.microedition.location.LocationException", "java.lang.InterruptedException" })]
		public abstract Location getLocation(int timeout);

		/// <summary>Sends the listener a fix every interval seconds (-1: the default, 0: none), each at
		/// most maxAge seconds old and read within timeout seconds; null removes the listener.</summary>
		public abstract void setLocationListener(LocationListener listener, int interval, int timeout, int maxAge);

		/// <summary>Ends a pending getLocation with InterruptedException.</summary>
		public abstract void reset();
	}
}
