namespace com.sun.kvem.jsr082.bluetooth
{
	using javax.bluetooth;
	using BluetoothController = global::com.sun.kvem.jsr082.impl.bluetooth.BluetoothController;
	using BTDeviceDiscoverer = global::com.sun.kvem.jsr082.impl.bluetooth.BTDeviceDiscoverer;

	/// <summary>
	/// Finds remote devices and their services: an inquiry runs on the one device discoverer, whose
	/// state tells whether one runs; service selection runs an inquiry, then asks each device found
	/// for the service. Each remote address has one device object.
	/// </summary>
	public class DiscoveryAgentImpl : global::java.lang.Object
	{
		/// <summary>The general and the limited inquiry access codes.</summary>
		public const int GIAC = 0x9E8B33, LIAC = 0x9E8B00;

		private readonly global::java.util.Hashtable devices = new global::java.util.Hashtable();

		private readonly BTDeviceDiscoverer discoverer = new BTDeviceDiscoverer();

		private DiscoveryListener inquiryListener;

		internal DiscoveryAgentImpl()
		{
		}

		/// <summary>The device with the address, the same object for every call.</summary>
		public virtual RemoteDeviceImpl getRemoteDevice(string address)
		{
			lock (devices)
			{
				string key = address.ToUpperInvariant();
				var device = (RemoteDeviceImpl)devices.get(key);
				if (device == null)
				{
					device = new RemoteDeviceImpl(key);
					devices.put(key, device);
				}
				return device;
			}
		}

		/// <summary>Starts an inquiry for the devices that answer the access code; the listener is
		/// told of each, then of the end. BluetoothStateException while another inquiry runs.</summary>
		[global::IKVM.Attributes.Throws(new string[] { "javax.bluetooth.BluetoothStateException" })]
		public virtual bool startInquiry(int accessCode, DiscoveryListener listener)
		{
			if (accessCode < 0x9E8B00 || accessCode > 0x9E8B3F)
			{
				throw new global::java.lang.IllegalArgumentException("Access code is out of range: " + accessCode);
			}
			if (listener == null)
			{
				throw new global::java.lang.NullPointerException("null listener");
			}
			// The discoverer's lock, which it holds while it calls a listener: that listener may start
			// the next inquiry.
			lock (discoverer)
			{
				try
				{
					discoverer.initialize(BluetoothController.getInstance().getInquiryTimeout());
					discoverer.startDiscover(this, listener, accessCode);
				}
				catch (global::java.lang.RuntimeException)
				{
					throw new BluetoothStateException("another inquiry is running");
				}
				inquiryListener = listener;
			}
			return true;
		}

		/// <summary>Ends the listener's inquiry, which then completes as terminated; false when the
		/// listener has none running.</summary>
		public virtual bool cancelInquiry(DiscoveryListener listener)
		{
			lock (discoverer)
			{
				if (inquiryListener != listener)
				{
					return false;
				}
				try
				{
					discoverer.cancelDiscover();
					return true;
				}
				catch (global::java.lang.RuntimeException)
				{
					return false;
				}
			}
		}

		/// <summary>Called by the discoverer when its inquiry has ended, after its listener, which may
		/// have started the next one; the discoverer's state already tells.</summary>
		internal virtual void inquiryCompleted()
		{
		}

		/// <summary>
		/// The connection URL of the first service with the UUID on a device the inquiry finds, or
		/// null. Security: 0 none, 1 authenticate, 2 authenticate and encrypt.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "javax.bluetooth.BluetoothStateException" })]
		public virtual string selectService(UUID uuid, int security, bool master)
		{
			if (uuid == null)
			{
				throw new global::java.lang.NullPointerException("null uuid");
			}
			if (security < 0 || security > 2)
			{
				throw new global::java.lang.IllegalArgumentException("Invalid security: " + security);
			}
			var found = new Devices();
			startInquiry(GIAC, found);
			lock (found)
			{
				while (!found.done)
				{
					found.wait();
				}
			}
			foreach (RemoteDevice device in found.list)
			{
				ServiceRecord record = new ServiceSelector(null, new UUID[] { uuid }, device).getServiceRecord();
				if (record != null)
				{
					return record.getConnectionURL(security, master);
				}
			}
			return null;
		}

		/// <summary>Collects the devices of an inquiry.</summary>
		private sealed class Devices : global::java.lang.Object, DiscoveryListener
		{
			internal readonly global::System.Collections.Generic.List<RemoteDevice> list = new global::System.Collections.Generic.List<RemoteDevice>();

			internal bool done;

			public void deviceDiscovered(RemoteDevice btDevice, DeviceClass cod)
			{
				lock (this)
				{
					list.Add(btDevice);
				}
			}

			public void inquiryCompleted(int discType)
			{
				lock (this)
				{
					done = true;
					notify();
				}
			}
		}
	}
}
