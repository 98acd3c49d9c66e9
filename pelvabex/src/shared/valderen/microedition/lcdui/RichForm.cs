/*
 * Form subclass that sets a visualisation mode at construction; the title-only constructor passes
 * DisplayAsPopup, a static that is null.
 */
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui
{
    public class RichForm : javax.microedition.lcdui.FormLegacy
    {
        public RichForm(string title) : this(title, VisualisationMode.DisplayAsPopup)
        {
        }

        public RichForm(string title, VisualisationMode visualisationMode) : base(title)
        {
            setVisualisationMode(visualisationMode);
        }
    }
}
