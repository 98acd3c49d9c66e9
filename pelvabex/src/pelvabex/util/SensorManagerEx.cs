/*
 * Sensor manager whose register and unregister calls do nothing; instances come only from
 * create().
 */
using shared.valderen.util;

namespace pelvabex.util {
public class SensorManagerEx {
	public static SensorManagerEx create() {
		return new SensorManagerEx();
	}

	public void registerListener(SensorEventListenerEx listener) {

	}

	public void unregisterListener(SensorEventListenerEx listener) {

	}

	private SensorManagerEx() {
	}
}
}
