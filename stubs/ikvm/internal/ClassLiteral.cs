// Stand-in for the Java-to-.NET converter's runtime (ikvm.internal): the class literal T.class.
namespace ikvm.@internal
{
	public static class ClassLiteral<T>
	{
		public static java.lang.Class Value => java.lang.Class.of(typeof(T));
	}
}
