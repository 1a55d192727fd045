namespace com.sun.midp.midletsuite
{
	/// <summary>The attributes of an application's manifest.</summary>
	public class ManifestProperties : global::com.sun.midp.io.Properties
	{
		/// <summary>
		/// Reads "Name: value" lines in the charset (UTF-8 when null). Lines end at CR LF, LF or CR;
		/// a line that starts with a space continues the value before it, without that space; blank
		/// lines are skipped. A line without ':' is refused with IOException.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual void load(global::java.io.InputStream @in, string charset)
		{
			var reader = new global::System.IO.StreamReader(@in.asStream(), charset == null ? global::System.Text.Encoding.UTF8 : global::System.Text.Encoding.GetEncoding(charset));
			string line, key = null;
			while ((line = reader.ReadLine()) != null)
			{
				if (line.StartsWith(" ") && key != null)
				{
					setProperty(key, getProperty(key) + line.Substring(1));
					continue;
				}
				if (line.Trim().Length == 0)
				{
					continue;
				}
				int colon = line.IndexOf(':');
				if (colon < 0)
				{
					throw new global::java.io.IOException("Invalid manifest line: " + line);
				}
				key = line.Substring(0, colon).Trim();
				setProperty(key, line.Substring(colon + 1).Trim());
			}
		}
	}
}
