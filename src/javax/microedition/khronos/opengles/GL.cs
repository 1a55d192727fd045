namespace javax.microedition.khronos.opengles
{
	/// <summary>The base of the OpenGL ES interfaces.</summary>
	public interface GL
	{
	}
}
