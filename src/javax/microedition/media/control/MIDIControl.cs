/*
 * Control for sending raw MIDI messages and for querying or setting channel programs, banks and
 * volumes. The bank and name queries declare MediaException.
 */
using IKVM.Attributes;

namespace javax.microedition.media.control
{
	[Implements(new string[] {
		"javax.microedition.media.Control"
	})]
	public interface MIDIControl : Control
	{
		// MIDI status bytes for channel 0: 144 is 0x90 note-on and 176 is 0xB0 control change.
		// Adding a channel from 0 to 15 gives that channel's status byte, so 144 + 9 = 153.
		public const int NOTE_ON = 144;

		public const int CONTROL_CHANGE = 176;

		[HideFromJava]
		public static class __Fields
		{
			public const int NOTE_ON = 144;

			public const int CONTROL_CHANGE = 176;
		}

		bool isBankQuerySupported();

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		int[] getProgram(int channel);

		int getChannelVolume(int channel);

		void setProgram(int i1, int i2, int i3);

		void setChannelVolume(int channel, int volume);

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		int[] getBankList(bool b);

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		int[] getProgramList(int bank);

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		string getProgramName(int i1, int i2);

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		string getKeyName(int i1, int i2, int i3);

		void shortMidiEvent(int i1, int i2, int i3);

		int longMidiEvent(byte[] data, int offset, int length);
	}
}
