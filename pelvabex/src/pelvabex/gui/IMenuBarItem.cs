/*
 * A menu bar entry with an id, layout position, click region, alignment and separator flags,
 * pointer handling, drawing and text.
 */
using shared.valderen.microedition.lcdui;
using javax.microedition.lcdui;

namespace pelvabex.gui {
    public interface IMenuBarItem {
        int getId();

        bool isEnabled();

        bool isRightAligned();

        bool isSeparator();

        void setItemPos(int x, int y);

        /// <summary>
        /// The click region is given by its top-left and bottom-right corners, and contains(x, y)
        /// tests a point against it.
        /// </summary>
        void initClickRegion(int topLeftX, int topLeftY, int bottomRightX, int bottomRightY);

        bool contains(int x, int y);

        int getWidth();

        int getHeight();

        int getOffset();

        object getTag();

        void onPointerPressed(int x, int y);

        bool onPointerReleased(int x, int y);

        /// <summary>
        /// Drawing gets both a Graphics and an IGraphicsEx, a dx, dy offset and a selected flag.
        /// </summary>
        void draw(bool selected, Graphics g, IGraphicsEx a, int dx, int dy);

        string getTxt();
    }
}
