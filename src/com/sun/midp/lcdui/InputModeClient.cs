/*
 * Declares get and set operations for the current input mode and for the allowed input modes, once
 * for TextBox and once for TextField, so both kinds of text component are reached through one
 * interface.
 */
namespace com.sun.midp.lcdui
{
	/// <summary>The input-mode service's access to the modes of text components.</summary>
	public interface InputModeClient
	{
		void setMode(global::javax.microedition.lcdui.TextBox textBox, string mode);

		string getMode(global::javax.microedition.lcdui.TextBox textBox);

		void setAllowedModes(global::javax.microedition.lcdui.TextBox textBox, string[] modes);

		string[] getAllowedModes(global::javax.microedition.lcdui.TextBox textBox);

		void setMode(global::javax.microedition.lcdui.TextField textField, string mode);

		string getMode(global::javax.microedition.lcdui.TextField textField);

		void setAllowedModes(global::javax.microedition.lcdui.TextField textField, string[] modes);

		string[] getAllowedModes(global::javax.microedition.lcdui.TextField textField);
	}
}
