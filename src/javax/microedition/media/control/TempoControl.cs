/*
 * RateControl extended with an int tempo that can be set and read.
 */
using IKVM.Attributes;

namespace javax.microedition.media.control
{
	[Implements(new string[] {
		"javax.microedition.media.control.RateControl"
	})]
	public interface TempoControl : Control, RateControl
	{
		int setTempo(int tempo);

		int getTempo();
	}
}
