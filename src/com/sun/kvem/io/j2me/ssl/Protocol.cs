namespace com.sun.kvem.io.j2me.ssl
{
	using global::System.Net.Security;
	using global::System.Security.Cryptography.X509Certificates;

	/// <summary>
	/// An ssl connection: what is written and read goes over TLS to the host and port of the URL.
	/// The server's certificate must be trusted by the host or be one of the device's trusted
	/// certificates.
	/// </summary>
	public class Protocol : global::java.lang.Object, global::javax.microedition.io.Connection
	{
		/// <summary>The device's trusted certificates, beside the host's.</summary>
		internal static readonly X509Certificate2Collection trustedCertificates = new X509Certificate2Collection();

		private global::System.Net.Sockets.TcpClient client;

		private SslStream tls;

		/// <summary>Connects to "//host:port" and makes the TLS handshake.</summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual global::javax.microedition.io.Connection openPrim(string name, int mode, bool timeouts)
		{
			var uri = new global::System.Uri("ssl:" + name);
			if (uri.Port < 0)
			{
				throw new global::java.lang.IllegalArgumentException("No port in " + name);
			}
			try
			{
				client = new global::System.Net.Sockets.TcpClient(uri.Host, uri.Port);
				tls = new SslStream(client.GetStream(), false, trusts);
				tls.AuthenticateAsClient(uri.Host);
				return this;
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.Net.Sockets.SocketException || e is global::System.Security.Authentication.AuthenticationException)
			{
				close();
				throw new global::java.io.IOException(e.Message);
			}
		}

		private static bool trusts(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			if (errors != SslPolicyErrors.RemoteCertificateChainErrors)
			{
				return errors == SslPolicyErrors.None;
			}
			using var device = new X509Chain();
			device.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
			device.ChainPolicy.CustomTrustStore.AddRange(trustedCertificates);
			device.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
			return device.Build(new X509Certificate2(certificate));
		}

		/// <summary>Reads what the server sent into b; -1 when it has closed.</summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual int read(byte[] b, int off, int len)
		{
			return new global::java.io.DotNetInputStream(tls).read(b, off, len);
		}

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual void write(byte[] b, int off, int len)
		{
			new global::java.io.DotNetOutputStream(tls).write(b, off, len);
		}

		public virtual void close()
		{
			tls?.Dispose();
			client?.Dispose();
		}
	}
}
