/*
 * Control that sets and reads pitch as an int within reported minimum and maximum bounds.
 */
using IKVM.Attributes;

namespace javax.microedition.media.control
{
	[Implements(new string[] {
		"javax.microedition.media.Control"
	})]
	public interface PitchControl : Control
	{
		int setPitch(int pitch);

		int getPitch();

		int getMaxPitch();

		int getMinPitch();
	}
}
