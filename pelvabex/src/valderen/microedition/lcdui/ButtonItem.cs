/*
 * Makes a labelled StringItem act as a button. It attaches List.SELECT_COMMAND and registers
 * itself as its own command listener, so selecting the item calls commandAction. ButtonItem's
 * handler does nothing. SimpleButton routes only that select command to its abstract onClick.
 */
using javax.microedition.lcdui;

namespace valderen.microedition.lcdui
{
    public class ButtonItem : StringItem, ItemCommandListener
    {
        public ButtonItem(string buttonText) : this("", buttonText)
        {            
        }

        public ButtonItem(string labelBeforeButton, string buttonText) : base(labelBeforeButton, buttonText, 8)
        {
            addCommand(List.SELECT_COMMAND);
            setItemCommandListener(this);
        }

        public virtual void setButtonText(string txt)
        {
            setText(txt);
        }

        public virtual void commandAction(Command c, Item item)
        {
            
        }
    }

    public abstract class SimpleButton : ButtonItem
    {
        public SimpleButton(string buttonText) : base(buttonText)
        {
        }

        public SimpleButton(string label, string buttonText) : base(label, buttonText)
        {
        }

        public override void commandAction(Command c, Item item)
        {
            // Reference comparison matches only the exact SELECT_COMMAND instance added in the
            // ButtonItem constructor.
            if (ReferenceEquals(c, List.SELECT_COMMAND))
            {
                onClick();
            }
        }

        public abstract void onClick();
    }

}
