/*
 * Declares a writable connection that offers a raw byte stream and a DataOutputStream for typed
 * writes; opening either may throw IOException.
 */
namespace javax.microedition.io
{
	/// <summary>A connection that can be written.</summary>
	public interface OutputConnection : Connection
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		global::java.io.OutputStream openOutputStream();

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		global::java.io.DataOutputStream openDataOutputStream();
	}
}
