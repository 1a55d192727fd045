/*
 * Pairs a password with a user name that may be null; the constructor refuses a null password, and
 * both arrays are kept and handed back as given, without copying.
 */
namespace javax.obex
{
	/// <summary>A user name, which may be null, and a password.</summary>
	public class PasswordAuthentication : global::java.lang.Object
	{
		private readonly byte[] userName, password;

		public PasswordAuthentication(byte[] userName, byte[] password)
		{
			if (password == null)
			{
				throw new global::java.lang.NullPointerException("password is null");
			}
			this.userName = userName;
			this.password = password;
		}

		public virtual byte[] getUserName()
		{
			return userName;
		}

		public virtual byte[] getPassword()
		{
			return password;
		}
	}
}
