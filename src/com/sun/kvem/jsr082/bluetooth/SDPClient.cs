namespace com.sun.kvem.jsr082.bluetooth
{
	using javax.bluetooth;
	using BluetoothController = global::com.sun.kvem.jsr082.impl.bluetooth.BluetoothController;
	using JSR082Connection = global::com.sun.kvem.jsr082.impl.io.JSR082Connection;

	/// <summary>
	/// The client of a remote device's service discovery (SDP) server. A request and its answer are
	/// protocol data units: an identifier, a transaction ID, the parameter length, the parameters.
	/// </summary>
	public class SDPClient : global::java.lang.Object
	{
		private const int ERROR_RESPONSE = 0x01, SERVICE_SEARCH_ATTRIBUTE_REQUEST = 0x06, SERVICE_SEARCH_ATTRIBUTE_RESPONSE = 0x07;

		private static readonly global::System.Collections.Generic.HashSet<short> transactions = new global::System.Collections.Generic.HashSet<short>();

		private static short lastTransaction;

		private readonly JSR082Connection conn;

		/// <summary>Connects to the SDP server of the device; IOException when it has none.</summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public SDPClient(string address)
		{
			int port = BluetoothController.getInstance().getPort(address, "sdp");
			conn = new JSR082Connection(global::com.sun.kvem.jsr082.impl.bluetooth.SecurityTokenHandler.getSecurityToken(), port);
		}

		/// <summary>A transaction ID no running request has.</summary>
		public static short newTransactionID()
		{
			lock (transactions)
			{
				do
				{
					lastTransaction++;
				}
				while (!transactions.Add(lastTransaction));
				return lastTransaction;
			}
		}

		public static void freeTransactionID(short id)
		{
			lock (transactions)
			{
				transactions.Remove(id);
			}
		}

		/// <summary>
		/// Asks for the attributes of the first service record that has all the UUIDs, and hands
		/// the answer to the listener before it returns: the attributes found (none when no record
		/// has the UUIDs), or the server's error.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual void serviceSearchAttributeRequest(int[] attrSet, UUID[] uuidSet, int tranID, ServiceSearcherBase listener)
		{
			var pattern = new DataElement(DataElement.DATSEQ);
			foreach (UUID uuid in uuidSet)
			{
				pattern.addElement(new DataElement(DataElement.UUID, uuid));
			}
			var ids = new DataElement(DataElement.DATSEQ);
			foreach (int id in attrSet)
			{
				ids.addElement(new DataElement(DataElement.U_INT_2, id));
			}
			var parameters = new global::java.io.ByteArrayOutputStream();
			DataElementCodec.encode(pattern, parameters);
			parameters.write(0xFF);
			parameters.write(0xFF);
			DataElementCodec.encode(ids, parameters);
			parameters.write(0);
			byte[] reply = exchange(SERVICE_SEARCH_ATTRIBUTE_REQUEST, tranID, parameters.toByteArray(), out int pdu);
			int pos = 0;
			if (pdu == ERROR_RESPONSE)
			{
				int code = (int)DataElementCodec.readNumber(reply, ref pos, 2);
				listener.errorResponse(tranID, "SDP error " + code, code);
				return;
			}
			if (pdu != SERVICE_SEARCH_ATTRIBUTE_RESPONSE)
			{
				throw new global::java.io.IOException("unexpected SDP answer " + pdu);
			}
			pos = 2;
			var records = (global::java.util.Enumeration)DataElementCodec.decode(reply, ref pos).getValue();
			var found = new global::System.Collections.Generic.List<int>();
			var values = new global::System.Collections.Generic.List<DataElement>();
			if (records.hasMoreElements())
			{
				var pairs = (global::java.util.Enumeration)((DataElement)records.nextElement()).getValue();
				while (pairs.hasMoreElements())
				{
					found.Add((int)((DataElement)pairs.nextElement()).getLong());
					values.Add((DataElement)pairs.nextElement());
				}
			}
			listener.serviceSearchAttributeResponse(found.ToArray(), values.ToArray(), tranID);
		}

		private byte[] exchange(int pdu, int tranID, byte[] parameters, out int replyPdu)
		{
			DataElementCodec.writePdu(conn, pdu, tranID, parameters);
			byte[] header = new byte[5];
			conn.read(header);
			int pos = 0;
			replyPdu = (int)DataElementCodec.readNumber(header, ref pos, 1);
			if (DataElementCodec.readNumber(header, ref pos, 2) != (tranID & 0xFFFF))
			{
				throw new global::java.io.IOException("SDP answer to another transaction");
			}
			byte[] reply = new byte[DataElementCodec.readNumber(header, ref pos, 2)];
			conn.read(reply);
			return reply;
		}

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual void close()
		{
			conn.close();
		}
	}
}
