namespace com.sun.kvem.jsr082.bluetooth
{
	using javax.bluetooth;

	/// <summary>A service record: attribute IDs with their values, of a remote device's service
	/// (or, with no device, of a service of this device).</summary>
	public sealed class ServiceRecordImpl : global::java.lang.Object, ServiceRecord
	{
		/// <summary>The attribute that lists the protocols to reach the service by.</summary>
		internal const int PROTOCOL_DESCRIPTOR_LIST = 0x0004;

		private readonly RemoteDevice device;

		internal readonly int[] ids;

		internal readonly DataElement[] values;

		public ServiceRecordImpl(RemoteDevice device, int[] attrIDs, DataElement[] attrValues)
		{
			this.device = device;
			ids = attrIDs;
			values = attrValues;
		}

		public DataElement getAttributeValue(int attrID)
		{
			int i = global::System.Array.IndexOf(ids, attrID);
			return i < 0 ? null : values[i];
		}

		/// <summary>"btspp://ADDRESS:CHANNEL;authenticate=..;encrypt=..;master=.." for a service on
		/// an RFCOMM channel; null for a service reached otherwise.</summary>
		public string getConnectionURL(int requiredSecurity, bool mustBeMaster)
		{
			if (requiredSecurity < ServiceRecord.NOAUTHENTICATE_NOENCRYPT || requiredSecurity > ServiceRecord.AUTHENTICATE_ENCRYPT)
			{
				throw new global::java.lang.IllegalArgumentException("Invalid security: " + requiredSecurity);
			}
			long channel = rfcommChannel();
			if (channel < 0)
			{
				return null;
			}
			string address = device == null ? global::com.sun.kvem.jsr082.impl.bluetooth.BluetoothController.getInstance().getBluetoothAddress() : device.getBluetoothAddress();
			return "btspp://" + address + ":" + channel + ";authenticate=" + (requiredSecurity != 0 ? "true" : "false") + ";encrypt=" + (requiredSecurity == 2 ? "true" : "false") + ";master=" + (mustBeMaster ? "true" : "false");
		}

		/// <summary>The channel of the RFCOMM (0x0003) entry of the protocol list, or -1.</summary>
		private long rfcommChannel()
		{
			DataElement protocols = getAttributeValue(PROTOCOL_DESCRIPTOR_LIST);
			if (protocols == null || protocols.getDataType() != DataElement.DATSEQ)
			{
				return -1;
			}
			var e = (global::java.util.Enumeration)protocols.getValue();
			while (e.hasMoreElements())
			{
				var protocol = (DataElement)e.nextElement();
				if (protocol.getDataType() != DataElement.DATSEQ)
				{
					continue;
				}
				var parts = (global::java.util.Enumeration)protocol.getValue();
				if (parts.hasMoreElements() && new UUID(0x0003).equals(((DataElement)parts.nextElement()).getValue()) && parts.hasMoreElements())
				{
					return ((DataElement)parts.nextElement()).getLong();
				}
			}
			return -1;
		}
	}
}
