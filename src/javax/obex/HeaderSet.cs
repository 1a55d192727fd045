namespace javax.obex
{
	/// <summary>
	/// The headers of an OBEX request or reply. The two high bits of a header identifier give its
	/// kind: 00 text, 01 bytes (TYPE: ASCII text), 10 one byte, 11 a four-byte number.
	/// </summary>
	public interface HeaderSet
	{
		public const int COUNT = 0xC0;

		public const int NAME = 0x01;

		public const int TYPE = 0x42;

		public const int LENGTH = 0xC3;

		public const int DESCRIPTION = 0x05;

		public const int TARGET = 0x46;

		public const int WHO = 0x4A;

		/// <summary>Sets the header's value; null removes it.</summary>
		void setHeader(int headerID, object headerValue);

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		object getHeader(int headerID);

		/// <summary>The identifiers of the headers set, or null when there are none.</summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		int[] getHeaderList();

		/// <summary>Asks the peer to authenticate itself with these headers.</summary>
		void createAuthenticationChallenge(string realm, bool userID, bool access);

		/// <summary>The peer's response code, in a reply the client received.</summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		int getResponseCode();
	}
}
