/*
 * Declares an in-app payment provider that reports its id and billing support, starts payments,
 * requests product infos through a callback and restores transactions.
 */
using pelvabex.util;


namespace pelvabex.license.paymentapp {
	public interface IAppPayment {
		AppPaymentProviderId getPaymentProviderId();
		bool isBillingSupported();
		void startPayment(AppPaymentRequest paymentRequest);
		void requestProductInfos(string[] productIds, IProductInfoReceived infoReceivedCb);
		bool isRestoreSupported();
		void startRestoreTransactions(IRestoredTransactionReceived transactionRestored);
	}
}
