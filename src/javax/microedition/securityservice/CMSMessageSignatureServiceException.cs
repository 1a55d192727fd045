/*
 * Exception that carries a one-byte reason code for cryptographic and security element failures.
 * Constants name each code, and a static helper turns any reason number into readable text. A
 * caller reads the code through getReason and can pass it to getMessageForReason, where the byte
 * widens to int.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace javax.microedition.securityservice
{
	[Serializable]
	public sealed class CMSMessageSignatureServiceException : java.lang.Exception
	{
		/// <summary>
		/// Stored reason that getReason returns; expected to hold one of the constants below.
		/// </summary>
		private byte reasonCode;

		/// <summary>
		/// Reason codes run 1 to 8; getMessageForReason has a case for each.
		/// </summary>
		public const byte CRYPTO_FAILURE = 1;

		public const byte CRYPTO_FORMAT_ERROR = 2;

		public const byte CRYPTO_NO_DETACHED_SIG = 3;

		public const byte CRYPTO_NO_OPAQUE_SIG = 4;

		public const byte SE_BUSY = 5;

		public const byte SE_FAILURE = 6;

		public const byte SE_CRYPTO_FAILURE = 7;

		public const byte CRYPTO_NO_CERTIFICATE = 8;

		/// <summary>
		/// Matches the constants 1 to 8 by value, so passing getReason() with SE_BUSY (5) yields
		/// "Security element is busy".
		/// </summary>
		[LineNumberTable(new byte[] { 47, 159, 11, 166, 166, 166, 166, 166, 166, 166, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
		internal static string getMessageForReason(int reason)
		{
			// Any other value, negatives included, yields "Unknown reason (n)", so 9 gives
			// "Unknown reason (9)".
			return reason switch
			{
				CRYPTO_FAILURE => "Failed to perform cryptographic function", 
				CRYPTO_FORMAT_ERROR => "Formatting error during cryptographic processing", 
				CRYPTO_NO_DETACHED_SIG => "Detached signatures not supported", 
				CRYPTO_NO_OPAQUE_SIG => "Opaque signatures not supported", 
				SE_BUSY => "Security element is busy", 
				SE_FAILURE => "Security element failure", 
				SE_CRYPTO_FAILURE => "Security element failed cryptographic request", 
				CRYPTO_NO_CERTIFICATE => "Certificate was not found for cryptographic operation", 
				_ => new java.lang.StringBuffer().append("Unknown reason (").append(reason).append(")")
					.toString(), 
			};
		}

		public byte getReason()
		{
			return reasonCode;
		}

		/// <summary>
		/// Deserialization constructor that hands the stored data to the base exception class; the
		/// IKVM attribute keeps it out of the Java-facing surface.
		/// </summary>
		[HideFromJava]
		protected CMSMessageSignatureServiceException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
