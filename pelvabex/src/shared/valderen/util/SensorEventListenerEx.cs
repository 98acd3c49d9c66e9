/*
 * Receives a changed compass direction as a float.
 */
namespace shared.valderen.util {
    public interface SensorEventListenerEx {
        void onSensorChangedEx(float compassDirection);
    }
}
