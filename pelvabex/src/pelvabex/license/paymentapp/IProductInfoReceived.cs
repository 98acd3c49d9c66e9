/*
 * Callback passed to requestProductInfos that receives the array of products.
 */
using pelvabex.util;


namespace pelvabex.license.paymentapp {

	public interface IProductInfoReceived {
		void OnProductInfosReceived(AppPaymentProduct[] products);
	}

}
