/*
 * Builds the service record that advertises a serial port service and supplies the serial port
 * connection objects, by overriding hooks of the base notifier. acceptAndOpen returns what the
 * base acceptConnection yields as a serial port connection.
 */
namespace com.sun.midp.io.j2me.btspp
{
	using javax.bluetooth;

	/// <summary>A serial port service of this device: its record names the service class UUID and
	/// the serial port class (0x1101), and lists L2CAP (0x0100) and RFCOMM (0x0003) with the
	/// channel.</summary>
	public class BTSPPNotifier : global::com.sun.kvem.jsr082.impl.bluetooth.BTNotifierBase, global::javax.microedition.io.StreamConnectionNotifier
	{
		protected internal override global::com.sun.kvem.jsr082.bluetooth.ServiceRecordImpl createServiceRecord(UUID uuid, string name, int channel)
		{
			// The class list puts the service's own UUID before the generic serial port UUID.
			var classes = new DataElement(DataElement.DATSEQ);
			classes.addElement(new DataElement(DataElement.UUID, uuid));
			classes.addElement(new DataElement(DataElement.UUID, new UUID(0x1101)));
			var l2cap = new DataElement(DataElement.DATSEQ);
			l2cap.addElement(new DataElement(DataElement.UUID, new UUID(0x0100)));
			var rfcomm = new DataElement(DataElement.DATSEQ);
			rfcomm.addElement(new DataElement(DataElement.UUID, new UUID(0x0003)));
			// The channel is stored as a one-byte unsigned integer, so a channel outside 0..255
			// makes the DataElement constructor throw IllegalArgumentException.
			rfcomm.addElement(new DataElement(DataElement.U_INT_1, channel));
			// The protocol list nests L2CAP before RFCOMM, each in its own sequence.
			var protocols = new DataElement(DataElement.DATSEQ);
			protocols.addElement(l2cap);
			protocols.addElement(rfcomm);
			// Attribute IDs and values pair up by position: with a null name the record holds two
			// attributes, otherwise the name text is added under a third ID.
			return name == null
				? new global::com.sun.kvem.jsr082.bluetooth.ServiceRecordImpl(null, new[] { 0x0001, 0x0004 }, new[] { classes, protocols })
				: new global::com.sun.kvem.jsr082.bluetooth.ServiceRecordImpl(null, new[] { 0x0001, 0x0004, 0x0100 }, new[] { classes, protocols, new DataElement(DataElement.STRING, name) });
		}

		protected internal override global::com.sun.kvem.jsr082.impl.bluetooth.BTConnectionBase createServerConnection()
		{
			return new BTSPPConnection();
		}

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual global::javax.microedition.io.StreamConnection acceptAndOpen()
		{
			// The cast throws if the base returns a connection of another type.
			return (BTSPPConnection)acceptConnection();
		}
	}
}
