namespace com.sun.midp.midlet
{
	/// <summary>Finds the state the application manager keeps for a MIDlet.</summary>
	public abstract class MIDletStateMap : global::java.lang.Object
	{
		protected internal abstract MIDletState getStateImpl(global::javax.microedition.midlet.MIDlet midlet);
	}

	/// <summary>The application manager's state of one MIDlet.</summary>
	public class MIDletState : global::java.lang.Object
	{
	}
}
