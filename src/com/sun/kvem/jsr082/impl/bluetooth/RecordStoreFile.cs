/*
 * Byte-array output stream that keeps the storage object passed to its constructor.
 */
namespace com.sun.kvem.jsr082.impl.bluetooth
{
	
	internal sealed class RecordStoreFile : java.io.ByteArrayOutputStream
	{
		private readonly SDDBStorageImpl storage;
		
		internal RecordStoreFile(SDDBStorageImpl storage)
		{
			this.storage = storage;
		}
	}
}
