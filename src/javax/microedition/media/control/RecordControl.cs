/*
 * Control that records to an OutputStream or a string-named location, with start, stop, commit,
 * reset, a size limit and the recorded content type. The location, commit, size-limit and reset
 * calls declare checked exceptions.
 */
using System.IO;
using IKVM.Attributes;

namespace javax.microedition.media.control
{
	[Implements(new string[] {
		"javax.microedition.media.Control"
	})]
	public interface RecordControl : Control
	{
		void setRecordStream(java.io.OutputStream os);

		[Throws(new string[] {
			"java.io.IOException",
			"javax.microedition.media.MediaException"
		})]
		void setRecordLocation(string str);

		string getContentType();

		void startRecord();

		void stopRecord();

		[Throws(new string[] {
			"java.io.IOException"
		})]
		void commit();

		[Throws(new string[] {
			"javax.microedition.media.MediaException"
		})]
		int setRecordSizeLimit(int size);

		[Throws(new string[] {
			"java.io.IOException"
		})]
		void reset();
	}
}
