/*
 * Called with the new value when a watched value changes.
 */
namespace shared.valderen.util.notification {
    public interface IChangedListener<TChangedValue> where TChangedValue : class {
        void OnChanged(TChangedValue newValue);
    }
}
