namespace com.sun.kvem.jsr082.bluetooth
{
	/// <summary>A connection to a remote Bluetooth device, with its security state.</summary>
	public interface BluetoothConnection
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		RemoteDeviceImpl getRemoteDevice();

		bool isServerSide();

		bool isAuthorized();

		void setAuthorized();

		bool isEncrypted();

		void setEncrypted(bool on);
	}
}
