/*
 * Clock source returning the current time as a long, supplied to Player.setTimeBase.
 */
namespace javax.microedition.media
{
	public interface TimeBase
	{
		long getTime();
	}
}
