/*
 * A drawable GUI element that can be sized, takes key and pointer input, can be enabled or
 * disabled, and exposes text.
 */
using javax.microedition.lcdui;

namespace pelvabex.gui {
    public interface Component {
        bool draw(Graphics g);

        int keyAction(int key, int key_code);

        void initSize(int width, int height);

        string getTxt();

        void update();

        bool pointerPressed(int x, int y);

        bool pointerReleased(int x, int y);

        bool pointerDragged(int x, int y);


        /// <summary>
        /// These four-coordinate pointer overloads carry two points at once and return nothing,
        /// unlike the single-point overloads, which return bool.
        /// </summary>
        void pointerPressed(int x1, int y1, int x2, int y2);

        void pointerReleased(int x1, int y1, int x2, int y2);

        void pointerDragged(int x1, int y1, int x2, int y2);

        void setEnabled(bool en);

        bool isEnabled();
    }
}
