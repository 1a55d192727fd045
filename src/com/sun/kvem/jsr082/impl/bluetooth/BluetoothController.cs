namespace com.sun.kvem.jsr082.impl.bluetooth
{
	/// <summary>
	/// The local Bluetooth device as the emulator hosts it: its address, PIN, forced security
	/// settings and inquiry time, its entries in the host's port directory, and what the host
	/// knows of the other devices. Made at first use, when it also starts the device's security
	/// listener and SDP server.
	/// </summary>
	public sealed class BluetoothController : global::java.lang.Object
	{
		private static BluetoothController instance;

		/// <summary>The security the emulator forces on every connection of this device.</summary>
		public readonly bool forceNoEncrypt, forceEncrypt, forceAuthenticate, forceAuthorize;

		private readonly string address;

		private readonly byte[] pin;

		private readonly int inquiryTimeout;

		private readonly global::com.sun.kvem.jsr082.bluetooth.DiscoveryAgentImpl agent = new global::com.sun.kvem.jsr082.bluetooth.DiscoveryAgentImpl();

		/// <summary>Which of the server channels 1 to 30 are given out.</summary>
		private readonly bool[] channels = new bool[31];

		private BluetoothController()
		{
			string[] info = command("localInfo").Split('\n');
			address = info[0];
			pin = global::System.Text.Encoding.UTF8.GetBytes(info[1]);
			forceNoEncrypt = info[2] == "1";
			forceEncrypt = info[3] == "1";
			forceAuthenticate = info[4] == "1";
			forceAuthorize = info[5] == "1";
			inquiryTimeout = int.Parse(info[6]);
		}

		/// <summary>The controller; BluetoothStateException when the device cannot be started.</summary>
		public static BluetoothController getInstance()
		{
			lock (typeof(BluetoothController))
			{
				if (instance == null)
				{
					try
					{
						instance = new BluetoothController();
						SecurityListener.start(instance);
						SDPServer.start(instance);
					}
					catch (global::java.io.IOException e)
					{
						instance = null;
						throw new global::javax.bluetooth.BluetoothStateException(e.getMessage());
					}
				}
				return instance;
			}
		}

		private static string command(string text)
		{
			return global::com.sun.kvem.jsr082.impl.JSR082Controller.processCommand(2, text + "\n");
		}

		public global::com.sun.kvem.jsr082.bluetooth.DiscoveryAgentImpl getDiscoveryAgent()
		{
			return agent;
		}

		public string getBluetoothAddress()
		{
			return address;
		}

		/// <summary>The PIN of this device; empty when none is set.</summary>
		public byte[] getDevicePinCode()
		{
			return pin;
		}

		/// <summary>Milliseconds an inquiry lasts.</summary>
		internal int getInquiryTimeout()
		{
			return inquiryTimeout;
		}

		/// <summary>Enters a port of this device in the host's directory: "security", "sdp" or
		/// "spp:channel".</summary>
		internal void registerPort(string service, int port)
		{
			command("registerPort\n" + service + "\n" + port);
		}

		internal void unregisterPort(string service)
		{
			command("unregisterPort\n" + service);
		}

		/// <summary>The port of a service of a device, or -1.</summary>
		internal int getPort(string address, string service)
		{
			return int.Parse(command("port\n" + address + "\n" + service));
		}

		public void registerSecurityListener(int port)
		{
			registerPort("security", port);
		}

		public int getSecurityListenerPort(string address)
		{
			return getPort(address, "security");
		}

		public int getBTSPPNotifierPort(string address, int channel)
		{
			return getPort(address, "spp:" + channel);
		}

		/// <summary>The lowest server channel of this device, 1 to 30, that is not given out.</summary>
		internal int allocateChannel()
		{
			lock (channels)
			{
				int channel = global::System.Array.IndexOf(channels, false, 1);
				if (channel < 0)
				{
					throw new global::javax.bluetooth.BluetoothStateException("no free channel");
				}
				channels[channel] = true;
				return channel;
			}
		}

		/// <summary>Gives a server channel back.</summary>
		internal void freeChannel(int channel)
		{
			lock (channels)
			{
				channels[channel] = false;
			}
		}

		/// <summary>The name of a device; IOException when it cannot be reached.</summary>
		internal string getFriendlyName(string address)
		{
			return command("name\n" + address) ?? throw new global::java.io.IOException("device not reachable: " + address);
		}

		/// <summary>Whether this device's user trusts the device.</summary>
		internal bool isTrusted(string address)
		{
			return command("trusted\n" + address) == "1";
		}

		/// <summary>The answer of this device's user to a connection from the device.</summary>
		internal bool authorize(string address)
		{
			return command("authorize\n" + address) == "1";
		}
	}
}
