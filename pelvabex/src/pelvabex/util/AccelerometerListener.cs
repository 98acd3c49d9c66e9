/*
 * Receives acceleration on three axes with an azimuth, and shake events with a force.
 */
using pelvabex.location;
using pelvabex.util;

namespace pelvabex.util {
	public interface AccelerometerListener {
		void onAccelerationChanged(float x, float y, float z, float azimuth);

		void onShake(float force);
	}
}
