using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using com.sun.kvem.netmon;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Classes marked [Collection("netmon")] run one at a time, and this setting also keeps them
	/// from running alongside other collections. This matters because an attached monitor sees
	/// connections from the whole process.
	/// </summary>
	[CollectionDefinition("netmon", DisableParallelization = true)]
	public class NetmonCollection
	{
	}

	/// <summary>The network monitor. The monitor's agent is process-wide.</summary>
	[Collection("netmon")]
	public class NetmonTests
	{
		/// <summary>
		/// Reads until read returns a negative count, at most 64 bytes per call, and decodes each
		/// chunk as ASCII.
		/// </summary>
		private static string readAll(java.io.InputStream input)
		{
			var text = new StringBuilder();
			byte[] buf = new byte[64];
			for (int n; (n = input.read(buf)) >= 0;)
			{
				text.Append(Encoding.ASCII.GetString(buf, 0, n));
			}
			return text.ToString();
		}

		[Fact]
		public async Task AMonitoredHttpConnectionReportsBothDirectionsUnderOneGroup()
		{
			// Port 0 lets the system pick a free port, and the URL is built from the port actually
			// bound. The URL has no scheme, and the monitor records it in exactly this form.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			string url = "//127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/x";
			var server = Task.Run(() =>
			{
				using var client = listener.AcceptTcpClient();
				var stream = client.GetStream();
				var request = new StringBuilder();
				// Reads one byte at a time until the blank line that ends the request headers.
				while (!request.ToString().EndsWith("\r\n\r\n"))
				{
					request.Append((char)stream.ReadByte());
				}
				// The using on the client closes the socket after this write, which is what lets
				// the client's readAll reach end of stream.
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\n\r\nhi"));
				return request.ToString();
			});
			var monitor = new NetworkMonitor();
			// Attached before openPrim so that connect hands back a StreamConnectionStealer
			// instead of a plain connection.
			monitor.attach();
			try
			{
				var http = new com.sun.midp.io.kvem.http.Protocol();
				http.openPrim(url, 3, false);
				var connection = Assert.IsType<StreamConnectionStealer>(http.connect());
				var request = connection.openOutputStream();
				request.write(Encoding.ASCII.GetBytes("GET /x HTTP/1.0\r\n\r\n"));
				// Closing the output stream is what counts as the single close on the OUT record.
				request.close();
				Assert.Equal("HTTP/1.0 200 OK\r\n\r\nhi", readAll(connection.openInputStream()));
				connection.close();
				Assert.Equal("GET /x HTTP/1.0\r\n\r\n", await server);

				// Two records in the order the streams were opened: index 0 is the request and
				// index 1 is the reply.
				Assert.Equal(2, monitor.streams.Count);
				var (sent, received) = (monitor.streams[0], monitor.streams[1]);
				Assert.Equal((url, StreamAgent.OUT, "GET /x HTTP/1.0\r\n\r\n", 1), (sent.url, sent.direction, Encoding.ASCII.GetString(sent.bytes.ToArray()), sent.closes));
				Assert.Equal((url, StreamAgent.IN, "HTTP/1.0 200 OK\r\n\r\nhi", 1), (received.url, received.direction, Encoding.ASCII.GetString(received.bytes.ToArray()), received.closes));
				// The shared group id is what ties the two directions of one connection together.
				Assert.Equal(sent.groupid, received.groupid);
			}
			finally
			{
				monitor.detach();
			}

			// After detach, the same protocol yields an ordinary connection.
			var plain = new com.sun.midp.io.kvem.http.Protocol();
			plain.openPrim(url, 3, false);
			var unmonitored = plain.connect();
			Assert.IsNotType<StreamConnectionStealer>(unmonitored);
			unmonitored.close();
			listener.Stop();
		}

		[Fact]
		public void StealersReportEachByteOnceAndTheFirstCloseOnly()
		{
			var monitor = new NetworkMonitor();
			// The URL "u" and group id 7 are copied into the record, as the assertion on group id
			// 7 checks.
			var input = new InputStreamStealer("u", new java.io.ByteArrayInputStream(Encoding.ASCII.GetBytes("abc")), monitor, 7);
			Assert.Equal('a', input.read());
			byte[] buf = new byte[10];
			Assert.Equal(2, input.read(buf, 0, 10));
			// Reads that return -1 add nothing, so "abc" is recorded exactly once.
			Assert.Equal(-1, input.read(buf, 0, 10));
			Assert.Equal(-1, input.read());
			input.close();
			// The second close is not counted, so closes stays at 1.
			input.close();

			var output = new OutputStreamStealer("u", new java.io.ByteArrayOutputStream(), monitor, 7);
			// Only the low byte of 0x1FF, which is 0xFF, is recorded, as with
			// java.io.OutputStream.write(int).
			output.write(0x1FF);
			output.close();

			Assert.Equal((StreamAgent.IN, 7L, "abc", 1), (monitor.streams[0].direction, monitor.streams[0].groupid, Encoding.ASCII.GetString(monitor.streams[0].bytes.ToArray()), monitor.streams[0].closes));
			Assert.Equal(new byte[] { 0xFF }, monitor.streams[1].bytes.ToArray());
		}

		[Fact]
		public async Task SslAgentsForwardTheirBuffersOverTls()
		{
			using var key = RSA.Create(2048);
			var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			var names = new SubjectAlternativeNameBuilder();
			names.AddIpAddress(IPAddress.Loopback);
			request.CertificateExtensions.Add(names.Build());
			using var certificate = request.CreateSelfSigned(System.DateTimeOffset.Now.AddDays(-1), System.DateTimeOffset.Now.AddDays(1));
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			string url = "//127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
			var server = Task.Run(() =>
			{
				// The first client refuses the certificate and hangs up; the second sends five bytes.
				for (;;)
				{
					// When the client refuses the handshake, AuthenticateAsServer throws, n stays
					// 0 and the loop accepts the next client.
					using var client = listener.AcceptTcpClient();
					using var tls = new SslStream(client.GetStream());
					byte[] got = new byte[5];
					int n = 0;
					try
					{
						tls.AuthenticateAsServer(certificate);
						// r starts at 1 only so the loop is entered. The loop stops after 5 bytes,
						// or when Read returns 0 at end of stream.
						for (int r = 1; n < 5 && r > 0; n += r)
						{
							r = tls.Read(got, n, 5 - n);
						}
					}
					catch (System.IO.IOException)
					{
					}
					if (n == 5)
					{
						tls.Write(Encoding.ASCII.GetBytes("pong"));
						// Waits for the client to close before the task ends, so that "pong" is
						// not cut off.
						tls.ReadByte();
						return got;
					}
				}
			});

			var ssl = new com.sun.kvem.io.j2me.ssl.Protocol();
			// The certificate is not trusted yet, so opening fails with an IOException.
			Assert.Throws<java.io.IOException>(() => ssl.openPrim(url, 3, false));
			// Loading from RawData gives a copy that carries no private key.
			com.sun.kvem.io.j2me.ssl.Protocol.trustedCertificates.Add(X509CertificateLoader.LoadCertificate(certificate.RawData));
			try
			{
				ssl.openPrim(url, 3, false);
				var output = new SSLOutputAgent(ssl);
				var input = new SSLInputAgent(ssl);
				Assert.Equal(1, output.newStream(url, StreamAgent.OUT, 0));
				// Sends 4 bytes from offset 1 of "xping", which is "ping". The following write
				// adds the low byte 0xFF, so the server receives 70 69 6E 67 FF.
				output.writeBuff(5, Encoding.ASCII.GetBytes("xping"), 1, 4);
				output.write(5, 0x1FF);
				byte[] buf = new byte[8];
				// Fills buf[2..5] from the connection, which is the "pong" the server wrote.
				input.writeBuff(9, buf, 2, 4);
				ssl.close();

				Assert.Equal(new byte[] { 0x70, 0x69, 0x6E, 0x67, 0xFF }, await server);
				Assert.Equal("pong", Encoding.ASCII.GetString(buf, 2, 4));
			}
			finally
			{
				// The trust list is static, so it is emptied for the tests that follow.
				com.sun.kvem.io.j2me.ssl.Protocol.trustedCertificates.Clear();
				listener.Stop();
			}
		}
	}
}
