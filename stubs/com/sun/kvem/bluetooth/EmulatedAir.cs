// Stand-in for the emulator's Bluetooth air: the host that every emulated device attaches to
// through JSR082Controller. It keeps the devices (address, name, class of device, discoverable
// mode, PIN, forced security, trusted devices, the user's answer to authorization, inquiry time),
// the directory of the ports where each device's services listen, and the host's security token,
// and answers the devices' text commands from them.
using global::System;
using global::System.Collections.Concurrent;
using global::System.Collections.Generic;

namespace com.sun.kvem.bluetooth
{
	public sealed class EmulatedAir
	{
		/// <summary>The general and the limited inquiry access codes.</summary>
		public const int GIAC = 0x9E8B33, LIAC = 0x9E8B00;

		public sealed class Device
		{
			public string address, name, pin = "";

			public int deviceClass;

			/// <summary>0 when the device cannot be discovered, else the access code it answers.</summary>
			public int discoverable;

			public bool forceNoEncrypt, forceEncrypt, forceAuthenticate, forceAuthorize;

			/// <summary>The user's answer when another device asks to be authorized.</summary>
			public bool authorizes;

			public int inquiryTimeout = 10000;

			public readonly ConcurrentDictionary<string, bool> trusted = new ConcurrentDictionary<string, bool>();

			internal readonly ConcurrentDictionary<string, int> ports = new ConcurrentDictionary<string, int>();
		}

		private readonly List<Device> devices = new List<Device>();

		private readonly string token = Convert.ToHexString(global::System.Security.Cryptography.RandomNumberGenerator.GetBytes(16));

		public Device add(string address, string name)
		{
			var device = new Device { address = address.ToUpperInvariant(), name = name };
			lock (devices)
			{
				devices.Add(device);
			}
			return device;
		}

		/// <summary>The line a device's JSR082Controller is attached to.</summary>
		public Func<int, string, string> attach(Device device)
		{
			return (type, text) => command(device, text.TrimEnd('\n').Split('\n'));
		}

		private Device find(string address)
		{
			lock (devices)
			{
				return devices.Find(d => d.address == address.ToUpperInvariant());
			}
		}

		private string command(Device self, string[] a)
		{
			switch (a[0])
			{
				case "discoverBTDevices":
					int code = int.Parse(a[1]);
					var found = new List<string>();
					lock (devices)
					{
						foreach (Device d in devices)
						{
							if (d != self && d.discoverable != 0 && (d.discoverable == code || code == GIAC && d.discoverable == LIAC))
							{
								found.Add(d.address + ":" + d.deviceClass);
							}
						}
					}
					return found.Count == 0 ? null : string.Join(",", found);
				case "localInfo":
					return string.Join("\n", self.address, self.pin, self.forceNoEncrypt ? 1 : 0, self.forceEncrypt ? 1 : 0, self.forceAuthenticate ? 1 : 0, self.forceAuthorize ? 1 : 0, self.inquiryTimeout);
				case "registerPort":
					self.ports[a[1]] = int.Parse(a[2]);
					return "ok";
				case "unregisterPort":
					self.ports.TryRemove(a[1], out _);
					return "ok";
				case "port":
					Device peer = find(a[1]);
					return peer != null && peer.ports.TryGetValue(a[2], out int port) ? port.ToString() : "-1";
				case "name":
					return find(a[1])?.name;
				case "trusted":
					return self.trusted.ContainsKey(a[1].ToUpperInvariant()) ? "1" : "0";
				case "authorize":
					return self.authorizes ? "1" : "0";
				case "token":
					return token;
				default:
					throw new ArgumentException("unknown command " + a[0]);
			}
		}
	}
}
