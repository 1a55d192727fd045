namespace com.sun.midp.io.j2me.btspp
{
	using BTConnectionBase = global::com.sun.kvem.jsr082.impl.bluetooth.BTConnectionBase;
	using BTNotifierBase = global::com.sun.kvem.jsr082.impl.bluetooth.BTNotifierBase;
	using BluetoothUrl = global::com.sun.kvem.jsr082.impl.bluetooth.BluetoothUrl;

	/// <summary>
	/// Opens Bluetooth serial port (RFCOMM) connections: "//ADDRESS:CHANNEL;..." connects to that
	/// channel of the device and runs the client's set-up with the URL's security,
	/// "//localhost:UUID;..." opens a notifier for a new service with that UUID.
	/// </summary>
	public class Protocol : global::java.lang.Object
	{
		/// <summary>The URL that was opened.</summary>
		protected internal string origName;

		public Protocol()
		{
		}

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual global::javax.microedition.io.Connection openPrim(string name, int mode, bool timeouts)
		{
			origName = "btspp:" + name;
			var url = new BluetoothUrl(name);
			if (url.isServer)
			{
				BTNotifierBase notifier = createNotifier();
				notifier.open(url, mode);
				return notifier;
			}
			BTConnectionBase connection = createConnection();
			var link = new global::com.sun.kvem.jsr082.impl.io.JSR082Connection(global::com.sun.kvem.jsr082.impl.bluetooth.SecurityTokenHandler.getSecurityToken(), connection.clientConnectionGetTransportPort(url.address, url.channel));
			try
			{
				connection.setRemoteAddress(url.address);
				connection.initClientConnection(link, mode, url.master, url.authenticate, url.encrypt);
			}
			catch (global::java.io.IOException)
			{
				link.close();
				throw;
			}
			return connection;
		}

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		protected internal virtual BTConnectionBase createConnection()
		{
			return new BTSPPConnection();
		}

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		protected internal virtual BTNotifierBase createNotifier()
		{
			return new BTSPPNotifier();
		}
	}
}
