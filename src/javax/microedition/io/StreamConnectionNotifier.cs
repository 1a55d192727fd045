namespace javax.microedition.io
{
	/// <summary>Waits for stream connections from clients.</summary>
	public interface StreamConnectionNotifier : Connection
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		StreamConnection acceptAndOpen();
	}
}
