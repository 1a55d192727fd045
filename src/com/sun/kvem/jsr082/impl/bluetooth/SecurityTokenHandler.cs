namespace com.sun.kvem.jsr082.impl.bluetooth
{
	/// <summary>The host's security token, which every connection between its devices presents.</summary>
	internal sealed class SecurityTokenHandler : global::java.lang.Object
	{
		private static byte[] token;

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		internal static byte[] getSecurityToken()
		{
			lock (typeof(SecurityTokenHandler))
			{
				return token ??= global::System.Convert.FromHexString(global::com.sun.kvem.jsr082.impl.JSR082Controller.processCommand(2, "token\n"));
			}
		}
	}
}
