namespace com.sun.midp.security
{
	/// <summary>The permissions a trusted class runs with.</summary>
	public class SecurityDomain : global::java.lang.Object
	{
	}
}
