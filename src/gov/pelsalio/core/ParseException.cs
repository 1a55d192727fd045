/*
 * Parse-failure exception derived from the Java exception base, so Java-side code can throw and
 * catch it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
 
 
namespace gov.pelsalio.core
{
	[Serializable]
	public class ParseException : java.lang.Exception 
	{
		
		/// <summary>
		/// The buffer string becomes the exception message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{159, 157, 103})]
		public ParseException(string buffer, int position): base(buffer)
		{
		}
		
		/// <summary>
		/// Lets .NET deserialization rebuild the exception; hidden from Java code.
		/// </summary>
		[HideFromJava]
		protected ParseException(SerializationInfo info, StreamingContext context): base(info, context)
		{
		}
	}
}
