namespace javax.microedition.location
{
	/// <summary>
	/// proximityEvent passes the monitored Coordinates together with the current Location.
	/// </summary>
	public interface ProximityListener
	{
		void monitoringStateChanged(bool b);

		void proximityEvent(Coordinates c, Location l);
	}
}
