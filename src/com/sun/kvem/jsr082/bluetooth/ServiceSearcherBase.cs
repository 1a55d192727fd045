namespace com.sun.kvem.jsr082.bluetooth
{
	using javax.bluetooth;

	/// <summary>
	/// A search of a remote device's service records: the attributes asked for (always with the
	/// record handle, class list, state, service ID and protocol list, 0 to 4), the UUIDs a record
	/// must have, and the answers of the SDP client.
	/// </summary>
	public abstract class ServiceSearcherBase : global::java.lang.Object
	{
		protected internal int[] attrSet;

		protected internal UUID[] uuidSet;

		protected internal RemoteDevice btDev;

		protected internal ServiceSearcherBase(int[] attrSet, UUID[] uuidSet, RemoteDevice btDev)
		{
			if (uuidSet == null)
			{
				throw new global::java.lang.NullPointerException("null uuidSet");
			}
			var ids = new global::System.Collections.Generic.SortedSet<int> { 0, 1, 2, 3, 4 };
			ids.UnionWith(attrSet ?? new int[0]);
			this.attrSet = global::System.Linq.Enumerable.ToArray(ids);
			this.uuidSet = uuidSet;
			this.btDev = btDev;
		}

		public abstract void errorResponse(int tranID, string errMessage, int errorCode);

		public abstract void serviceSearchResponse(int[] handles, int tranID);

		public abstract void serviceAttributeResponse(int[] attrSet, DataElement[] attr, int tranID);

		public abstract void serviceSearchAttributeResponse(int[] attrSet, DataElement[] attributes, int tranID);
	}
}
