namespace com.sun.midp.lcdui
{
	/// <summary>Delivers system events to the registered handlers.</summary>
	public sealed class SystemEventDispatcher : global::java.lang.Object
	{
		private static readonly global::java.util.Vector handlers = new global::java.util.Vector();

		private SystemEventDispatcher()
		{
		}

		/// <summary>Registers the handler once, however often it is added.</summary>
		public static void addHandler(SystemEventHandler handler)
		{
			lock (handlers)
			{
				handlers.removeElement(handler);
				handlers.addElement(handler);
			}
		}

		/// <summary>Hands the event to the handlers in the order they were added, on the caller's
		/// thread, until one deals with it; false when none does.</summary>
		public static bool dispatchEvent(int type)
		{
			global::java.util.Enumeration e = handlers.elements();
			while (e.hasMoreElements())
			{
				if (((SystemEventHandler)e.nextElement()).handleEvent(type))
				{
					return true;
				}
			}
			return false;
		}
	}
}
