namespace com.sun.midp.lcdui
{
	/// <summary>Receives the system events the emulator posts.</summary>
	public interface SystemEventHandler
	{
		/// <summary>True when the handler dealt with the event.</summary>
		bool handleEvent(int type);
	}
}
