namespace com.sun.j2me.payment
{
	/// <summary>The platform services the payment module uses: manifest properties, localized
	/// strings and ISO 8601 dates. Each emulator or device supplies its own.</summary>
	public abstract class Utils : global::java.lang.Object
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public abstract global::com.sun.midp.io.Properties loadProperties(global::java.io.InputStream @is, string charset);

		public abstract string getString(int key);

		public abstract string getString(int key, string[] values);

		public abstract long parseISODate(string date);

		public abstract string formatISODate(long date);
	}
}
