/*
 * An IOException subtype that carries a numeric error code, checked on construction to lie between
 * 1 and 3 and returned by getErrorCode.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;

namespace javax.microedition.content
{
	[Serializable]
	public class ContentHandlerException : IOException
	{
		private int errcode;

		public ContentHandlerException(string reason, int errcode) : base(reason)
		{
			// Codes outside the range 1 to 3, such as 0 or 4, throw before anything is stored.
			if (errcode < NO_REGISTERED_HANDLER || errcode > AMBIGUOUS)
			{
				throw new IllegalArgumentException();
			}
			this.errcode = errcode;
		}

		public virtual int getErrorCode()
		{
			return this.errcode;
		}

		/// <summary>
		/// Leaves errcode at its default of 0.
		/// </summary>
		[HideFromJava]
		protected ContentHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public const int NO_REGISTERED_HANDLER = 1;
		public const int TYPE_UNKNOWN = 2;
		public const int AMBIGUOUS = 3;
	}
}
