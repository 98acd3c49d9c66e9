/*
 * Callback delivering content id, short group id and error info for a restored payment.
 */
namespace pelvabex.license {
    public interface ILicenseForRestoredPaymentTransactionReceived {
        void OnLicenseForRestoredPaymentTransactionReceived(string contentId, string groupIdShort, string errorInfo);
    }
}
