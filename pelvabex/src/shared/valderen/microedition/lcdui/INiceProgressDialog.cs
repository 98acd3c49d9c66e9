/*
 * Progress dialog contract: show and hide it, set its unit, image, URL and text, and update
 * progress as a value against a maximum.
 */
using java.lang;
using valderen.gui;
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui {
    public interface INiceProgressDialog {

        void showDisplayable();

        void hideDisplayable();

        void setUnit(string unit);

        void setImage(IImageEx image);

        void setUrl(string url);

        void setText(string text);

        void setProgress(int progress, int maxValue);
    }
}
