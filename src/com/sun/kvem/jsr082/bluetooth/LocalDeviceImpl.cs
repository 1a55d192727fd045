namespace com.sun.kvem.jsr082.bluetooth
{
	/// <summary>The local device's side of the remote-device queries: its control centre.</summary>
	public sealed class LocalDeviceImpl : global::java.lang.Object
	{
		private static readonly BCC bcc = new BCC();

		private LocalDeviceImpl()
		{
		}

		public static BCC getBCC()
		{
			return bcc;
		}
	}
}
