using IKVM.Attributes;

namespace javax.microedition.media.control
{
	[Implements(new string[] {
		"javax.microedition.media.Control"
	})]
	public interface MetaDataControl : Control
	{
		// Keys are lowercase strings. Pass one of these constants, or a key from getKeys(), to
		// getKeyValue.
		public const string AUTHOR_KEY = "author";

		public const string COPYRIGHT_KEY = "copyright";

		public const string DATE_KEY = "date";

		public const string TITLE_KEY = "title";

		[HideFromJava]
		public static class __Fields
		{
			public const string AUTHOR_KEY = "author";

			public const string COPYRIGHT_KEY = "copyright";

			public const string DATE_KEY = "date";

			public const string TITLE_KEY = "title";
		}

		string[] getKeys();

		string getKeyValue(string key);
	}
}
