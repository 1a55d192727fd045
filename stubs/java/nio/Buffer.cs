// Stand-in for the Java class library (java.nio): the buffer types, as the abstract members that
// the converted buffer classes override.
namespace java.nio
{
	public abstract class Buffer : java.lang.Object
	{
		public abstract bool isReadOnly();
	}

	/// <summary>
	/// Java's ByteOrder offers BIG_ENDIAN, LITTLE_ENDIAN and nativeOrder(), while this stub
	/// declares none of them and holds no order.
	/// </summary>
	public sealed class ByteOrder : java.lang.Object
	{
	}

	public abstract class FloatBuffer : Buffer
	{
		public abstract float get(int index);
		public abstract FloatBuffer put(int index, float f);
		public abstract float get();
		public abstract FloatBuffer put(float f);
		public abstract FloatBuffer slice();
		public abstract bool isDirect();
		public abstract FloatBuffer duplicate();
		public abstract FloatBuffer asReadOnlyBuffer();
		public abstract FloatBuffer compact();
		public abstract ByteOrder order();
	}

	public abstract class IntBuffer : Buffer
	{
		public abstract int get(int index);
		public abstract IntBuffer put(int index, int i);
		public abstract int get();
		public abstract IntBuffer put(int i);
		public abstract IntBuffer slice();
		public abstract bool isDirect();
		public abstract IntBuffer duplicate();
		public abstract IntBuffer asReadOnlyBuffer();
		public abstract IntBuffer compact();
		public abstract ByteOrder order();
	}

	public abstract class ShortBuffer : Buffer
	{
		public abstract short get(int index);
		public abstract ShortBuffer put(int index, short s);
		public abstract short get();
		public abstract ShortBuffer put(short s);
		public abstract ShortBuffer slice();
		public abstract bool isDirect();
		public abstract ShortBuffer duplicate();
		public abstract ShortBuffer asReadOnlyBuffer();
		public abstract ShortBuffer compact();
		public abstract ByteOrder order();
	}
}
