namespace com.sun.kvem.jsr082.impl
{
	/// <summary>
	/// The device's line to the emulator that hosts it: each query is a text command ("verb\narg
	/// ..."), answered with a text, or null where there is nothing to tell.
	/// </summary>
	public sealed class JSR082Controller : global::java.lang.Object
	{
		private static volatile global::System.Func<int, string, string> host;

		private JSR082Controller()
		{
		}

		/// <summary>The emulator attaches the device here before it uses Bluetooth.</summary>
		public static void attach(global::System.Func<int, string, string> host)
		{
			JSR082Controller.host = host;
		}

		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public static string processCommand(int type, string args)
		{
			global::System.Func<int, string, string> h = host;
			if (h == null)
			{
				throw new global::java.io.IOException("device not attached to the emulator");
			}
			try
			{
				return h(type, args);
			}
			catch (global::System.Exception e) when (!(e is global::java.io.IOException))
			{
				throw new global::java.io.IOException(e.Message);
			}
		}
	}
}
