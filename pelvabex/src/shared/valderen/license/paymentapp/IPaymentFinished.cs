namespace shared.valderen.license.paymentapp
{
    /// <summary>
    /// Called once a payment ends, whether it succeeded or not.
    /// </summary>
    public interface IPaymentFinished
    {
        /**
        * might be called from an arbitrary non-gui-thread
        */
        void OnPaymentFinished(AppPaymentResult paymentStatus);
    }

}
