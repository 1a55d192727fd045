namespace javax.microedition.lcdui
{
	/// <summary>A screen that can be shown.</summary>
	public class Displayable : global::java.lang.Object
	{
	}

	/// <summary>A component placed on a form.</summary>
	public class Item : global::java.lang.Object
	{
	}

	/// <summary>An action the user can invoke.</summary>
	public class Command : global::java.lang.Object
	{
	}
}
