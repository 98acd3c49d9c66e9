/*
 * Carries one payment request: the product id and the callback to notify. The provider,
 * transaction id and request number fields are left unset by the constructor for other code to
 * fill in.
 */
using System;
using shared.valderen.util;

namespace shared.valderen.license.paymentapp
{ 
	public class AppPaymentRequest : java.lang.ObjectJava
	{
		public String mProductId;
		public IPaymentFinished mPaymentFinished;
		
		public IAppPayment mPaymentProvider;
		
		public String mTransactionId;
		public int mRequestNr;

		/// <summary>
		/// Throws a plain Exception if the callback or the product id is null. No other field is
		/// checked.
		/// </summary>
		public virtual void verifyRequest()
		{
			if (mPaymentFinished == null)
				throw new Exception("AppPaymentRequest.mPaymentFinished must not be null!");
			
			if (mProductId == null)
				throw new Exception("AppPaymentRequest.mProductId must not be null!");
		}
		
		public AppPaymentRequest(String productId, IPaymentFinished paymentFinishd)
		{
			this.mProductId = productId;
			this.mPaymentFinished = paymentFinishd;
		}
	} 
}
