/*
 * Change notification: listeners receive the new value through OnChanged, and a manager adds and
 * removes listeners for one value type.
 */
using pelvabex.util;

namespace valderen.util.notification {

	public interface IChangedListener<TChangedValue> where TChangedValue : class {

		void OnChanged(TChangedValue newValue);
	}

	public interface INotificationManager<TChangedValue> where TChangedValue : class  {

		void addListener(IChangedListener<TChangedValue> listener);

		void removeListener(IChangedListener<TChangedValue> listener);

	}
}
