/*
 * Declares the callbacks of a device inquiry and the status codes passed to inquiryCompleted.
 * __Fields repeats the same constants, hidden from Java, and the two sets must keep equal values.
 */
namespace javax.bluetooth
{
	/// <summary>Receives the devices an inquiry finds, and its end.</summary>
	public interface DiscoveryListener
	{
		public const int INQUIRY_COMPLETED = 0;

		public const int INQUIRY_TERMINATED = 5;

		public const int INQUIRY_ERROR = 7;

		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields
		{
			public const int INQUIRY_COMPLETED = 0;

			public const int INQUIRY_TERMINATED = 5;

			public const int INQUIRY_ERROR = 7;
		}

		void deviceDiscovered(RemoteDevice btDevice, DeviceClass cod);

		void inquiryCompleted(int discType);
	}
}
