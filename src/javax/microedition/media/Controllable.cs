/*
 * Exposes Control objects, either all at once or looked up by a string.
 */
namespace javax.microedition.media
{
	public interface Controllable
	{
		Control[] getControls();

		Control getControl(string str);
	}
}
