namespace com.sun.kvem.location
{
	/// <summary>
	/// The system events of the location area: 4000 to 4099 report a provider state as an offset
	/// from 4000, 4200 a new position.
	/// </summary>
	public interface LocationEventCodes
	{
	}
}
