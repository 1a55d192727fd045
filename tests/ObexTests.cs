/*
 * Runs OBEX client and server sessions against each other over the emulated IrDA protocol. open
 * creates a server notifier under an ias name and starts its blocking acceptAndOpen on a
 * background task. It then opens a client session that discovers the same ias name. Store answers
 * requests with OBEX response codes, keeps put bodies by their NAME header and logs calls in
 * order. Credentials answers with user "u" and one fixed password. The last test uses the
 * emulator's protocol, which reports to the process-wide network monitor, hence the shared
 * collection.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using com.sun.kvem.jsr082.obex;
using javax.obex;
using Xunit;

namespace Tests
{
	/// <summary>OBEX sessions, between two ends on the emulated IrDA medium. With
	/// the network monitor's tests, as the emulator's protocol reports to its agent.</summary>
	[Collection("netmon")]
	public class ObexTests
	{
		/// <summary>Keeps what is put, gives it back on a get, and can challenge the first connect.</summary>
		private sealed class Store : ServerRequestHandler
		{
			/// <summary>
			/// Keyed by the NAME header. A second put under the same name replaces the body.
			/// </summary>
			internal readonly Dictionary<string, byte[]> objects = new Dictionary<string, byte[]>();

			/// <summary>
			/// Only put, delete, setPath and authentication failures are logged. The tests compare
			/// this list exactly.
			/// </summary>
			internal readonly List<string> calls = new List<string>();

			/// <summary>
			/// One-shot: the first connect clears it, so the client's answer to the challenge
			/// reaches the success branch.
			/// </summary>
			internal bool challenge;

			public override int onConnect(HeaderSet request, HeaderSet reply)
			{
				if (challenge)
				{
					challenge = false;
					reply.createAuthenticationChallenge("store", true, true);
					// 0xC1 is OBEX's Unauthorized answer. The challenge header in the reply asks
					// the client to authenticate and connect again.
					return 0xC1;
				}
				return 0xA0;
			}

			public override int onPut(Operation op)
			{
				var body = new java.io.ByteArrayOutputStream();
				var input = op.openInputStream();
				// Reads the body byte by byte to -1, and stores it only after the whole body has
				// arrived.
				for (int b; (b = input.read()) >= 0;)
				{
					body.write(b);
				}
				objects[(string)op.getReceivedHeaders().getHeader(HeaderSet.NAME)] = body.toByteArray();
				calls.Add("put");
				return 0xA0;
			}

			public override int onGet(Operation op)
			{
				// An unknown name gets Not Found (0xC4) without any headers or body.
				if (!objects.TryGetValue((string)op.getReceivedHeaders().getHeader(HeaderSet.NAME), out byte[] data))
				{
					return 0xC4;
				}
				var reply = createHeaderSet();
				// LENGTH is sent before the body. That is what makes the client's getLength report
				// the object's size.
				reply.setHeader(HeaderSet.LENGTH, (long)data.Length);
				op.sendHeaders(reply);
				op.openOutputStream().write(data);
				return 0xA0;
			}

			public override int onDelete(HeaderSet request, HeaderSet reply)
			{
				calls.Add("delete");
				// Answers 0xC4 when there was nothing under that name, so a repeated delete of the
				// same name does not succeed.
				return objects.Remove((string)request.getHeader(HeaderSet.NAME)) ? 0xA0 : 0xC4;
			}

			public override int onSetPath(HeaderSet request, HeaderSet reply, bool backup, bool create)
			{
				// C# formats bools as "True"/"False", which is the form the test expects.
				calls.Add("setPath " + request.getHeader(HeaderSet.NAME) + " " + backup + " " + create);
				return 0xA0;
			}

			public override void onAuthenticationFailure(byte[] userName)
			{
				// The user name is decoded as ASCII. With Credentials it is "u".
				calls.Add("failure " + Encoding.ASCII.GetString(userName));
			}
		}

		/// <summary>
		/// One password serves both roles: it answers a challenge and it is returned for checking
		/// the other side's response.
		/// </summary>
		private sealed class Credentials : Authenticator
		{
			private readonly string password;

			internal Credentials(string password)
			{
				this.password = password;
			}

			public PasswordAuthentication onAuthenticationChallenge(string description, bool isUserIdRequired, bool isFullAccess)
			{
				// Ignores the description and flags, and always answers with user "u".
				return new PasswordAuthentication(Encoding.ASCII.GetBytes("u"), Encoding.ASCII.GetBytes(password));
			}

			public byte[] onAuthenticationResponse(byte[] userName)
			{
				// Returns the same password whatever user name is given.
				return Encoding.ASCII.GetBytes(password);
			}
		}

		/// <summary>A client session with a server that serves the handler, both opened through the
		/// IrDA OBEX protocol under a name of their own.</summary>
		private static ClientSessionImpl open(string ias, ServerRequestHandler handler, Authenticator serverAuth)
		{
			// The notifier is opened before the client, so the client's discover URL finds it.
			// Each test uses its own ias name so that sessions do not meet.
			var notifier = (SessionNotifierImpl)new com.sun.midp.io.j2me.irdaobex.Protocol().openPrim("//localhost;ias=" + ias, 3, false);
			// acceptAndOpen blocks until the client connects. It runs on a task that is never
			// awaited.
			Task.Run(() => notifier.acceptAndOpen(handler, serverAuth));
			return (ClientSessionImpl)new com.sun.midp.io.j2me.irdaobex.Protocol().openPrim("//discover.1;ias=" + ias, 3, false);
		}

		private static HeaderSet named(ClientSession session, string name)
		{
			HeaderSet headers = session.createHeaderSet();
			headers.setHeader(HeaderSet.NAME, name);
			return headers;
		}

		[Fact]
		public void AClientSessionPutsGetsSetsThePathDeletesAndDisconnects()
		{
			var store = new Store();
			var session = open("store", store, null);
			Assert.Equal(0xA0, session.connect(null).getResponseCode());
			// The server hands out a connection ID of 1 or more once the connect succeeds.
			Assert.True(session.getConnectionID() >= 1);

			byte[] data = new byte[10000];
			// Seed 1 makes the 10000 bytes the same on every run.
			new System.Random(1).NextBytes(data);
			Operation put = session.put(named(session, "a"));
			// While a put is open, the session refuses a second operation.
			Assert.Equal("already in operation", Assert.Throws<java.io.IOException>(() => session.put(named(session, "b"))).getMessage());
			var output = put.openOutputStream();
			output.write(data);
			output.close();
			// Reading the response code after closing the output waits for the server's final
			// answer.
			Assert.Equal(0xA0, put.getResponseCode());
			put.close();
			Assert.Equal(data, store.objects["a"]);

			Operation get = session.get(named(session, "a"));
			// readInt reads the first four bytes big-endian. For example, bytes 01 02 03 04 give
			// 0x01020304, which is what the shifts compute.
			Assert.Equal(data[0] << 24 | data[1] << 16 | data[2] << 8 | data[3], get.openDataInputStream().readInt());
			get.abort();
			// A second abort of an operation already aborted throws.
			Assert.Throws<java.io.IOException>(() => get.abort());
			byte[] back = new byte[data.Length];
			Operation again = session.get(named(session, "a"));
			var stream = again.openInputStream();
			int n = 0;
			// Keeps reading at offset n until read returns 0 or -1, since one call may return
			// fewer bytes than asked for.
			for (int r; (r = stream.read(back, n, back.Length - n)) > 0;)
			{
				n += r;
			}
			Assert.Equal(data, back);
			Assert.Equal(data.Length, again.getLength());
			Assert.Equal(0xA0, again.getResponseCode());
			again.close();

			Assert.Equal(0xA0, session.setPath(named(session, "docs"), false, true).getResponseCode());
			Assert.Equal(0xA0, session.delete(named(session, "a")).getResponseCode());
			Assert.Equal(new[] { "put", "setPath docs False True", "delete" }, store.calls);
			// The reply HeaderSet returned by the inner delete, passed back as request headers, is
			// refused with IllegalArgumentException.
			Assert.Throws<java.lang.IllegalArgumentException>(() => session.delete(session.delete(named(session, "a"))));

			Assert.Equal(0xA0, session.disconnect(null).getResponseCode());
			// After disconnect, operations fail with "not connected". After close, even connect
			// fails with "session closed".
			Assert.Equal("not connected", Assert.Throws<java.io.IOException>(() => session.put(null)).getMessage());
			session.close();
			Assert.Equal("session closed", Assert.Throws<java.io.IOException>(() => session.connect(null)).getMessage());
		}

		[Fact]
		public void AuthenticationIsAcceptedWithTheRightPasswordAndRefusedWithAWrongOne()
		{
			// Both sides hold "pw", so the server's challenge is answered correctly and the
			// connect ends with 0xA0.
			var store = new Store { challenge = true };
			var session = open("store-auth", store, new Credentials("pw"));
			session.setAuthenticator(new Credentials("pw"));
			Assert.Equal(0xA0, session.connect(null).getResponseCode());

			var strict = new Store { challenge = true };
			// The server holds "x" while the client answers with "pw". The connect ends in 0xC1
			// and the handler's failure callback receives user "u".
			var refused = open("store-refused", strict, new Credentials("x"));
			refused.setAuthenticator(new Credentials("pw"));
			Assert.Equal(0xC1, refused.connect(null).getResponseCode());
			Assert.Equal(new[] { "failure u" }, strict.calls);
			Assert.Equal("not connected", Assert.Throws<java.io.IOException>(() => refused.put(null)).getMessage());

			var doubted = open("store-doubted", new Store(), new Credentials("x"));
			doubted.setAuthenticator(new Credentials("pw"));
			HeaderSet challenge = doubted.createHeaderSet();
			challenge.createAuthenticationChallenge("client", false, true);
			// Here the client challenges the server. The server answers from "x", the client
			// expects "pw", and so connect throws instead of returning a code.
			Assert.Equal("server is not authenticated", Assert.Throws<java.io.IOException>(() => doubted.connect(challenge)).getMessage());
		}

		[Fact]
		public void ANotifierServesTheDefaultHandlerUntilItIsClosed()
		{
			var notifier = (SessionNotifierImpl)new com.sun.midp.io.j2me.irdaobex.Protocol().openPrim("//localhost;ias=default", 3, false);
			// A null handler is refused with NullPointerException before anything is accepted.
			Assert.Throws<java.lang.NullPointerException>(() => notifier.acceptAndOpen(null));
			Task.Run(() => notifier.acceptAndOpen(new com.sun.kvem.jsr082.impl.FakeServerRequestHandler()));
			var session = (ClientSessionImpl)new com.sun.midp.io.j2me.irdaobex.Protocol().openPrim("//discover;ias=default", 3, false);

			// Against FakeServerRequestHandler, connect and disconnect succeed while put, get,
			// setPath and delete all answer 0xD1, as the asserts below show.
			Assert.Equal(0xA0, session.connect(null).getResponseCode());
			Operation put = session.put(named(session, "x"));
			put.openOutputStream().write(new byte[] { 1 });
			Assert.Equal(0xD1, put.getResponseCode());
			Assert.Equal(0xD1, session.get(named(session, "x")).getResponseCode());
			Assert.Equal(0xD1, session.setPath(null, true, false).getResponseCode());
			Assert.Equal(0xD1, session.delete(named(session, "x")).getResponseCode());
			Assert.Equal(0xA0, session.disconnect(null).getResponseCode());

			notifier.close();
			// A closed notifier refuses acceptAndOpen, and a client can no longer discover its ias
			// name.
			Assert.Equal("session closed", Assert.Throws<java.io.IOException>(() => notifier.acceptAndOpen(new com.sun.kvem.jsr082.impl.FakeServerRequestHandler())).getMessage());
			Assert.Throws<java.io.IOException>(() => new com.sun.midp.io.j2me.irdaobex.Protocol().openPrim("//discover;ias=default", 3, false));
		}

		[Fact]
		public void TheEmulatorsIrdaObexProtocolGivesAMonitoredSession()
		{
			var monitor = new com.sun.kvem.netmon.NetworkMonitor();
			monitor.attach();
			try
			{
				// The kvem protocol, unlike the midp one the other tests use, reports the
				// session's bytes to the attached monitor.
				var notifier = (SessionNotifierImpl)new com.sun.kvem.io.j2me.irdaobex.Protocol().openPrim("//localhost;ias=monitored", 3, false);
				Task.Run(() => notifier.acceptAndOpen(new Store()));
				var session = (ClientSessionImpl)new com.sun.kvem.io.j2me.irdaobex.Protocol().openPrim("//discover;ias=monitored", 3, false);
				Assert.Equal(0xA0, session.connect(null).getResponseCode());
				session.close();
				notifier.close();

				byte[] connect = { 0x80, 0x00, 0x07, 0x10, 0x00, 0x10, 0x00 };
				// Recorded URLs carry the "irdaobex:" scheme. Each side is recorded under its own
				// URL, client OUT and server IN.
				var sent = monitor.streams.Find(s => s.url == "irdaobex://discover;ias=monitored" && s.direction == com.sun.kvem.netmon.StreamAgent.OUT);
				var received = monitor.streams.Find(s => s.url == "irdaobex://localhost;ias=monitored" && s.direction == com.sun.kvem.netmon.StreamAgent.IN);
				Assert.Equal(connect, sent.bytes.ToArray());
				// The same seven connect bytes must appear as sent by the client and as received
				// by the server.
				Assert.Equal(connect, received.bytes.ToArray());
				// session.close counts one close on the client's OUT record.
				Assert.Equal(1, sent.closes);
			}
			finally
			{
				monitor.detach();
			}
		}
	}
}
