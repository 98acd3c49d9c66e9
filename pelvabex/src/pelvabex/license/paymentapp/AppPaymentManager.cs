/*
 * Keeps one shared payment object, created on the first getPayment call; initStatic drops it, so
 * the next call makes a new one.
 */
using java.lang;
using shared.valderen.license.paymentapp;

namespace pelvabex.license.paymentapp
{
	public class AppPaymentManager : ObjectJava
	{
		public static IAppPayment mAppPayment;
		
		public static IAppPayment getPayment()
		{
			if (mAppPayment == null)
			{
				mAppPayment = new AppPayment();
			}
			return mAppPayment;
		}
		
		public static void  initStatic()
		{
			mAppPayment = null;
		}

		internal AppPaymentManager()
		{
		}
	}
}
