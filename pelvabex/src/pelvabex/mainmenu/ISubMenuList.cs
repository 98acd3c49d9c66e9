/*
 * A submenu list that is shown from a menu bar and handles its own sizing, drawing, key and
 * pointer input, and release.
 */
using javax.microedition.lcdui;

namespace pelvabex.mainmenu {
    public interface ISubMenuList {
        void setMenuBar(IMenuBarPane bar);

        int getWidth();

        int getHeight();

        /// <summary>
        /// Receives the previous list, the bar's y position and two x positions.
        /// </summary>
        void showMenu(ISubMenuList previous, int yposbar, int xpos1, int xpos2);

        void hideMenu();


        void draw(int x, int y, Graphics g);


        void release();

        bool shouldHideMenu();

        int keyAction(int key);

        bool pointerPressed(int x, int y);


        bool pointerReleased(int x, int y);

        bool pointerDragged(int x, int y);

        bool hasFont();

        void doItemAutoSize();

        int getMaximalRequiredWidth();

        void setBorder(int offset);

        void setMaxHeight(int height);
    }
}
