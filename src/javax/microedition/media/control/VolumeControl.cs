/*
 * Control for mute state and an int volume level that can be set and read.
 */
using IKVM.Attributes;

namespace javax.microedition.media.control
{
	[Implements(new string[] {
		"javax.microedition.media.Control"
	})]
	public interface VolumeControl : Control
	{
		void setMute(bool mute);

		bool isMuted();

		int setLevel(int level);

		int getLevel();
	}
}
