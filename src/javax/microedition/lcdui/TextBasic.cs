namespace javax.microedition.lcdui
{
	/// <summary>The input modes a text component keeps: the default one and the allowed ones.</summary>
	internal sealed class TextBasic : global::java.lang.Object
	{
		internal string defaultMode;

		internal string[] allowedMode;
	}

	public class TextBox : Displayable
	{
		internal readonly TextBasic inputModes = new TextBasic();
	}

	public class TextField : Item
	{
		internal readonly TextBasic inputModes = new TextBasic();
	}
}
