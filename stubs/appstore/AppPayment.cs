// Stands in for the in-app store (billing) that AppPaymentManager.getPayment() hands out. Nothing
// is paid here: startPayment answers every purchase as not paid, the store knows no product
// (requestProductInfos answers with none) and startRestoreTransactions finds no earlier purchase.
// Only a test, by constructing it with paid = true, gets purchases answered as paid (and then
// restorable); the licence for such a purchase still has to come from the licence server.
using shared.valderen.license.paymentapp;

namespace pelvabex.license.paymentapp
{
	public class AppPayment : java.lang.ObjectJava, IAppPayment
	{
		private readonly bool mPaid;
		private readonly shared.valderen.util.VectorNS<AppPaymentResult> mPaidTransactions = new shared.valderen.util.VectorNS<AppPaymentResult>();

		public AppPayment() : this(false)
		{
		}

		public AppPayment(bool paid)
		{
			mPaid = paid;
		}

		public virtual AppPaymentProviderId getPaymentProviderId()
		{
			return AppPaymentProviderId.Shop;
		}

		public virtual bool isBillingSupported()
		{
			return true;
		}

		public virtual void startPayment(AppPaymentRequest paymentRequest)
		{
			paymentRequest.verifyRequest();
			paymentRequest.mPaymentProvider = this;
			AppPaymentResult result;
			if (mPaid)
			{
				paymentRequest.mTransactionId = "T" + (mPaidTransactions.size() + 1);
				AppPaymentResult restored = AppPaymentResult.createAppPaymentResultSuccess(this, paymentRequest.mProductId, paymentRequest.mTransactionId, null, null);
				restored.mIsRestored = true;
				mPaidTransactions.add(restored);
				result = AppPaymentResult.createAppPaymentResultSuccess(this, paymentRequest.mProductId, paymentRequest.mTransactionId, null, null);
			}
			else
			{
				result = AppPaymentResult.createAppPaymentResultFailed(this, null, "nicht bezahlt (" + paymentRequest.mProductId + ")");
			}
			paymentRequest.mPaymentFinished.OnPaymentFinished(result);
		}

		public virtual void requestProductInfos(string[] productIds, IProductInfoReceived infoReceivedCb)
		{
			infoReceivedCb.OnProductInfosReceived(new AppPaymentProduct[0]);
		}

		public virtual bool isRestoreSupported()
		{
			return true;
		}

		public virtual void startRestoreTransactions(IRestoredTransactionReceived transactionRestored)
		{
			transactionRestored.OnTransactionRestored(mPaidTransactions.toArray(new AppPaymentResult[mPaidTransactions.size()]));
		}
	}
}
