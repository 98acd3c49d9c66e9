/*
 * Tab controller with no behaviour: tabs, header text, and show and hide calls are ignored, and
 * isShown always reports false. Preferred tab images are 32 by 32, and setBottomOffset returns
 * this so calls can be chained.
 */
using shared.valderen.util;
using shared.valderen.microedition.lcdui;
using javax.microedition.lcdui;

namespace valderen.microedition.lcdui {

    public class TabController : IOverlayDisplayable {

        public void addTab (TabPage tab) {
        }

        public int getPreferredTabImageWidth () {
            return 32;
        }

        public void setHeaderText (string txt) {
        }

        public int getPreferredTabImageHeight () {
            return 32;
        }

        public bool isShown () {
            return false;
        }

        public void showTopAnimated (Displayable disp, int topOffset, AnimationParameters parameters) {
        }

        public virtual void hideAnimated () {
        }
                
        public virtual void hide (bool animated) {
        }

        public TabController setBottomOffset (int offset) {
            return this;
        }
                
    }
}
