namespace javax.bluetooth
{
	/// <summary>The class of a device: its service classes, major class and minor class in one
	/// 24-bit record.</summary>
	public class DeviceClass : global::java.lang.Object
	{
		private readonly int record;

		public DeviceClass(int record)
		{
			if ((record & ~0xFFFFFF) != 0)
			{
				throw new global::java.lang.IllegalArgumentException("Invalid class of device: " + record);
			}
			this.record = record;
		}

		public virtual int getServiceClasses()
		{
			return record & 0xFFE000;
		}

		public virtual int getMajorDeviceClass()
		{
			return record & 0x1F00;
		}

		public virtual int getMinorDeviceClass()
		{
			return record & 0xFC;
		}
	}
}
