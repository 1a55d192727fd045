namespace com.sun.midp.lcdui
{
	/// <summary>Localized texts. No translation is installed, so a text stands for itself.</summary>
	public sealed class Resource : global::java.lang.Object
	{
		private Resource()
		{
		}

		public static string getString(string text)
		{
			return text;
		}

		/// <summary>The text with %1 to %n replaced by the values, %10 before %1.</summary>
		public static string getString(string text, string[] values)
		{
			string result = getString(text);
			for (int n = values.Length; n >= 1; n--)
			{
				result = result.Replace("%" + n, values[n - 1]);
			}
			return result;
		}
	}
}
