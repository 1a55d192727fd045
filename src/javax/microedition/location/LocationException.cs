namespace javax.microedition.location
{
	/// <summary>No fix could be had, or the provider or feature is not available.</summary>
	public class LocationException : global::java.lang.Exception
	{
		public LocationException()
		{
		}

		public LocationException(string message) : base(message)
		{
		}
	}
}
