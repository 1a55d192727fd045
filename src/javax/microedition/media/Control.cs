namespace javax.microedition.media
{
	/// <summary>The base of the media control interfaces.</summary>
	public interface Control
	{
	}
}
