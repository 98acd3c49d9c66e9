/*
 * Carries the outcome of an in-app payment and converts it to and from a MyHashtable under the
 * inapp.* keys. The two static factories build a success or a failure result for a payment
 * provider, and the hashtable constructor restores a result that toHashtable wrote. Optional
 * fields are written only when set. fromHashtable reads every key back, so a missing key yields
 * whatever getString or getBool returns for it.
 */
namespace pelvabex.license.paymentapp {
	
	using valderen.services;
	using pelvabex.util;
	
	public class AppPaymentResult : java.lang.ObjectJava {
		//not available marker
		public const string CustomerEmailNotAvailable = null;

		public const string CustomerNameNotAvailable = null;

		public const string HiddenError = "HiddenError";

		//hash keys
		public const string InAppProviderId = "inapp.providerid",
				InAppSuccessful = "inapp.successful",
				InAppError = "inapp.error",
				InAppTransactionId = "inapp.transactionid",
				InAppProductId = "inapp.productid",
				InAppCustomerEmail = "inapp.customeremail",
				InAppCustomerName = "inapp.customername",
				InAppIsRestored = "inapp.isrestored";

		public bool mSuccessfull;

		public string mErrorInfo;
		public AppPaymentProviderId mPaymentProviderId;
		public string mProductId;
		public string mTransactionId;
		public bool mIsRestored;

		public string mCustomerEmail;

		public string mCustomerName;

		//create a successful appPaymentResult
		public static AppPaymentResult createAppPaymentResultSuccess( IAppPayment paymentProvider, string paymentProductId, string paymentTransactionId, string paymentCustomerEmail, string paymentCustomerName ) {
			// mIsRestored and mErrorInfo keep their defaults, false and null.
			AppPaymentResult result = new AppPaymentResult();
			result.mPaymentProviderId = paymentProvider.getPaymentProviderId();
			result.mSuccessfull= true;
			result.mProductId = paymentProductId;
			result.mTransactionId = paymentTransactionId;
			result.mCustomerEmail = paymentCustomerEmail;
			result.mCustomerName = paymentCustomerName;
			return result; }

		public static AppPaymentResult createAppPaymentResultFailed( IAppPayment paymentProvider, string paymentTransactionId, string errorInfo ) {
			AppPaymentResult result = new AppPaymentResult();
			result.mPaymentProviderId = paymentProvider.getPaymentProviderId();
			result.mSuccessfull = false ;
			result.mTransactionId = paymentTransactionId;
			result.mErrorInfo = errorInfo;
			return result; }

		/// <summary>
		/// mPaymentProviderId must be set, because its name is always written. When the result's
		/// own email is null or blank, the email of the first UserInfo from the user info service
		/// is written instead, if one exists. A round trip through fromHashtable can therefore
		/// return an email this result never held.
		/// </summary>
		public virtual void toHashtable( MyHashtable hash ) {
			hash.put( InAppSuccessful, mSuccessfull ? "true" : "false" );
			hash.put( InAppProviderId, mPaymentProviderId.getName() );
			if( mErrorInfo != null ) {
				hash.put( InAppError, mErrorInfo ); }
			if( mProductId != null ) {
				hash.put( InAppProductId, mProductId ); }
			if( mTransactionId != null ) {
				hash.put( InAppTransactionId, mTransactionId ); }
			if( mCustomerName != null ) {
				hash.put( InAppCustomerName, mCustomerName ); }
			if( mCustomerEmail != null && StringHelper.trim( mCustomerEmail ).Length > 0 ) {
				hash.put( InAppCustomerEmail, mCustomerEmail ); }
			else {
				valderen.services.IUserInfoService userInfoService = valderen.services.ServiceManager.me().getUserInfoService();
			if( userInfoService != null ) {
				VectorNS<UserInfo> userInfos = userInfoService.getUserInfos();
			if( userInfos != null && userInfos.size() > 0 ) {
				string email = userInfos.elementAt( 0 ).getEmail();
			if( email != null ) {
				hash.put( InAppCustomerEmail, email ); } } } }
			hash.put( InAppIsRestored, mIsRestored ? "true" : "false" ); }

		public virtual void fromHashtable( MyHashtable hash ) {
			mPaymentProviderId = AppPaymentProviderId.fromName( hash.getString( InAppProviderId ) );
			mSuccessfull = hash.getBool( InAppSuccessful );
			mErrorInfo = hash.getString( InAppError );
			mProductId = hash.getString( InAppProductId );
			mTransactionId = hash.getString( InAppTransactionId );
			mCustomerEmail = hash.getString( InAppCustomerEmail );
			mCustomerName = hash.getString( InAppCustomerName );
			mIsRestored = hash.getBool( InAppIsRestored ); }

		public AppPaymentResult( MyHashtable hash ) {
			fromHashtable( hash ); }

		internal AppPaymentResult() {
		}

		/// <summary>
		/// Returns only the transaction id, which is null if none was given.
		/// </summary>
		public override string ToString() {
			return mTransactionId; }
	}

}
