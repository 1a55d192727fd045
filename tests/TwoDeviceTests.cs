/*
 * Tests Bluetooth service lookup and serial port connections between this process's device,
 * address 0000000000A1, and peer devices. Each peer runs in its own AssemblyLoadContext with
 * separate copies of the Library and Tests assemblies, so its static Bluetooth identity is its
 * own. A Device registers an entry in the shared emulated air, attaches its copy of Peer, and then
 * calls Peer's static methods by reflection. later runs a call on a task so that a peer's blocking
 * accept can run while this side connects. Dispose makes the created peers undiscoverable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading.Tasks;
using com.sun.kvem.bluetooth;
using com.sun.kvem.jsr082.bluetooth;
using javax.bluetooth;
using Xunit;

namespace Tests
{
	/// <summary>
	/// What another emulated device does. Its identity is static, as the device's code has it, so
	/// each such device runs this in a load context of its own, with its own copy of the library.
	/// </summary>
	public static class Peer
	{
		/// <summary>
		/// Set by open and used by acceptEcho, so open must come first. Each load context has its
		/// own copy of this field.
		/// </summary>
		private static javax.microedition.io.StreamConnectionNotifier notifier;

		public static void attach(Func<int, string, string> host)
		{
			com.sun.kvem.jsr082.impl.JSR082Controller.attach(host);
		}

		public static void open(string url)
		{
			notifier = (javax.microedition.io.StreamConnectionNotifier)new com.sun.kvem.io.j2me.btspp.Protocol().openPrim(url, 3, false);
		}

		/// <summary>Accepts a client and echoes one text; then reads to the end and closes. Tells who
		/// connected, with the security seen before and after, or the error.</summary>
		public static string acceptEcho()
		{
			try
			{
				// Blocks until a client connects, then records the client's address and security
				// before the echo.
				var conn = notifier.acceptAndOpen();
				RemoteDevice remote = RemoteDeviceImpl.getRemoteDevice(conn);
				string seen = remote.getBluetoothAddress() + " auth=" + remote.isAuthenticated() + " enc=" + remote.isEncrypted();
				var input = conn.openInputStream();
				var output = conn.openDataOutputStream();
				output.writeUTF(new java.io.DataInputStream(input).readUTF());
				// After the echo, one more read returns -1 once the client has closed.
				seen += " end=" + input.read();
				conn.close();
				input.close();
				output.close();
				// Encryption is read again after closing, to show the closed link is no longer
				// encrypted.
				return seen + " enc=" + remote.isEncrypted();
			}
			catch (java.io.IOException e)
			{
				// For example, "BluetoothConnectionException 2 not authenticated". The status is
				// included only for BluetoothConnectionException.
				return e.GetType().Name + (e is BluetoothConnectionException b ? " " + b.getStatus() : "") + " " + e.getMessage();
			}
		}

		/// <summary>Connects to the URL and closes again; "ok" or the error.</summary>
		public static string connect(string url)
		{
			try
			{
				((javax.microedition.io.Connection)new com.sun.kvem.io.j2me.btspp.Protocol().openPrim(url, 3, false)).close();
				return "ok";
			}
			catch (java.io.IOException e)
			{
				return e.getMessage();
			}
		}
	}

	/// <summary>Service selection, serial port connections and their security between this
	/// process's device A and other emulated devices.</summary>
	[Collection("netmon")]
	public class TwoDeviceTests : IDisposable
	{
		/// <summary>
		/// 32 hex digits, a full 128-bit UUID, given to UUID with false.
		/// </summary>
		private const string SERVICE = "1020304050607080900A0B0C0D0E0F10";

		/// <summary>How long a device's side may take.</summary>
		private static readonly TimeSpan cap = TimeSpan.FromSeconds(10);

		/// <summary>A device with its own copy of the library and of the tests, attached to the air.</summary>
		private sealed class Device : AssemblyLoadContext
		{
			/// <summary>
			/// One loaded copy per assembly name. The lock guards it because loads can happen on
			/// more than one thread.
			/// </summary>
			private readonly Dictionary<string, Assembly> copies = new Dictionary<string, Assembly>();

			private readonly Type peer;

			internal readonly EmulatedAir.Device entry;

			internal Device(string address, string pin) : base(address)
			{
				// The entry must be in the air, with its PIN, before air.attach hands the peer its
				// host callback.
				entry = BluetoothTests.air.add(address, "Device " + address);
				entry.pin = pin;
				// Loading Tests through this context makes Peer, and through it Library, resolve
				// to this device's copies.
				peer = Load(new AssemblyName("Tests")).GetType("Tests.Peer");
				call("attach", BluetoothTests.air.attach(entry));
			}

			protected override Assembly Load(AssemblyName name)
			{
				// Returning null leaves every other assembly to the default context, so those are
				// shared with the test process.
				if (name.Name != "Library" && name.Name != "Tests")
				{
					return null;
				}
				lock (copies)
				{
					if (!copies.TryGetValue(name.Name, out Assembly copy))
					{
						copies[name.Name] = copy = LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
					}
					return copy;
				}
			}

			internal string call(string method, params object[] args)
			{
				// The methods are static, so the target is null. For the void methods attach and
				// open, the cast yields null.
				return (string)peer.GetMethod(method).Invoke(null, args);
			}

			internal Task<string> later(string method, params object[] args)
			{
				return Task.Run(() => call(method, args));
			}
		}

		private readonly List<Device> devices = new List<Device>();

		private readonly DiscoveryAgentImpl agent;

		public TwoDeviceTests()
		{
			// Clears trust granted in earlier tests, so each test starts with no trusted devices.
			BluetoothTests.local.trusted.Clear();
			agent = com.sun.kvem.jsr082.impl.bluetooth.BluetoothController.getInstance().getDiscoveryAgent();
		}

		public void Dispose()
		{
			// The peers' entries stay in the shared air. Setting discoverable to 0 stops later
			// discovery from finding them.
			devices.ForEach(d => d.entry.discoverable = 0);
		}

		private Device device(string address, string pin, string serverUrl)
		{
			var d = new Device(address, pin);
			devices.Add(d);
			// Opens the peer's server notifier before the device is returned, so acceptEcho can be
			// called next.
			d.call("open", serverUrl);
			return d;
		}

		private static com.sun.midp.io.j2me.btspp.BTSPPConnection connect(string url)
		{
			return (com.sun.midp.io.j2me.btspp.BTSPPConnection)new com.sun.kvem.io.j2me.btspp.Protocol().openPrim(url, 3, false);
		}

		/// <summary>Writes a text through the connection, reads it back, then closes it.</summary>
		private static string echo(com.sun.midp.io.j2me.btspp.BTSPPConnection conn, string text)
		{
			var input = conn.openInputStream();
			var output = conn.openDataOutputStream();
			// writeUTF puts a two-byte length before the text, and readUTF on the other side
			// relies on it.
			output.writeUTF(text);
			string back = new java.io.DataInputStream(input).readUTF();
			conn.close();
			input.close();
			output.close();
			return back;
		}

		[Fact]
		public void SelectServiceFindsThePeersServiceByItsUuid()
		{
			var b = device("0000000000B2", "1234", "//localhost:" + SERVICE + ";name=Echo");
			// GIAC makes B2 discoverable, which is what selectService needs to find the service.
			// The other tests connect by address instead.
			b.entry.discoverable = EmulatedAir.GIAC;

			// The peer's service sits on channel 1. The requirement and the master flag are turned
			// into the URL's authenticate, encrypt and master parameters.
			Assert.Equal("btspp://0000000000B2:1;authenticate=true;encrypt=true;master=false", agent.selectService(new UUID(SERVICE, false), ServiceRecord.AUTHENTICATE_ENCRYPT, false));
			Assert.Equal("btspp://0000000000B2:1;authenticate=true;encrypt=false;master=true", agent.selectService(new UUID(SERVICE, false), ServiceRecord.AUTHENTICATE_NOENCRYPT, true));
			// An unknown UUID gives null. The requirement value 3 is refused.
			Assert.Null(agent.selectService(new UUID(0x1234), 0, false));
			Assert.Throws<java.lang.IllegalArgumentException>(() => agent.selectService(new UUID(SERVICE, false), 3, false));
		}

		[Fact]
		public async Task SerialPortConnectionsCarryBytesBothWaysAndAreMonitored()
		{
			var b = device("0000000000B3", "1234", "//localhost:" + SERVICE);
			var monitor = new com.sun.kvem.netmon.NetworkMonitor();
			monitor.attach();
			try
			{
				Task<string> served = b.later("acceptEcho");
				var conn = connect("//0000000000B3:1");
				Assert.Equal("0000000000B3", RemoteDeviceImpl.getRemoteDevice(conn).getBluetoothAddress());
				var input = conn.openInputStream();
				// A connection hands out only one input stream.
				Assert.Equal("no more input streams", Assert.Throws<java.io.IOException>(() => conn.openInputStream()).getMessage());
				var output = conn.openDataOutputStream();
				output.writeUTF("hello");
				Assert.Equal("hello", new java.io.DataInputStream(input).readUTF());
				conn.close();
				input.close();
				output.close();

				// The plain connection carries no security. The peer sees end of stream once this
				// side closes.
				Assert.Equal("0000000000A1 auth=False enc=False end=-1 enc=False", await served.WaitAsync(cap));
				Assert.Equal(2, monitor.streams.Count);
				// Both records carry the channel-1 URL, one close, and the bytes writeUTF made for
				// "hello": a length of 0x0005 and then the text.
				Assert.All(monitor.streams, s => Assert.Equal(("btspp://0000000000B3:1", 1, "\0\u0005hello"), (s.url, s.closes, System.Text.Encoding.ASCII.GetString(s.bytes.ToArray()))));
				Assert.Equal(new[] { com.sun.kvem.netmon.StreamAgent.OUT, com.sun.kvem.netmon.StreamAgent.IN }, monitor.streams.ConvertAll(s => s.direction));
			}
			finally
			{
				monitor.detach();
			}
			// Channel 2 has no service, so the connection fails.
			Assert.Equal("no such port: -1", Assert.Throws<java.io.IOException>(() => connect("//0000000000B3:2")).getMessage());
		}

		[Fact]
		public async Task AuthenticationAndEncryptionNeedEqualPins()
		{
			var b = device("0000000000B4", "1234", "//localhost:" + SERVICE);
			Task<string> served = b.later("acceptEcho");
			// B4's PIN is "1234", and the authenticated, encrypted connection succeeds. B5 below,
			// with "0000", is refused.
			var conn = connect("//0000000000B4:1;authenticate=true;encrypt=true");
			RemoteDevice remote = RemoteDeviceImpl.getRemoteDevice(conn);
			Assert.True(remote.isAuthenticated() && remote.isEncrypted());
			Assert.Equal("hello", echo(conn, "hello"));
			Assert.Equal("0000000000A1 auth=True enc=True end=-1 enc=False", await served.WaitAsync(cap));
			// Closing the connection also ends encryption on this side.
			Assert.False(remote.isEncrypted());

			served = b.later("acceptEcho");
			conn = connect("//0000000000B4:1;authenticate=true");
			// Encryption can be switched on and off again on an authenticated connection.
			Assert.True(remote.encrypt(conn, true) && remote.isEncrypted());
			Assert.True(remote.encrypt(conn, false));
			Assert.False(remote.isEncrypted());
			// encrypt refuses a connection that belongs to a different remote device.
			Assert.Equal("connection to other device", Assert.Throws<java.lang.IllegalArgumentException>(() => agent.getRemoteDevice("0000000000B1").encrypt(conn, true)).getMessage());
			echo(conn, "bye");
			await served.WaitAsync(cap);
			// Both ends of each security command's connection are closed once it is answered.
			int port = com.sun.kvem.jsr082.impl.bluetooth.BluetoothController.getInstance().getSecurityListenerPort("0000000000B4");
			// Waits up to 200 ms for the security listener's port to have no connection left that
			// is established or in close-wait.
			Assert.True(System.Threading.SpinWait.SpinUntil(() => !Array.Exists(IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections(),
				c => (c.LocalEndPoint.Port == port || c.RemoteEndPoint.Port == port) && c.State is TcpState.Established or TcpState.CloseWait), 200), "security connections left open");

			var other = device("0000000000B5", "0000", "//localhost:" + SERVICE);
			served = other.later("acceptEcho");
			// The PINs differ. Both sides see status 2 with the message "not authenticated".
			var refused = Assert.Throws<BluetoothConnectionException>(() => connect("//0000000000B5:1;authenticate=true"));
			Assert.Equal((2, "not authenticated"), (refused.getStatus(), refused.getMessage()));
			Assert.Equal("BluetoothConnectionException 2 not authenticated", await served.WaitAsync(cap));
		}

		[Fact]
		public async Task AuthorizationIsTheUsersAnswerUnlessTheDeviceIsTrusted()
		{
			var b = device("0000000000B6", "1234", "//localhost:" + SERVICE + ";authorize=true");
			Task<string> served = b.later("acceptEcho");
			// The server asks for authorization and A1 is not trusted, so both ends report "not
			// authorized".
			Assert.Equal("not authorized", Assert.Throws<BluetoothConnectionException>(() => connect("//0000000000B6:1")).getMessage());
			Assert.Equal("BluetoothConnectionException 2 not authorized", await served.WaitAsync(cap));

			// Once A1 is in B's trusted map, the connection is accepted. The peer also reports it
			// as authenticated.
			b.entry.trusted["0000000000A1"] = true;
			served = b.later("acceptEcho");
			Assert.Equal("hi", echo(connect("//0000000000B6:1"), "hi"));
			Assert.StartsWith("0000000000A1 auth=True", await served.WaitAsync(cap));
		}

		[Fact]
		public async Task AMasterSwitchIsRefusedToTheSecondDeviceThatAsks()
		{
			var b = device("0000000000B7", "1234", "//localhost:" + SERVICE);
			// Channels 1 and 2, then 1 is given back and taken again by the notifier the peer uses.
			var first = (javax.microedition.io.Connection)new com.sun.midp.io.j2me.btspp.Protocol().openPrim("//localhost:" + SERVICE, 3, false);
			var second = (javax.microedition.io.Connection)new com.sun.midp.io.j2me.btspp.Protocol().openPrim("//localhost:" + SERVICE, 3, false);
			first.close();
			var notifier = (com.sun.midp.io.j2me.btspp.BTSPPNotifier)new com.sun.midp.io.j2me.btspp.Protocol().openPrim("//localhost:" + SERVICE, 3, false);
			// An array so that the lambda can pass the accepted connection back.
			var ours = new com.sun.midp.io.j2me.btspp.BTSPPConnection[1];
			var accepted = Task.Run(() => ours[0] = (com.sun.midp.io.j2me.btspp.BTSPPConnection)notifier.acceptAndOpen());
			// B opens its connection to A asking to be master, and that first request succeeds.
			Assert.Equal("ok", b.call("connect", "//0000000000A1:1;master=true"));
			await accepted.WaitAsync(cap);
			ours[0].close();
			notifier.close();
			second.close();

			Task<string> served = b.later("acceptEcho");
			// A's request for the master role is now the second one, and it is refused at both
			// ends with status 2.
			Assert.Equal("unable to switch master", Assert.Throws<BluetoothConnectionException>(() => connect("//0000000000B7:1;master=true")).getMessage());
			Assert.Equal("BluetoothConnectionException 2 unable to switch master", await served.WaitAsync(cap));
		}
	}
}
