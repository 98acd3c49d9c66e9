/*
 * Shows a string item as a button. It attaches the list select command and sends that command to
 * itself. Its commandAction is empty, so a subclass overrides it to react to a press.
 */
namespace shared.valderen.microedition.lcdui
{
    public class ButtonItem : javax.microedition.lcdui.StringItem, javax.microedition.lcdui.ItemCommandListener
    {
        public ButtonItem(string buttonText)
            : this("", buttonText)
        {
        }

        public ButtonItem(string labelBeforeButton, string buttonText)
            : base(labelBeforeButton, buttonText, 8)
        {
            addCommand(javax.microedition.lcdui.ListLegacy.SELECT_COMMAND);
            // Without this registration the select command added above would be shown, but presses
            // would never reach commandAction.
            setItemCommandListener(this);
        }

        public virtual void setButtonText(string txt)
        {
            setText(txt);
        }

        public virtual void commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Item item)
        {
        }
    }
}
