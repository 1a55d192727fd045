/*
 * Callback that receives a Command fired on a given Displayable.
 */
namespace javax.microedition.lcdui
{
	public interface CommandListener
	{
		void commandAction(Command c, Displayable d);
	}
}
