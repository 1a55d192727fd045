namespace javax.microedition.khronos.egl
{
	/// <summary>A drawing surface of the EGL API.</summary>
	public abstract class EGLSurface : global::java.lang.Object
	{
	}

	/// <summary>A display of the EGL API.</summary>
	public abstract class EGLDisplay : global::java.lang.Object
	{
	}
}
