namespace shared.valderen.license.paymentapp {
    /// <summary>
    /// Receives the earlier purchases found by startRestoreTransactions.
    /// </summary>
    public interface IRestoredTransactionReceived {

        /**
        * might be called from an arbitrary non-gui-thread
        */
        void OnTransactionRestored(AppPaymentResult[] restoredTransactions);
    }
}
