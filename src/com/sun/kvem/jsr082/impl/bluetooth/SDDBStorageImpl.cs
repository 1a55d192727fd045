namespace com.sun.kvem.jsr082.impl.bluetooth
{
	using javax.bluetooth;
	using DataElementCodec = global::com.sun.kvem.jsr082.bluetooth.DataElementCodec;

	/// <summary>
	/// The device's service discovery database: the records of its services under their handles,
	/// each stored as the SDP encoding of its attributes (a sequence of ID and value pairs, the
	/// handle as attribute 0).
	/// </summary>
	internal sealed class SDDBStorageImpl : global::java.lang.Object
	{
		internal static readonly SDDBStorageImpl database = new SDDBStorageImpl();

		private readonly global::System.Collections.Generic.SortedDictionary<int, byte[]> records = new global::System.Collections.Generic.SortedDictionary<int, byte[]>();

		private int lastHandle = 0x10000;

		/// <summary>Stores the record's attributes under a new handle, which it returns.</summary>
		internal int addRecord(global::com.sun.kvem.jsr082.bluetooth.ServiceRecordImpl record)
		{
			lock (records)
			{
				int handle = ++lastHandle;
				var pairs = new DataElement(DataElement.DATSEQ);
				pairs.addElement(new DataElement(DataElement.U_INT_2, 0));
				pairs.addElement(new DataElement(DataElement.U_INT_4, handle));
				for (int i = 0; i < record.ids.Length; i++)
				{
					pairs.addElement(new DataElement(DataElement.U_INT_2, record.ids[i]));
					pairs.addElement(record.values[i]);
				}
				var file = new RecordStoreFile(this);
				DataElementCodec.encode(pairs, file);
				records[handle] = file.toByteArray();
				return handle;
			}
		}

		internal void removeRecord(int handle)
		{
			lock (records)
			{
				records.Remove(handle);
			}
		}

		/// <summary>The stored records, in handle order.</summary>
		internal byte[][] getRecords()
		{
			lock (records)
			{
				return global::System.Linq.Enumerable.ToArray(records.Values);
			}
		}
	}
}
