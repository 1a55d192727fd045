/*
 * Callback receiving new Location fixes and provider state changes from a LocationProvider.
 */
namespace javax.microedition.location
{
	public interface LocationListener
	{
		void locationUpdated(LocationProvider lp, Location l);

		void providerStateChanged(LocationProvider lp, int i);
	}
}
