namespace javax.bluetooth
{
	/// <summary>The Bluetooth device this program runs on.</summary>
	public class LocalDevice : global::java.lang.Object
	{
		private static LocalDevice device;

		private LocalDevice()
		{
		}

		/// <summary>The local device; BluetoothStateException when the Bluetooth system cannot be
		/// started.</summary>
		[global::IKVM.Attributes.Throws(new string[] { "javax.bluetooth.BluetoothStateException" })]
		public static LocalDevice getLocalDevice()
		{
			lock (typeof(LocalDevice))
			{
				global::com.sun.kvem.jsr082.impl.bluetooth.BluetoothController.getInstance();
				return device ??= new LocalDevice();
			}
		}

		public virtual string getBluetoothAddress()
		{
			return global::com.sun.kvem.jsr082.impl.bluetooth.BluetoothController.getInstance().getBluetoothAddress();
		}
	}
}
