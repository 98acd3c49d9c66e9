/*
 * Registers and removes IChangedListener instances for one value type, TChangedValue.
 */
namespace shared.valderen.util.notification {
    public interface INotificationManager<TChangedValue> where TChangedValue : class {
        void addListener(IChangedListener<TChangedValue> listener);

        void removeListener(IChangedListener<TChangedValue> listener);
    }
}
