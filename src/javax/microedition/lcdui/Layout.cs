/*
 * Contract for a width-constrained block that reports its size and paints into Graphics.
 */
namespace javax.microedition.lcdui
{
	public interface Layout
	{
		int setWidth(int width);

		int getHeight();

		void setMaxHeight(int maxHeight);

		void paint(Graphics p0, bool p1, bool p2);

		int getWidth();

		int getLineHeight();
	}
}
