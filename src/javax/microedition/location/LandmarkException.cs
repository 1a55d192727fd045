/*
 * Declares an exception type derived from java.lang.Exception, with a no-argument constructor, a
 * constructor taking a message, and a .NET serialization constructor.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.@internal;
using ikvm.lang;
using java.lang;


namespace javax.microedition.location
{
	[Serializable]
	public class LandmarkException : java.lang.Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 159, 102 })]
		public LandmarkException()
		{
		}

		/// <summary>
		/// The message goes straight to the base exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 170, 103 })]
		public LandmarkException(string s) : base(s)
		{
		}

		/// <summary>
		/// Lets .NET serialization rebuild the exception from stored data; HideFromJava keeps this
		/// constructor out of the Java-side view.
		/// </summary>
		[HideFromJava]
		protected LandmarkException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
