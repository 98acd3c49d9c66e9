/*
 * Button styled as underlined, transparent link text that opens its URL through the MIDlet's
 * platformRequest when selected. setUrl returns the link itself, so it can be chained right after
 * the constructor. While no URL is set, a click does nothing.
 */
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui
{
    public class SimpleLink : SimpleButton
    {
        public string url;

        public SimpleLink(string buttonText) : base(buttonText)
        {
            setItemBackgroundColor(0);
            enableTransparentButtonStyle();
            enableUnderline();
        }

        public virtual SimpleLink setUrl(string url)
        {
            this.url = url;
            return this;
        }

        /// <summary>
        /// Sends the new text to setText instead of the base button-text handling.
        /// </summary>
        public override void setButtonText(string txt)
        {
            setText(txt);
        }

        public override void commandAction(Command c, Item item)
        {
            if (c == ListLegacy.SELECT_COMMAND)
            {
                onClick();
            }
        }

        public override void onClick()
        {
            if (url != null)
            {
                global::valderen.util.LibMain.getContext().getMidlet().platformRequest(url);
            }
        }
    }
}
