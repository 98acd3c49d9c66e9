/*
 * Carries one in-app payment request: the product id and the callback to run when payment
 * finishes. It also has provider, transaction id and request number fields that the constructor
 * leaves unset.
 */
namespace pelvabex.license.paymentapp {
    
    public class AppPaymentRequest : java.lang.ObjectJava {
        
        public string mProductId;
        
        public IPaymentFinished mPaymentFinished;
        
        public IAppPayment mPaymentProvider;
        
        public string mTransactionId;
        
        public int mRequestNr;
        
        /// <summary>
        /// Throws unless both the finish callback and the product id are set; the provider,
        /// transaction id and request number aren't checked.
        /// </summary>
        public virtual void verifyRequest() {
            if ((this.mPaymentFinished == null)) {
                throw new System.Exception("AppPaymentRequest.mPaymentFinished must not be null!");
            }
            if ((this.mProductId == null)) {
                throw new System.Exception("AppPaymentRequest.mProductId must not be null!");
            }
        }
        
        public AppPaymentRequest(string productId, IPaymentFinished paymentFinishd) {
            this.mProductId = productId;
            this.mPaymentFinished = paymentFinishd;
        }
    }
}
