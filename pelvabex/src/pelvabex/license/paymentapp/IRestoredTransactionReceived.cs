/*
 * Callback passed to startRestoreTransactions that receives the restored payment results as an
 * array.
 */
using pelvabex.util;


namespace pelvabex.license.paymentapp {

	public interface IRestoredTransactionReceived {
		void OnTransactionRestored(AppPaymentResult[] restoredTransactions);
	}

}
