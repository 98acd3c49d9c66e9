using javax.microedition.lcdui;
    using shared.valderen.microedition.lcdui;

namespace shared.valderen.mainmenu {
    /// <summary>
    /// Self-drawn menu contract; pointer handlers report whether the event was consumed.
    /// </summary>
    public interface IMainMenuOwnerdraw {

        /**
        * false, iff the coords are not on this menu
        */
        bool contains(int x, int y);

        /**
        * return true, if the part underneath the menu may have changed;
        */
        bool draw(Graphics g);

        /// <summary>
        /// Call on size changes before drawing, so the layout matches the new width and height.
        /// </summary>
        void initSize(int w, int h);

        /**
        * returns false if not touched by this menu
        */
        bool pointerDragged(int x, int y);

        /**
        * returns false if not touched by this menu
        */
        bool pointerPressed(int x, int y);

        /**
        * returns false if not touched by this menu
        */
        bool pointerReleasedChecked(int x, int y, int lastPressedX, int lastPressedY);

        /**
        * @param keyCode
        * @param key
        * @return
        */
        int keyAction(int key, int keyCode);
    }
}
