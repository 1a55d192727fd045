/*
 * Read-only result of a transaction: feature and transaction IDs, a state of 0 successful, 1
 * failed or 2 rejected, a finished timestamp and a missed flag.
 */
using IKVM.Attributes;

namespace javax.microedition.payment
{
	public interface TransactionRecord
	{
		public const int TRANSACTION_SUCCESSFUL = 0;

		public const int TRANSACTION_FAILED = 1;

		public const int TRANSACTION_REJECTED = 2;

		[HideFromJava]
		public static class __Fields
		{
			public const int TRANSACTION_SUCCESSFUL = 0;

			public const int TRANSACTION_FAILED = 1;

			public const int TRANSACTION_REJECTED = 2;
		}

		int getFeatureID();

		int getTransactionID();

		int getState();

		long getFinishedTimestamp();

		bool wasMissed();
	}
}
