using javax.microedition.lcdui;

namespace shared.valderen.gui {
    /// <summary>
    /// Holds the screen that is currently shown for a running operation (a progress dialog
    /// attaches itself and clears the reference when it is hidden or closed), so the owner can
    /// tell whether one is open.
    /// </summary>
    public class DisplayableReference : java.lang.ObjectJava {
        public Displayable mDisplayable;

        public virtual void attach(Displayable displayable) {
            mDisplayable = displayable;
        }

        public virtual void clear() {
            mDisplayable = null;
        }
    }
}
