/*
 * Tab page whose constructor ignores its title, image and displayable.
 */
using javax.microedition.lcdui;

namespace valderen.microedition.lcdui {
    public class TabPage {
        public TabPage (string title,Image image,Displayable displayable) {
        }
    }
}
