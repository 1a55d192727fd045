/*
 * Callback asked to load a resource, named by a string, for a ScalableImage.
 */
namespace javax.microedition.m2g
{
	public interface ExternalResourceHandler
	{
		void requestResource(ScalableImage si, string str);
	}
}
