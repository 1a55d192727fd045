/*
 * Control for frame-accurate seeking and skipping, and for converting between frame numbers and
 * media time.
 */
using IKVM.Attributes;

namespace javax.microedition.media.control
{
	[Implements(new string[] {
		"javax.microedition.media.Control"
	})]
	public interface FramePositioningControl : Control
	{
		int seek(int frame);

		int skip(int frames);

		long mapFrameToTime(int frame);

		int mapTimeToFrame(long time);
	}
}
