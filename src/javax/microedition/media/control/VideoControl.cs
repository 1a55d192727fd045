/*
 * GUIControl for video, where initDisplayMode takes USE_DIRECT_VIDEO (1) or the inherited
 * USE_GUI_PRIMITIVE (0). It sets display location, size, visibility and full-screen, reads source
 * and display sizes, and returns snapshot bytes from getSnapshot.
 */
using IKVM.Attributes;

namespace javax.microedition.media.control
{
	[Implements(new string[] {
		"javax.microedition.media.control.GUIControl"
	})]
	public interface VideoControl : Control, GUIControl
	{
		public const int USE_DIRECT_VIDEO = 1;

		[HideFromJava]
		public static class __Fields
		{
			public const int USE_DIRECT_VIDEO = 1;
		}

		// new hides GUIControl.initDisplayMode, which has the same signature.
		new object initDisplayMode(int mode, object arg);

		void setDisplayLocation(int x, int y);

		int getDisplayX();

		int getDisplayY();

		void setVisible(bool visible);

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		void setDisplaySize(int width, int height);

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		void setDisplayFullScreen(bool fullScreen);

		int getSourceWidth();

		int getSourceHeight();

		int getDisplayWidth();

		int getDisplayHeight();

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		byte[] getSnapshot(string str);
	}
}
