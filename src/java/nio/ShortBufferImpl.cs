/*
 * Gives ShortBuffer a sealed concrete subclass whose members all throw Java errors and never
 * return a result. The indexed get and put look only at whether the index is negative to decide
 * between IndexOutOfBoundsException and IllegalAccessError. The relative get and put and slice
 * throw IllegalAccessError unconditionally. isDirect, nativeAddress and dispose throw
 * NoSuchFieldError, and each HideFromJava override throws AbstractMethodError naming a Java method
 * descriptor. No fields are declared here, so no shared state or call order changes the outcome.
 */
using __IKVM = IKVM;

namespace java.nio
{
    internal sealed class ShortBufferImpl : global::java.nio.ShortBuffer
    {
        /// <summary>
        /// Checks only the sign: get(-1) throws IndexOutOfBoundsException, while get(3) throws
        /// IllegalAccessError, so no short value is ever produced.
        /// </summary>
        public override short get(int index)
        {
            if (index >= 0)
            {
                throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.limit from class java.nio.ShortBufferImpl");
            }

            throw new global::java.lang.IndexOutOfBoundsException();
        }

        /// <summary>
        /// Follows the same sign rule as the indexed get, and value never reaches any storage.
        /// </summary>
        public override global::java.nio.ShortBuffer put(int index, short value)
        {
            if (index >= 0)
            {
                throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.limit from class java.nio.ShortBufferImpl");
            }

            throw new global::java.lang.IndexOutOfBoundsException();
        }

        /// <summary>
        /// Throws IllegalAccessError for every call, so relative reads yield nothing.
        /// </summary>
        public override short get()
        {
            throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.position from class java.nio.ShortBufferImpl");
        }

        public override global::java.nio.ShortBuffer put(short value)
        {
            throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.position from class java.nio.ShortBufferImpl");
        }

        public override global::java.nio.ShortBuffer slice()
        {
            throw new global::java.lang.IllegalAccessError("Try to access field java.nio.Buffer.position from class java.nio.ShortBufferImpl");
        }

        /// <summary>
        /// Throws NoSuchFieldError instead of returning a flag, so callers cannot test for
        /// directness.
        /// </summary>
        public override bool isDirect()
        {
            throw new global::java.lang.NoSuchFieldError("java.nio.ShortBufferImpl.isDirect");
        }

        public int nativeAddress()
        {
            throw new global::java.lang.NoSuchFieldError("java.nio.ShortBufferImpl.arrayOffset");
        }

        public void dispose()
        {
            throw new global::java.lang.NoSuchFieldError("java.nio.ShortBufferImpl.disposed");
        }

        [__IKVM::Attributes.HideFromJava]
        public override global::java.nio.ShortBuffer duplicate()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.ShortBuffer.duplicate()Ljava.nio.ShortBuffer;");
        }

        [__IKVM::Attributes.HideFromJava]
        public override global::java.nio.ShortBuffer asReadOnlyBuffer()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.ShortBuffer.asReadOnlyBuffer()Ljava.nio.ShortBuffer;");
        }

        [__IKVM::Attributes.HideFromJava]
        public override global::java.nio.ShortBuffer compact()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.ShortBuffer.compact()Ljava.nio.ShortBuffer;");
        }

        [__IKVM::Attributes.HideFromJava]
        public override global::java.nio.ByteOrder order()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.ShortBuffer.order()Ljava.nio.ByteOrder;");
        }

        [__IKVM::Attributes.HideFromJava]
        public override bool isReadOnly()
        {
            throw new global::java.lang.AbstractMethodError("java.nio.Buffer.isReadOnly()Z");
        }
    }
}
