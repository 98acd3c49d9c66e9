/*
 * Locks and unlocks the screen and stores a screen-locked flag.
 */
namespace shared.valderen.services {
    public interface IScreenOnOffService {

        void lockScreen();

        void unlockScreen();

        bool getIsScreenLocked();

        void setIsScreenLocked(bool on);
    }
}
