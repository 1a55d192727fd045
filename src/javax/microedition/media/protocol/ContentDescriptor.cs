/*
 * Wraps a content type string that is set once at construction and exposed only through a getter.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace javax.microedition.media.protocol
{
	public class ContentDescriptor : java.lang.Object
	{
		private string contentType;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 177, 104, 103
		})]
		public ContentDescriptor(string contentType)
		{
			this.contentType = contentType;
		}

		/// <summary>
		/// Returns the string exactly as it was passed in, including null, since the constructor
		/// does not check it.
		/// </summary>
		public virtual string getContentType()
		{
			return this.contentType;
		}
	}
}
