/*
 * Carries an OBEX session over one emulated IrDA link. connect finds the device that offers an IAS
 * name, or a notifier hands over an accepted stream through attach; either way the single stream
 * is wrapped once for reading and once for writing.
 */
namespace com.sun.midp.io.j2me.irdaobex
{
	/// <summary>An IrDA link to another device, carrying an OBEX session.</summary>
	public class IRDAOBEXConnection : global::java.lang.Object, global::com.sun.kvem.jsr082.obex.ObexTransport
	{
		private global::java.io.InputStream input;

		private global::java.io.OutputStream output;

		protected internal IRDAOBEXConnection(string url)
		{
		}

		/// <summary>Links to the device in range that offers the IAS name.</summary>
		internal void connect(string ias)
		{
			global::System.IO.Stream link = global::com.sun.kvem.irda.EmulatedIrda.connect(ias);
			if (link == null)
			{
				throw new global::java.io.IOException("No device offers " + ias);
			}
			attach(link);
		}

		internal void attach(global::System.IO.Stream link)
		{
			// input and output stay null until attach runs, so read or write before connect or
			// attach fails.
			input = new global::java.io.DotNetInputStream(link);
			output = new global::java.io.DotNetOutputStream(link);
		}

		public virtual int read(byte[] b, int off, int len)
		{
			return input.read(b, off, len);
		}

		public virtual void write(byte[] b, int off, int len)
		{
			output.write(b, off, len);
		}

		public virtual global::javax.microedition.io.Connection getUnderlyingConnection()
		{
			return this;
		}

		public virtual void close()
		{
			// Only the output wrapper is closed; before attach, the null check makes close do
			// nothing.
			output?.close();
		}
	}
}
