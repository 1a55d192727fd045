namespace javax.microedition.m2g
{
	/// <summary>A scalable (SVG) image.</summary>
	public abstract class ScalableImage : global::java.lang.Object
	{
	}
}
