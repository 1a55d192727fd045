/*
 * Control whose initDisplayMode takes a mode code and an argument and returns a display object;
 * USE_GUI_PRIMITIVE is mode 0.
 */
using IKVM.Attributes;

namespace javax.microedition.media.control
{
	[Implements(new string[] {
		"javax.microedition.media.Control"
	})]
	public interface GUIControl : Control
	{
		public const int USE_GUI_PRIMITIVE = 0;

		[HideFromJava]
		public static class __Fields
		{
			public const int USE_GUI_PRIMITIVE = 0;
		}

		object initDisplayMode(int mode, object arg);
	}
}
