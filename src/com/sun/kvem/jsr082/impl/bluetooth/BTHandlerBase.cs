namespace com.sun.kvem.jsr082.impl.bluetooth
{
	/// <summary>What Bluetooth connections and notifiers share: the device's controller, the access
	/// mode and whether they are closed.</summary>
	public abstract class BTHandlerBase : global::java.lang.Object
	{
		protected internal readonly BluetoothController control = BluetoothController.getInstance();

		/// <summary>1 read, 2 write, 3 both.</summary>
		protected internal int mode;

		protected internal bool isClosed;
	}
}
