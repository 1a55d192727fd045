namespace com.sun.kvem.jsr082.impl.bluetooth
{
	using JSR082Notifier = global::com.sun.kvem.jsr082.impl.io.JSR082Notifier;

	/// <summary>
	/// A service of this device waiting for clients: it listens on the lowest free server channel,
	/// which the host's directory gets and which it gives back on close, keeps the service record in
	/// the service database while open, and runs the server side of each connection's set-up with
	/// the URL's security.
	/// </summary>
	public abstract class BTNotifierBase : BTHandlerBase, global::javax.microedition.io.Connection
	{
		private JSR082Notifier notifier;

		private BluetoothUrl url;

		private int channel, handle;

		/// <summary>The service record of a service on the channel, as the URL describes it.</summary>
		protected internal abstract global::com.sun.kvem.jsr082.bluetooth.ServiceRecordImpl createServiceRecord(global::javax.bluetooth.UUID uuid, string name, int channel);

		/// <summary>A connection of the notifier's kind, before its set-up.</summary>
		protected internal abstract BTConnectionBase createServerConnection();

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		internal void open(BluetoothUrl url, int mode)
		{
			this.url = url;
			this.mode = mode;
			channel = control.allocateChannel();
			notifier = new JSR082Notifier(SecurityTokenHandler.getSecurityToken());
			control.registerPort("spp:" + channel, notifier.getServerPort());
			handle = SDDBStorageImpl.database.addRecord(createServiceRecord(url.uuid, url.name, channel));
		}

		/// <summary>Waits for a client and sets the connection up; a set-up that fails closes it.</summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		protected internal BTConnectionBase acceptConnection()
		{
			if (isClosed)
			{
				throw new global::java.io.IOException("notifier closed");
			}
			global::com.sun.kvem.jsr082.impl.io.JSR082Connection link = notifier.acceptAndOpen();
			BTConnectionBase connection = createServerConnection();
			try
			{
				connection.initServerConnection(link, this, mode, url.master, url.authorize, url.authenticate, url.encrypt);
			}
			catch (global::java.io.IOException)
			{
				link.close();
				throw;
			}
			return connection;
		}

		/// <summary>Stops listening, takes the service out of the directory and the database, and
		/// gives its channel back.</summary>
		public virtual void close()
		{
			if (isClosed)
			{
				return;
			}
			isClosed = true;
			notifier.close();
			control.unregisterPort("spp:" + channel);
			control.freeChannel(channel);
			SDDBStorageImpl.database.removeRecord(handle);
		}
	}
}
