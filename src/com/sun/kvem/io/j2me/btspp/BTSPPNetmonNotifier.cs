namespace com.sun.kvem.io.j2me.btspp
{
	/// <summary>A serial port service whose connections the network monitor sees.</summary>
	public class BTSPPNetmonNotifier : global::com.sun.midp.io.j2me.btspp.BTSPPNotifier
	{
		private readonly string url;

		/// <summary>Does nothing; calling it makes sure the class is initialised.</summary>
		public static void ensureInitialized()
		{
		}

		public BTSPPNetmonNotifier(string url)
		{
			this.url = url;
		}

		protected internal override global::com.sun.kvem.jsr082.impl.bluetooth.BTConnectionBase createServerConnection()
		{
			return new BTSPPNetmonConnection(url);
		}
	}
}
