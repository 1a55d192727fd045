namespace javax.microedition.midlet
{
	/// <summary>The base of an application.</summary>
	public abstract class MIDlet : global::java.lang.Object
	{
	}
}
