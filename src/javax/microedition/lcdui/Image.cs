namespace javax.microedition.lcdui
{
	/// <summary>A mutable image of a fixed size; its pixels are the renderer's.</summary>
	public class Image : global::java.lang.Object
	{
		private readonly int width, height;

		private Image(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public static Image createImage(int width, int height)
		{
			if (width <= 0 || height <= 0)
			{
				throw new global::java.lang.IllegalArgumentException();
			}
			return new Image(width, height);
		}

		public virtual int getWidth()
		{
			return width;
		}

		public virtual int getHeight()
		{
			return height;
		}

		/// <summary>A Graphics that draws on this image.</summary>
		public virtual Graphics getGraphics()
		{
			return new ImageGraphics(this);
		}
	}
}
