/*
 * Describes the outcome of an in-app payment and converts it to and from a MyHashtable of string
 * entries under the "inapp." keys. Two factory methods build a success or a failure result, and
 * both take the provider id from the given IAppPayment. The public constructor rebuilds a result
 * from a hashtable through fromHashtable. toHashtable writes the two flags as "true" or "false",
 * leaves out null optional fields, and can fill a missing customer email from a user info service.
 */
using System;
using shared.valderen.util;

namespace shared.valderen.license.paymentapp
{ 
	public class AppPaymentResult : java.lang.ObjectJava
	{
		/// <summary>
		/// Both constants are null, so comparing a customer field with them is the same as a null
		/// check.
		/// </summary>
		public const String CustomerEmailNotAvailable = null;
		public const String CustomerNameNotAvailable = null;
							
		public const String HiddenError = "HiddenError";

		public const String InAppProviderId = "inapp.providerid";
		public const String InAppSuccessful = "inapp.successful";
		public const String InAppError = "inapp.error";
		public const String InAppTransactionId = "inapp.transactionid";
		public const String InAppProductId = "inapp.productid";
		public const String InAppCustomerEmail = "inapp.customeremail";
		public const String InAppCustomerName = "inapp.customername";
		public const String InAppIsRestored = "inapp.isrestored";

		public bool mSuccessfull;
		public String mErrorInfo;
		public AppPaymentProviderId mPaymentProviderId;
		public String mProductId;
		public String mTransactionId;
		public bool mIsRestored;
		public String mCustomerEmail;
		public String mCustomerName;

		/// <summary>
		/// paymentProvider must not be null, because its id is read here. The result keeps
		/// mErrorInfo null and mIsRestored false.
		/// </summary>
		public static AppPaymentResult createAppPaymentResultSuccess(IAppPayment paymentProvider, String paymentProductId, String paymentTransactionId, 
				String paymentCustomerEmail, String paymentCustomerName)
		{
			AppPaymentResult me = new AppPaymentResult();
			
			me.mPaymentProviderId = paymentProvider.getPaymentProviderId();
			
			me.mSuccessfull = true;
			me.mProductId = paymentProductId;
			me.mTransactionId = paymentTransactionId;
			me.mCustomerEmail = paymentCustomerEmail;
			me.mCustomerName = paymentCustomerName;

			return me;
		}
		
		/// <summary>
		/// A failed result keeps the product id and both customer fields null; only the transaction
		/// id and error info are set.
		/// </summary>
		public static AppPaymentResult createAppPaymentResultFailed(IAppPayment paymentProvider, String paymentTransactionId, String errorInfo)
		{
			AppPaymentResult me = new AppPaymentResult();

			me.mPaymentProviderId = paymentProvider.getPaymentProviderId();
			
			me.mSuccessfull = false;
			me.mTransactionId = paymentTransactionId;
			me.mErrorInfo = errorInfo;

			return me;
		}
		
		
		/// <summary>
		/// mPaymentProviderId must be non-null, because getName is called on it unconditionally.
		/// The success and restored flags are always written; the other keys appear only when they
		/// have a value.
		/// </summary>
		public virtual void toHashtable(shared.valderen.services.IUserInfoService userInfoService, MyHashtable hash)
		{
			hash.put(InAppSuccessful, mSuccessfull ? "true" : "false");
			hash.put(InAppProviderId, this.mPaymentProviderId.getName());
			
			if (this.mErrorInfo != null)
				hash.put(InAppError, this.mErrorInfo);
			
			if (this.mProductId != null)
				hash.put(InAppProductId, this.mProductId);

			if (this.mTransactionId != null)
				hash.put(InAppTransactionId, this.mTransactionId);

			if (this.mCustomerName != null)
				hash.put(InAppCustomerName, this.mCustomerName);
			
			// A blank email such as "  " counts as missing. In that case the email of the first
			// UserInfo is used, if the service and a non-empty list exist. If neither source
			// yields an email, the key is left out.
			if (this.mCustomerEmail != null && this.mCustomerEmail.Trim().Length > 0) 
			{
				hash.put(InAppCustomerEmail, this.mCustomerEmail);
			}
			else if (userInfoService != null)
			{
				VectorNS<shared.valderen.services.UserInfo> userInfos = userInfoService.getUserInfos();
				if (userInfos != null && userInfos.size() > 0) 
				{
					// Only the first entry is used; any further user infos are ignored.
					shared.valderen.services.UserInfo userInfo = (shared.valderen.services.UserInfo) userInfos.elementAt(0);
					
					String email = userInfo.getEmail();
					if (email != null)
					{
						hash.put(InAppCustomerEmail, email);
					}
					
				}
			}
			
			hash.put(InAppIsRestored, mIsRestored ? "true" : "false");
		}

		
		public virtual void fromHashtable(MyHashtable hash)
		{
			// The provider name is resolved through fromName, so the stored name is matched
			// without regard to case.
			this.mPaymentProviderId = AppPaymentProviderId.fromName(hash.getString(InAppProviderId));
			this.mSuccessfull = hash.getBool(InAppSuccessful);
			this.mErrorInfo = hash.getString(InAppError);
			this.mProductId = hash.getString(InAppProductId);
			this.mTransactionId = hash.getString(InAppTransactionId);
			this.mCustomerEmail = hash.getString(InAppCustomerEmail);
			this.mCustomerName = hash.getString(InAppCustomerName);
			this.mIsRestored = hash.getBool(InAppIsRestored);
		}
							
		public AppPaymentResult(MyHashtable hash)
		{
			this.fromHashtable(hash);
		}
							
		internal AppPaymentResult()
		{
		}
							
		/// <summary>
		/// Returns only the transaction id, which is null for a result created without one.
		/// </summary>
		public override String ToString()
		{
			return this.mTransactionId;
		}
		
	} 
}
