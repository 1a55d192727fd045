/*
 * Callback that receives a Command fired on a specific Item.
 */
namespace javax.microedition.lcdui
{
	public interface ItemCommandListener
	{
		void commandAction(Command c, Item i);
	}
}
