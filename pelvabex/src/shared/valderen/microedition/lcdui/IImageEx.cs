/*
 * Image extension that offers a gray image, an alpha support query and recycling with an
 * enforceGuiThread flag.
 */
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui {
    public interface IImageEx {

        Image getGrayImage();

        bool isAlphaSupported();

        void recycle(bool enforceGuiThread);
    }
}
