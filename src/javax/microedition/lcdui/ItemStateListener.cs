/*
 * Callback notified with the Item whose state has changed.
 */
namespace javax.microedition.lcdui
{
	public interface ItemStateListener
	{
		void itemStateChanged(Item i);
	}
}
