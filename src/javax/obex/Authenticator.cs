namespace javax.obex
{
	/// <summary>Answers the peer's authentication challenges, and gives the password to check the
	/// peer's answers against.</summary>
	public interface Authenticator
	{
		PasswordAuthentication onAuthenticationChallenge(string description, bool isUserIdRequired, bool isFullAccess);

		/// <summary>The password of the user, or null when the user is not known.</summary>
		byte[] onAuthenticationResponse(byte[] userName);
	}
}
