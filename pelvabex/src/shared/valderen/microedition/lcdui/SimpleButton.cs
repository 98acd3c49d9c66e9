/*
 * Button whose commandAction calls the abstract onClick only for the list select command, so
 * subclasses implement just onClick; any other command is ignored.
 */
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui
{
    public abstract class SimpleButton : ButtonItem
    {
        public abstract void onClick();

        public SimpleButton(string buttonText) : base(buttonText)
        {
        }

        public SimpleButton(string label, string buttonText) : base(label, buttonText)
        {
        }

        public override void commandAction(Command c, Item item)
        {
            if (c == ListLegacy.SELECT_COMMAND)
            {
                onClick();
            }
        }
    }
}
