namespace com.sun.midp.io
{
	/// <summary>Named text values, kept in the order they were first set.</summary>
	public class Properties : global::java.lang.Object
	{
		private readonly global::System.Collections.Generic.List<string[]> entries = new global::System.Collections.Generic.List<string[]>();

		/// <summary>Sets the value of the key, adding the key when it is new.</summary>
		public virtual void setProperty(string key, string value)
		{
			string[] entry = entries.Find(e => e[0] == key);
			if (entry == null)
			{
				entries.Add(new string[] { key, value });
			}
			else
			{
				entry[1] = value;
			}
		}

		/// <summary>The value of the key, or null.</summary>
		public virtual string getProperty(string key)
		{
			return entries.Find(e => e[0] == key)?[1];
		}
	}
}
