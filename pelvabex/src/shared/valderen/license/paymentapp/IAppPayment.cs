/*
 * Contract for an in-app payment provider that reports its provider id, billing and restore
 * support, starts payments, requests product infos and starts restoring transactions; the last two
 * report back through callback objects.
 */
namespace shared.valderen.license.paymentapp {
    public interface IAppPayment {

        AppPaymentProviderId getPaymentProviderId();

        bool isBillingSupported();

        void startPayment(AppPaymentRequest paymentRequest);

        void requestProductInfos(string[] productIds, IProductInfoReceived infoReceivedCb);

        bool isRestoreSupported();

        void startRestoreTransactions(IRestoredTransactionReceived transactionRestored);
    }

}
