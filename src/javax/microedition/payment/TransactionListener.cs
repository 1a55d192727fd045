/*
 * Callback receiving a TransactionRecord once a payment transaction has been processed.
 */
namespace javax.microedition.payment
{
	public interface TransactionListener
	{
		void processed(TransactionRecord tr);
	}
}
