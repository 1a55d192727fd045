namespace javax.bluetooth
{
	/// <summary>The attributes a device keeps about one of its services.</summary>
	public interface ServiceRecord
	{
		public const int NOAUTHENTICATE_NOENCRYPT = 0;

		public const int AUTHENTICATE_NOENCRYPT = 1;

		public const int AUTHENTICATE_ENCRYPT = 2;

		/// <summary>The value of the attribute, or null.</summary>
		DataElement getAttributeValue(int attrID);

		/// <summary>A URL a client opens to connect to the service, or null when it cannot be
		/// reached over a known protocol.</summary>
		string getConnectionURL(int requiredSecurity, bool mustBeMaster);
	}
}
