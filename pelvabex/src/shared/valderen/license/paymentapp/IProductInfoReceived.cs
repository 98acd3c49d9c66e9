namespace shared.valderen.license.paymentapp {
    /// <summary>
    /// Receives the product details asked for through requestProductInfos.
    /// </summary>
    public interface IProductInfoReceived {

        /**
        * might be called from an arbitrary non-gui-thread
        */
        void OnProductInfosReceived(AppPaymentProduct[] products);
    }

}
