using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace javax.microedition.securityservice
{
	[Serializable]
	public sealed class CMSMessageSignatureServiceException : java.lang.Exception
	{
		private byte reasonCode;

		/// <summary>
		/// Reason codes run 1 to 8. getMessageForReason matches these literal values, so
		/// renumbering one means changing its case too.
		/// </summary>
		public const byte CRYPTO_FAILURE = 1;

		public const byte CRYPTO_FORMAT_ERROR = 2;

		public const byte CRYPTO_NO_DETACHED_SIG = 3;

		public const byte CRYPTO_NO_OPAQUE_SIG = 4;

		public const byte SE_BUSY = 5;

		public const byte SE_FAILURE = 6;

		public const byte SE_CRYPTO_FAILURE = 7;

		public const byte CRYPTO_NO_CERTIFICATE = 8;

		[LineNumberTable(new byte[] { 47, 159, 11, 166, 166, 166, 166, 166, 166, 166, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
		internal static string getMessageForReason(int reason)
		{
			// Cases must match the reason constants above. Any other value, negatives included,
			// yields "Unknown reason (n)", so 9 gives "Unknown reason (9)".
			return reason switch
			{
				1 => "Failed to perform cryptographic function", 
				2 => "Formatting error during cryptographic processing", 
				3 => "Detached signatures not supported", 
				4 => "Opaque signatures not supported", 
				5 => "Security element is busy", 
				6 => "Security element failure", 
				7 => "Security element failed cryptographic request", 
				8 => "Certificate was not found for cryptographic operation", 
				_ => new java.lang.StringBuffer().append("Unknown reason (").append(reason).append(")")
					.toString(), 
			};
		}

		public byte getReason()
		{
			return (byte)reasonCode;
		}

		/// <summary>
		/// Used by .NET deserialization of this [Serializable] exception. The base constructor
		/// restores the serialized state.
		/// </summary>
		[HideFromJava]
		protected CMSMessageSignatureServiceException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
