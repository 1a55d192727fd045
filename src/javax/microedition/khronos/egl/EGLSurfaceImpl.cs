/*
 * Serves as the base for EGL surfaces, keeping an integer surface id that nativeId returns and
 * toString prints. Rendering begin and end, destroy and pixmap copying are left to subclasses.
 */
namespace javax.microedition.khronos.egl
{
    internal abstract class EGLSurfaceImpl : global::javax.microedition.khronos.egl.EGLSurface
    {
        protected internal int surfaceId;

        internal EGLSurfaceImpl(int id)
        {
            this.surfaceId = id;
        }

        public virtual int nativeId()
        {
            return this.surfaceId;
        }

        public override string toString()
        {
            return new global::java.lang.StringBuffer().append("EGLSurfaceImpl[").append(this.surfaceId).append("]").toString();
        }

        /// <summary>
        /// Releases the id through EGLSurfaceFactory and then sets it to -1, so later calls to
        /// nativeId and toString report -1 rather than the released id.
        /// </summary>
        internal virtual void dispose()
        {
            global::javax.microedition.khronos.egl.EGLSurfaceFactory.dispose(this.surfaceId);
            this.surfaceId = -1;
        }

        internal abstract void renderingEnd();

        internal abstract void renderingBegin();

        internal abstract void destroy();

        internal abstract bool copyToNativePixmap(object pixmap, global::javax.microedition.khronos.egl.EGLDisplay display);
    }
}
