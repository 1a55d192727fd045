/*
 * Checks inquiry and remote-device queries against an emulated air that holds this process as A1
 * and three other devices. The static constructor builds the air and attaches it once. The
 * instance constructor puts back the shared device settings that tests change, since xUnit makes a
 * new instance for each test. Inquiry queues the listener callbacks for the test to take, waiting
 * up to 5 s for each.
 */
using System.Collections.Concurrent;
using com.sun.kvem.bluetooth;
using com.sun.kvem.jsr082.bluetooth;
using javax.bluetooth;
using Xunit;

namespace Tests
{
	/// <summary>Device discovery and remote device queries. This process is
	/// device A of one emulated air; the other devices there are the air's own entries.</summary>
	[Collection("netmon")]
	public class BluetoothTests
	{
		internal static readonly EmulatedAir air = new EmulatedAir();

		internal static readonly EmulatedAir.Device local = air.add("0000000000A1", "Local");

		private static readonly EmulatedAir.Device peer = air.add("0000000000B1", "Peer");

		private static readonly EmulatedAir.Device hidden = air.add("0000000000C1", "Hidden");

		private static readonly EmulatedAir.Device limited = air.add("0000000000D1", "Limited");

		static BluetoothTests()
		{
			// The inquiry test measures this 800 ms as the least time an inquiry that finds nobody
			// can take.
			local.inquiryTimeout = 800;
			local.pin = "1234";
			com.sun.kvem.jsr082.impl.JSR082Controller.attach(air.attach(local));
		}

		private readonly DiscoveryAgentImpl agent = com.sun.kvem.jsr082.impl.bluetooth.BluetoothController.getInstance().getDiscoveryAgent();

		public BluetoothTests()
		{
			peer.discoverable = EmulatedAir.GIAC;
			// Major device class is bits 8 to 12 of the class of device: 0x5A020C masked with
			// 0x1F00 gives the 0x200 checked below.
			peer.deviceClass = 0x5A020C;
			peer.name = "Peer";
			limited.discoverable = EmulatedAir.LIAC;
			local.trusted.Clear();
		}

		private sealed class Inquiry : DiscoveryListener
		{
			internal readonly BlockingCollection<object> events = new BlockingCollection<object>();

			/// <summary>What the listener does when its inquiry ends, before that is seen.</summary>
			internal System.Action then = () => { };

			public void deviceDiscovered(RemoteDevice btDevice, DeviceClass cod) => events.Add((btDevice, cod));

			public void inquiryCompleted(int discType)
			{
				// then runs before the completion is queued, so an inquiry started from it is
				// already running when the test sees INQUIRY_COMPLETED.
				then();
				events.Add(discType);
			}

			internal object next()
			{
				Assert.True(events.TryTake(out object e, 5000), "no inquiry event within 5 s");
				return e;
			}
		}

		[Fact]
		public void AnInquiryReportsTheDiscoverableDevicesThenCompletes()
		{
			var limitedOnly = new Inquiry();
			var general = new Inquiry { then = () => agent.startInquiry(DiscoveryAgentImpl.LIAC, limitedOnly) };
			// A general inquiry reports the GIAC peer, then the LIAC limited device, and not the
			// hidden one; the limited inquiry started from its completion reports only the LIAC
			// device.
			Assert.True(agent.startInquiry(DiscoveryAgentImpl.GIAC, general));
			var (first, cod) = ((RemoteDevice, DeviceClass))general.next();
			// A lowercase address gives back the very instance that was discovered.
			Assert.Same(agent.getRemoteDevice("0000000000b1"), first);
			Assert.Equal(0x200, cod.getMajorDeviceClass());
			Assert.Equal("0000000000D1", (((RemoteDevice, DeviceClass))general.next()).Item1.getBluetoothAddress());
			Assert.Equal(DiscoveryListener.INQUIRY_COMPLETED, general.next());

			Assert.Equal("0000000000D1", (((RemoteDevice, DeviceClass))limitedOnly.next()).Item1.getBluetoothAddress());
			Assert.Equal(DiscoveryListener.INQUIRY_COMPLETED, limitedOnly.next());

			// With nothing discoverable, nobody completes only after the local timeout; its hook
			// starts cancelled, which is still running for the checks below.
			peer.discoverable = limited.discoverable = 0;
			var cancelled = new Inquiry();
			var nobody = new Inquiry { then = () => agent.startInquiry(DiscoveryAgentImpl.GIAC, cancelled) };
			long start = System.Environment.TickCount64;
			agent.startInquiry(DiscoveryAgentImpl.GIAC, nobody);
			Assert.Equal(DiscoveryListener.INQUIRY_COMPLETED, nobody.next());
			Assert.True(System.Environment.TickCount64 - start >= 800);

			// Only one inquiry runs at a time; cancel succeeds once, and only for the running
			// listener.
			Assert.Throws<BluetoothStateException>(() => agent.startInquiry(DiscoveryAgentImpl.GIAC, new Inquiry()));
			Assert.False(agent.cancelInquiry(new Inquiry()));
			Assert.True(agent.cancelInquiry(cancelled));
			Assert.Equal(DiscoveryListener.INQUIRY_TERMINATED, cancelled.next());
			Assert.False(agent.cancelInquiry(cancelled));
			Assert.Throws<java.lang.IllegalArgumentException>(() => agent.startInquiry(0x123, cancelled));
		}

		[Fact]
		public void ARemoteDeviceAnswersFromTheAirAndItsSecurityState()
		{
			RemoteDeviceImpl device = agent.getRemoteDevice("0000000000b1");
			Assert.Equal("0000000000B1", device.getBluetoothAddress());
			Assert.Equal("Peer", device.getFriendlyName(false));
			peer.name = "Renamed";
			// false returns the name cached by the first query; true asks the air again.
			Assert.Equal("Peer", device.getFriendlyName(false));
			Assert.Equal("Renamed", device.getFriendlyName(true));
			Assert.Throws<java.io.IOException>(() => agent.getRemoteDevice("0000000000E1").getFriendlyName(false));

			Assert.False(device.isTrustedDevice());
			local.trusted["0000000000B1"] = true;
			// Trust is read from the local device's table on each call, so a change after the
			// lookup shows up.
			Assert.True(device.isTrustedDevice());
			Assert.False(device.isAuthenticated());
			Assert.False(device.isEncrypted());
			Assert.Equal("no active connections to the device", Assert.Throws<java.io.IOException>(() => device.authenticate()).getMessage());

			Assert.Throws<java.lang.NullPointerException>(() => RemoteDeviceImpl.getRemoteDevice(null));
			var http = new com.sun.midp.io.j2me.http.Protocol();
			Assert.Equal("not bluetooth connection", Assert.Throws<java.lang.IllegalArgumentException>(() => RemoteDeviceImpl.getRemoteDevice(http)).getMessage());
			Assert.Throws<java.lang.IllegalArgumentException>(() => agent.getRemoteDevice("00B1"));
		}
	}
}
