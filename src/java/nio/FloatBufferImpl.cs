/*
 * Gives FloatBuffer a sealed concrete subclass whose overrides never return normally: each one
 * ends by throwing a Java error object. The indexed get and put test only the sign of the index
 * and pick the error from it, while the relative accessors and slice always throw
 * IllegalAccessError. isDirect, nativeAddress and dispose throw NoSuchFieldError, and the
 * HideFromJava overrides throw AbstractMethodError carrying a Java method descriptor. The class
 * declares no fields of its own, so call order has no effect on which error appears.
 */
using __IKVM = IKVM;

namespace java.nio
{
    internal sealed class FloatBufferImpl : global::java.nio.FloatBuffer
    {
        /// <summary>
        /// Only the sign of index is tested: get(-1) throws IndexOutOfBoundsException, while get(0)
        /// or get(1000) throws IllegalAccessError, so no float is ever read.
        /// </summary>
        public override float get(int index)
        {
            if (index >= 0)
            {
                throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.limit from class java.nio.FloatBufferImpl");
            }

            throw new global::java.lang.IndexOutOfBoundsException();
        }

        /// <summary>
        /// Uses the same sign test as the indexed get; the value is never stored and no buffer is
        /// returned.
        /// </summary>
        public override global::java.nio.FloatBuffer put(int index, float value)
        {
            if (index >= 0)
            {
                throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.limit from class java.nio.FloatBufferImpl");
            }

            throw new global::java.lang.IndexOutOfBoundsException();
        }

        /// <summary>
        /// Throws IllegalAccessError whatever the position is, so no element can be reached this
        /// way.
        /// </summary>
        public override float get()
        {
            throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.position from class java.nio.FloatBufferImpl");
        }

        public override global::java.nio.FloatBuffer put(float value)
        {
            throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.position from class java.nio.FloatBufferImpl");
        }

        public override global::java.nio.FloatBuffer slice()
        {
            throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.position from class java.nio.FloatBufferImpl");
        }

        /// <summary>
        /// Throws NoSuchFieldError instead of answering true or false, so callers cannot branch on
        /// directness.
        /// </summary>
        public override bool isDirect()
        {
            throw new global::java.lang.NoSuchFieldError("java.nio.FloatBufferImpl.isDirect");
        }

        public int nativeAddress()
        {
            throw new global::java.lang.NoSuchFieldError("java.nio.FloatBufferImpl.arrayOffset");
        }

        public void dispose()
        {
            throw new global::java.lang.NoSuchFieldError("java.nio.FloatBufferImpl.disposed");
        }

        [__IKVM::Attributes.HideFromJava]
        public override global::java.nio.FloatBuffer duplicate()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.FloatBuffer.duplicate()Ljava.nio.FloatBuffer;");
        }

        [__IKVM::Attributes.HideFromJava]
        public override global::java.nio.FloatBuffer asReadOnlyBuffer()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.FloatBuffer.asReadOnlyBuffer()Ljava.nio.FloatBuffer;");
        }

        [__IKVM::Attributes.HideFromJava]
        public override global::java.nio.FloatBuffer compact()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.FloatBuffer.compact()Ljava.nio.FloatBuffer;");
        }

        [__IKVM::Attributes.HideFromJava]
        public override global::java.nio.ByteOrder order()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.FloatBuffer.order()Ljava.nio.ByteOrder;");
        }

        [__IKVM::Attributes.HideFromJava]
        public override bool isReadOnly()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.Buffer.isReadOnly()Z");
        }
    }
}
