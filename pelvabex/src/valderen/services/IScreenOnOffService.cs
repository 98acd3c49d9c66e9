/*
 * Locks and unlocks the screen, and gets or sets a locked flag.
 */
namespace valderen.services {
	public interface IScreenOnOffService {
		void lockScreen();
		void unlockScreen();
		bool getIsScreenLocked();
		void setIsScreenLocked(bool on);
	}
}
