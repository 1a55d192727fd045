/*
 * Callback for proximity events at Coordinates and for monitoring being switched on or off.
 */
namespace javax.microedition.location
{
	public interface ProximityListener
	{
		void monitoringStateChanged(bool isMonitoringActive);

		void proximityEvent(Coordinates c, Location l);
	}
}
