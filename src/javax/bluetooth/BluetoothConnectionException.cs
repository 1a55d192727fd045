namespace javax.bluetooth
{
	/// <summary>A connection could not be made; the status says why (2: refused for security).</summary>
	public class BluetoothConnectionException : global::java.io.IOException
	{
		private readonly int status;

		public BluetoothConnectionException(int status, string message) : base(message)
		{
			this.status = status;
		}

		public virtual int getStatus()
		{
			return status;
		}
	}
}
