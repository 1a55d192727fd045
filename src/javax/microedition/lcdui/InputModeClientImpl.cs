/*
 * Reads and writes input-mode settings for text components by going straight to the inputModes
 * object that each TextBox or TextField holds. Each setter stores its argument there, and each
 * getter returns what is stored. The TextBox and TextField overloads mirror each other, and a
 * later set replaces an earlier one.
 */
namespace javax.microedition.lcdui
{
	/// <summary>
	/// Gives the input-mode service access to the default mode and permitted modes stored on a
	/// TextBox or TextField, through the object each one keeps in its inputModes field.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.SourceFile("TextBasic.java")]
	[global::IKVM.Attributes.InnerClass((string)null, global::IKVM.Attributes.Modifiers.Static)]
	[global::IKVM.Attributes.Implements(new string[] { "com.sun.midp.lcdui.InputModeClient" })]
	internal sealed class InputModeClientImpl : global::java.lang.Object, global::com.sun.midp.lcdui.InputModeClient
	{
		// Holds no state, and every call works only on the component passed in, so one instance
		// can serve any number of text components.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(480)]
		internal InputModeClientImpl()
		{
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 48, 108 })]
		public void setMode(global::javax.microedition.lcdui.TextBox textBox, global::System.String mode)
		{
			// The mode string is stored as given, and this method does not check it against the
			// allowed modes.
			textBox.inputModes.defaultMode = mode;
		}
		
		[global::IKVM.Attributes.LineNumberTable(427)]
		public global::System.String getMode(global::javax.microedition.lcdui.TextBox textBox)
		{
			return textBox.inputModes.defaultMode;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 66, 108 })]
		public void setAllowedModes(global::javax.microedition.lcdui.TextBox textBox, global::System.String[] modes)
		{
			// This method does not check that the current default mode is among the new modes.
			textBox.inputModes.allowedMode = modes;
		}
		
		[global::IKVM.Attributes.LineNumberTable(445)]
		public global::System.String[] getAllowedModes(global::javax.microedition.lcdui.TextBox textBox)
		{
			return textBox.inputModes.allowedMode;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 84, 108 })]
		public void setMode(global::javax.microedition.lcdui.TextField textField, global::System.String mode)
		{
			// Same as the TextBox overload, but it writes to the field's own settings, so a
			// TextBox and a TextField never share modes through this class.
			textField.inputModes.defaultMode = mode;
		}
		
		[global::IKVM.Attributes.LineNumberTable(463)]
		public global::System.String getMode(global::javax.microedition.lcdui.TextField textField)
		{
			return textField.inputModes.defaultMode;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 102, 108 })]
		public void setAllowedModes(global::javax.microedition.lcdui.TextField textField, global::System.String[] modes)
		{
			textField.inputModes.allowedMode = modes;
		}
		
		[global::IKVM.Attributes.LineNumberTable(481)]
		public global::System.String[] getAllowedModes(global::javax.microedition.lcdui.TextField textField)
		{
			// Returns the value now held on the field's inputModes object, such as one stored by
			// setAllowedModes.
			return textField.inputModes.allowedMode;
		}
	}
}
