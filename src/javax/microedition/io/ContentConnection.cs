namespace javax.microedition.io
{
	/// <summary>A stream connection whose content has a type, an encoding and a length.</summary>
	public interface ContentConnection : StreamConnection
	{
		string getType();

		string getEncoding();

		/// <summary>The length of the content, or -1 when it is not known.</summary>
		long getLength();
	}
}
