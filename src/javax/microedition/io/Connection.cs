namespace javax.microedition.io
{
	/// <summary>The base of the generic connections.</summary>
	public interface Connection
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		void close();
	}
}
