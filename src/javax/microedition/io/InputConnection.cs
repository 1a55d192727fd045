/*
 * Declares a readable connection that offers a raw byte stream and a DataInputStream for typed
 * reads; opening either may throw IOException.
 */
namespace javax.microedition.io
{
	/// <summary>A connection that can be read.</summary>
	public interface InputConnection : Connection
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		global::java.io.InputStream openInputStream();

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		global::java.io.DataInputStream openDataInputStream();
	}
}
