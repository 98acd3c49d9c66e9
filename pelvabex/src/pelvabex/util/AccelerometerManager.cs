/*
 * Accelerometer access that does nothing: it reports no support, not listening and rotation 0, and
 * its configure and start/stop methods ignore their arguments.
 */
using shared.valderen.util;

namespace pelvabex.util {
public class AccelerometerManager {
	public static bool isListening() {
		return false;
	}
	public static int getRotation() {
		return 0;
	}
	public static void stopListening() {
	}
	public static bool isSupported() {
		return false;
	}
	public static void configure(int threshold, int interval) {
	}
	public static void startListening(AccelerometerListener accelerometerListener) {
	}
	public static void startListening(AccelerometerListener accelerometerListener, int threshold, int interval) {
	}
}
}
