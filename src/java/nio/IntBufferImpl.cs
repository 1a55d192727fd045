/*
 * Gives IntBuffer a sealed concrete subclass in which every override throws a Java error instead
 * of returning. The indexed get and put choose their error from the sign of the index alone. The
 * relative get, put and slice always throw IllegalAccessError. isDirect, nativeAddress and dispose
 * throw NoSuchFieldError, and the HideFromJava overrides throw AbstractMethodError with a Java
 * method descriptor as the message. With no fields declared here, the error for a given call and
 * argument is the same whatever was called before.
 */
using __IKVM = IKVM;

namespace java.nio
{
    internal sealed class IntBufferImpl : global::java.nio.IntBuffer
    {
        /// <summary>
        /// A negative index, for example -5, yields IndexOutOfBoundsException; 0 and above yield
        /// IllegalAccessError, so no int is ever returned.
        /// </summary>
        public override int get(int index)
        {
            if (index >= 0)
            {
                throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.limit from class java.nio.IntBufferImpl");
            }

            throw new global::java.lang.IndexOutOfBoundsException();
        }

        /// <summary>
        /// Applies the same sign rule as the indexed get, and value is discarded in both branches.
        /// </summary>
        public override global::java.nio.IntBuffer put(int index, int value)
        {
            if (index >= 0)
            {
                throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.limit from class java.nio.IntBufferImpl");
            }

            throw new global::java.lang.IndexOutOfBoundsException();
        }

        /// <summary>
        /// Always throws IllegalAccessError, whatever the position or limit.
        /// </summary>
        public override int get()
        {
            throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.position from class java.nio.IntBufferImpl");
        }

        public override global::java.nio.IntBuffer put(int value)
        {
            throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.position from class java.nio.IntBufferImpl");
        }

        public override global::java.nio.IntBuffer slice()
        {
            throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.position from class java.nio.IntBufferImpl");
        }

        /// <summary>
        /// Throws NoSuchFieldError rather than answering, so callers get no directness flag.
        /// </summary>
        public override bool isDirect()
        {
            throw new global::java.lang.NoSuchFieldError("java.nio.IntBufferImpl.isDirect");
        }

        public int nativeAddress()
        {
            throw new global::java.lang.NoSuchFieldError("java.nio.IntBufferImpl.arrayOffset");
        }

        public void dispose()
        {
            throw new global::java.lang.NoSuchFieldError("java.nio.IntBufferImpl.disposed");
        }

        [__IKVM::Attributes.HideFromJava]
        public override global::java.nio.IntBuffer duplicate()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.IntBuffer.duplicate()Ljava.nio.IntBuffer;");
        }

        [__IKVM::Attributes.HideFromJava]
        public override global::java.nio.IntBuffer asReadOnlyBuffer()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.IntBuffer.asReadOnlyBuffer()Ljava.nio.IntBuffer;");
        }

        [__IKVM::Attributes.HideFromJava]
        public override global::java.nio.IntBuffer compact()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.IntBuffer.compact()Ljava.nio.IntBuffer;");
        }

        [__IKVM::Attributes.HideFromJava]
        public override global::java.nio.ByteOrder order()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.IntBuffer.order()Ljava.nio.ByteOrder;");
        }

        [__IKVM::Attributes.HideFromJava]
        public override bool isReadOnly()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.Buffer.isReadOnly()Z");
        }
    }
}
