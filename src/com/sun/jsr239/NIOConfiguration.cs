/*
 * Holds a single static boolean flag, IS_BIG_ENDIAN, which starts out false.
 */
namespace com.sun.jsr239
{
    public sealed class NIOConfiguration : global::java.lang.Object
    {
        public static bool IS_BIG_ENDIAN;
    }
}
