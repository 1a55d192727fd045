namespace javax.microedition.m2g
{
	/// <summary>
	/// Key callbacks take one int, and pointer and size callbacks take two.
	/// </summary>
	public interface SVGEventListener
	{
		void keyPressed(int i);

		void keyReleased(int i);

		void pointerPressed(int i1, int i2);

		void pointerReleased(int i1, int i2);

		void hideNotify();

		void showNotify();

		void sizeChanged(int i1, int i2);
	}
}
