using IKVM.Attributes;

namespace javax.microedition.media.control
{
	[Implements(new string[] {
		"javax.microedition.media.Control"
	})]
	public interface FramePositioningControl : Control
	{
		// Frames are ints and times are longs, and mapFrameToTime and mapTimeToFrame convert
		// between the two.
		int seek(int i);

		int skip(int i);

		long mapFrameToTime(int i);

		int mapTimeToFrame(long l);
	}
}
