namespace javax.bluetooth
{
	/// <summary>The device cannot do what is asked in its present state.</summary>
	public class BluetoothStateException : global::java.io.IOException
	{
		public BluetoothStateException(string message) : base(message)
		{
		}
	}
}
