/*
 * Command extension that adds an image, button-style display and a disabled button state.
 */
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui {
    public interface ICommandEx {
        void setImage(Image img);

        void setDisplayAsButton(bool f);

        void setButtonDisabled(bool e);
    }
}
