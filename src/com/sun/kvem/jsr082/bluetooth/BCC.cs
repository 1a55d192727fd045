namespace com.sun.kvem.jsr082.bluetooth
{
	using SecurityState = global::com.sun.kvem.jsr082.impl.bluetooth.SecurityState;
	using BluetoothController = global::com.sun.kvem.jsr082.impl.bluetooth.BluetoothController;

	/// <summary>
	/// The Bluetooth control centre: answers the security questions about a remote device, from
	/// the security state shared with that device or from the user's settings on the host.
	/// </summary>
	public class BCC : global::java.lang.Object
	{
		internal BCC()
		{
		}

		public virtual bool authenticate(RemoteDeviceImpl device)
		{
			return SecurityState.getSecurityState(device).authenticate();
		}

		public virtual bool encrypt(RemoteDeviceImpl device, BluetoothConnection conn, bool on)
		{
			return SecurityState.getSecurityState(device).encrypt(conn, on);
		}

		public virtual bool isAuthenticated(RemoteDeviceImpl device)
		{
			return SecurityState.getSecurityState(device).isAuthenticated();
		}

		public virtual bool isEncrypted(RemoteDeviceImpl device)
		{
			return SecurityState.getSecurityState(device).isEncrypted();
		}

		/// <summary>Asks the user whether the device may use the connection.</summary>
		public virtual bool authorize(RemoteDeviceImpl device, BluetoothConnection conn)
		{
			return BluetoothController.getInstance().authorize(device.getBluetoothAddress());
		}

		public virtual bool isTrustedDevice(RemoteDeviceImpl device)
		{
			return BluetoothController.getInstance().isTrusted(device.getBluetoothAddress());
		}

		public virtual string getFriendlyName(RemoteDeviceImpl device)
		{
			return BluetoothController.getInstance().getFriendlyName(device.getBluetoothAddress());
		}
	}
}
