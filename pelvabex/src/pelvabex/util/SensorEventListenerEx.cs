/*
 * Receives a changed compass direction as a float.
 */
using pelvabex.util;

namespace pelvabex.util {
	public interface SensorEventListenerEx {
		void onSensorChangedEx(float compassDirection);
	}
}
