/*
 * Control that sets and reads playback rate as an int within reported bounds.
 */
using IKVM.Attributes;

namespace javax.microedition.media.control
{
	[Implements(new string[] {
		"javax.microedition.media.Control"
	})]
	public interface RateControl : Control
	{
		int setRate(int rate);

		int getRate();

		int getMaxRate();

		int getMinRate();
	}
}
