namespace javax.microedition.lcdui
{
	/// <summary>
	/// Drawing state over a destination of a fixed size: the translation of the origin, the current
	/// colour and the clip rectangle. The clip is kept in untranslated coordinates and reported
	/// relative to the current origin. Putting pixels on the destination is the renderer's part.
	/// </summary>
	public class Graphics : global::java.lang.Object
	{
		internal Image destination;

		private int translateX, translateY, rgb;

		private int clipX1, clipY1, clipX2, clipY2;

		internal Graphics(int width, int height)
		{
			clipX2 = width;
			clipY2 = height;
		}

		public virtual void translate(int x, int y)
		{
			translateX += x;
			translateY += y;
		}

		/// <summary>Each component must lie in 0..255.</summary>
		public virtual void setColor(int r, int g, int b)
		{
			if ((r | g | b) < 0 || r > 255 || g > 255 || b > 255)
			{
				throw new global::java.lang.IllegalArgumentException("Value out of range");
			}
			rgb = (r << 16) | (g << 8) | b;
		}

		/// <summary>The top byte is ignored.</summary>
		public virtual void setColor(int rgb)
		{
			this.rgb = rgb & 0xFFFFFF;
		}

		/// <summary>Sets the colour to the grey of that level, 0..255.</summary>
		public virtual void setGrayScale(int value)
		{
			setColor(value, value, value);
		}

		public virtual int getColor()
		{
			return rgb;
		}

		public virtual int getClipX()
		{
			return clipX1 - translateX;
		}

		public virtual int getClipY()
		{
			return clipY1 - translateY;
		}

		/// <summary>Narrows the clip to its intersection with the rectangle.</summary>
		public virtual void clipRect(int x, int y, int width, int height)
		{
			clipX1 = global::System.Math.Max(clipX1, x + translateX);
			clipY1 = global::System.Math.Max(clipY1, y + translateY);
			clipX2 = global::System.Math.Min(clipX2, x + translateX + width);
			clipY2 = global::System.Math.Min(clipY2, y + translateY + height);
		}

		public virtual void setClip(int x, int y, int width, int height)
		{
			clipX1 = x + translateX;
			clipY1 = y + translateY;
			clipX2 = clipX1 + width;
			clipY2 = clipY1 + height;
		}
	}
}
