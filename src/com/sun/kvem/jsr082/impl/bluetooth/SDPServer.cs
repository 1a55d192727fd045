namespace com.sun.kvem.jsr082.impl.bluetooth
{
	using javax.bluetooth;
	using DataElementCodec = global::com.sun.kvem.jsr082.bluetooth.DataElementCodec;
	using JSR082Connection = global::com.sun.kvem.jsr082.impl.io.JSR082Connection;
	using JSR082Notifier = global::com.sun.kvem.jsr082.impl.io.JSR082Notifier;

	/// <summary>
	/// The device's service discovery (SDP) server: answers a ServiceSearchAttribute request with
	/// the asked-for attributes of the first record in the database that has every UUID of the
	/// search pattern; other requests with an error (invalid request syntax).
	/// </summary>
	internal sealed class SDPServer : global::java.lang.Object, global::java.lang.Runnable
	{
		private const int ERROR_RESPONSE = 0x01, SERVICE_SEARCH_ATTRIBUTE_REQUEST = 0x06, SERVICE_SEARCH_ATTRIBUTE_RESPONSE = 0x07, INVALID_SYNTAX = 0x0003;

		private readonly JSR082Notifier notifier;

		private SDPServer(JSR082Notifier notifier)
		{
			this.notifier = notifier;
		}

		/// <summary>Listens on a port of the device, which the host's directory gets as "sdp".</summary>
		internal static void start(BluetoothController control)
		{
			var notifier = new JSR082Notifier(SecurityTokenHandler.getSecurityToken());
			control.registerPort("sdp", notifier.getServerPort());
			new global::java.lang.Thread(new SDPServer(notifier)).start();
		}

		/// <summary>Serves one client at a time, each until it closes.</summary>
		public void run()
		{
			for (;;)
			{
				JSR082Connection conn;
				try
				{
					conn = notifier.acceptAndOpen();
				}
				catch (global::java.io.IOException)
				{
					return;
				}
				try
				{
					for (;;)
					{
						serve(conn);
					}
				}
				catch (global::java.io.IOException)
				{
				}
				conn.close();
			}
		}

		private static void serve(JSR082Connection conn)
		{
			byte[] header = new byte[5];
			conn.read(header);
			int pos = 0;
			int pdu = (int)DataElementCodec.readNumber(header, ref pos, 1);
			int tranID = (int)DataElementCodec.readNumber(header, ref pos, 2);
			byte[] parameters = new byte[DataElementCodec.readNumber(header, ref pos, 2)];
			conn.read(parameters);
			byte[] answer;
			int answerPdu = SERVICE_SEARCH_ATTRIBUTE_RESPONSE;
			try
			{
				if (pdu != SERVICE_SEARCH_ATTRIBUTE_REQUEST)
				{
					throw new global::java.io.IOException("unsupported request " + pdu);
				}
				answer = searchAttributes(parameters);
			}
			catch (global::System.Exception e) when (e is global::java.io.IOException || e is global::java.lang.RuntimeException)
			{
				answerPdu = ERROR_RESPONSE;
				answer = new byte[] { INVALID_SYNTAX >> 8, INVALID_SYNTAX & 0xFF };
			}
			DataElementCodec.writePdu(conn, answerPdu, tranID, answer);
		}

		/// <summary>The attribute lists (none, or the first matching record's) with their byte count
		/// before and the continuation state after.</summary>
		private static byte[] searchAttributes(byte[] parameters)
		{
			int pos = 0;
			DataElement pattern = DataElementCodec.decode(parameters, ref pos);
			pos += 2;
			DataElement wanted = DataElementCodec.decode(parameters, ref pos);
			var lists = new DataElement(DataElement.DATSEQ);
			foreach (byte[] stored in SDDBStorageImpl.database.getRecords())
			{
				int p = 0;
				DataElement record = DataElementCodec.decode(stored, ref p);
				if (matches(record, pattern))
				{
					lists.addElement(select(record, wanted));
					break;
				}
			}
			var encoded = new global::java.io.ByteArrayOutputStream();
			DataElementCodec.encode(lists, encoded);
			byte[] data = encoded.toByteArray();
			var answer = new global::java.io.ByteArrayOutputStream();
			answer.write(data.Length >> 8);
			answer.write(data.Length);
			answer.write(data);
			answer.write(0);
			return answer.toByteArray();
		}

		private static bool matches(DataElement record, DataElement pattern)
		{
			var uuids = (global::java.util.Enumeration)pattern.getValue();
			while (uuids.hasMoreElements())
			{
				if (!DataElementCodec.contains(record, (UUID)((DataElement)uuids.nextElement()).getValue()))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>The record's pairs whose ID is asked for: a 2-byte ID, or a 4-byte range of IDs
		/// (first in the high half, last in the low).</summary>
		private static DataElement select(DataElement record, DataElement wanted)
		{
			var ranges = new global::System.Collections.Generic.List<long[]>();
			var w = (global::java.util.Enumeration)wanted.getValue();
			while (w.hasMoreElements())
			{
				var id = (DataElement)w.nextElement();
				long v = id.getLong();
				ranges.Add(id.getDataType() == DataElement.U_INT_4 ? new[] { v >> 16, v & 0xFFFF } : new[] { v, v });
			}
			var pairs = new DataElement(DataElement.DATSEQ);
			var e = (global::java.util.Enumeration)record.getValue();
			while (e.hasMoreElements())
			{
				var attrID = (DataElement)e.nextElement();
				var value = (DataElement)e.nextElement();
				if (ranges.Exists(r => r[0] <= attrID.getLong() && attrID.getLong() <= r[1]))
				{
					pairs.addElement(attrID);
					pairs.addElement(value);
				}
			}
			return pairs;
		}
	}
}
