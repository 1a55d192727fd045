namespace javax.obex
{
	/// <summary>A PUT or GET in progress: its headers, its body streams and its response.</summary>
	public interface Operation : global::javax.microedition.io.ContentConnection
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		void abort();

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		HeaderSet getReceivedHeaders();

		/// <summary>Headers to send with the next packet of the operation.</summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		void sendHeaders(HeaderSet headers);

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		int getResponseCode();
	}
}
