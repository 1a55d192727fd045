namespace com.sun.j2me.payment
{
	/// <summary>A payment transaction for one feature of an application, as the payment module
	/// processes it; it ends in one of the final states.</summary>
	public class Transaction : global::java.lang.Object
	{
		public const int SUCCESSFUL = 3;

		public const int FAILED = 4;

		public const int REJECTED = 5;

		private readonly int transactionID, featureID, state;

		private readonly string featureTitle, currency;

		private readonly double price;

		public Transaction(int transactionID, int featureID, string featureTitle, double price, string currency, int state)
		{
			this.transactionID = transactionID;
			this.featureID = featureID;
			this.featureTitle = featureTitle;
			this.price = price;
			this.currency = currency;
			this.state = state;
		}

		public virtual int getTransactionID()
		{
			return transactionID;
		}

		public virtual int getFeatureID()
		{
			return featureID;
		}

		public virtual string getFeatureTitle()
		{
			return featureTitle;
		}

		public virtual double getPrice()
		{
			return price;
		}

		/// <summary>The currency of the price; null when it is not known.</summary>
		public virtual string getCurrency()
		{
			return currency;
		}

		public virtual int getState()
		{
			return state;
		}
	}
}
