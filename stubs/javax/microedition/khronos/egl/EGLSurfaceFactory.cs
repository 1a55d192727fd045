// Plain stand-in for the device's native EGL surface factory: nothing here creates a native
// surface, so releasing one has nothing to free.
namespace javax.microedition.khronos.egl
{
	internal static class EGLSurfaceFactory
	{
		internal static void dispose(int surfaceId)
		{
		}
	}
}
