namespace com.sun.midp.security
{
	/// <summary>A class the platform trusts: it is handed its security domain when it is made.</summary>
	public interface ImplicitlyTrustedClass
	{
		void initSecurityDomain(SecurityDomain domain);
	}
}
