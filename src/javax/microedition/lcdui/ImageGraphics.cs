/*
 * Drawing context sized from a target image, which it keeps as its destination. Each override here
 * only forwards to the base Graphics implementation inside lock(this). Translation, colour,
 * grayscale and clip changes, and clip reads, therefore run one at a time against any other code
 * holding the same object's monitor. None of the overrides changes what the base call computes.
 */
namespace javax.microedition.lcdui
{
	/// <summary>
	/// Sealed and internal, so only code in this assembly can create or extend it.
	/// </summary>
	[global::IKVM.Attributes.SourceFile("Graphics.java")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class ImageGraphics : Graphics
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
                164, 6, 116, 103
             })]
		internal ImageGraphics(Image destination) : base(destination.getWidth(), destination.getHeight())
		{
			this.destination = destination;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
                164, 17, 104, 114, 105
             })]
		public override void  translate(int x, int y)
		{
			// Locking on this keeps the base translate from interleaving with any other locked
			// call on the same instance, such as a clip change from another thread.
			lock (this)
			{
				base.translate(x, y);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
                164, 30, 104, 115, 105
             })]
		public override void  setColor(int r, int g, int b)
		{
			lock (this)
			{
				base.setColor(r, g, b);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
                164, 41, 104, 113, 105
             })]
		public override void  setColor(int rgb)
		{
			lock (this)
			{
				base.setColor(rgb);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
                164, 52, 104, 113, 105
             })]
		public override void  setGrayScale(int value)
		{
			lock (this)
			{
				base.setGrayScale(value);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
                164, 63, 104, 113
             })]
		public override int getClipX()
		{
			// The read is locked too, so it returns a clip left by a finished clipRect or setClip
			// rather than one still being changed by another thread.
			lock (this)
			{
				return base.getClipX();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
                164, 74, 104, 113
             })]
		public override int getClipY()
		{
			lock (this)
			{
				return base.getClipY();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
                164, 95, 104, 117, 105
             })]
		public override void  clipRect(int x, int y, int width, int height)
		{
			// clipRect and setClip share one monitor, so calls from different threads run one
			// after another in the order they take the lock.
			lock (this)
			{
				base.clipRect(x, y, width, height);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
                164, 109, 104, 117, 105
             })]
		public override void  setClip(int x, int y, int width, int height)
		{
			lock (this)
			{
				base.setClip(x, y, width, height);
			}
		}
	}
}
