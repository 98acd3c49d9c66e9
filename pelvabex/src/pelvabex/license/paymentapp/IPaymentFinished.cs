/*
 * Callback that receives the AppPaymentResult when a payment finishes.
 */
using pelvabex.license.paymentapp;
using pelvabex.util;

namespace pelvabex.license.paymentapp {
	public interface IPaymentFinished {
		void OnPaymentFinished(AppPaymentResult paymentStatus);
	}
}
