/*
 * A button whose click first asks a yes/no question, runs the subclass's onClickAfterConfirmed
 * only on yes, and then returns to the screen shown before the question.
 */
using pelvabex.gui;
using pelvabex.lang;
using pelvabex.location;
using pelvabex.util;
using javax.microedition.lcdui;

namespace valderen.microedition.lcdui
{
    public abstract class SimpleButtonWithYesNoCheck
        : SimpleButton
    {
        public string mYesNoQuestion;

        public SimpleButtonWithYesNoCheck(string buttonText, string yesNoQuestionText)
            : base(buttonText)
        {
            this.mYesNoQuestion = yesNoQuestionText;
        }

        public override void onClick()
        {
            // Captured before the alert replaces it, so the listener can restore it.
            Displayable disp = GuiMaster.getDefaultDisplay().getCurrent();
            AlertBox.showYesNo(StringTable.mQuestion, this.mYesNoQuestion, new ConfirmCommandListener(disp, this));
        }
        public abstract void onClickAfterConfirmed();

        public class ConfirmCommandListener : CommandListener
        {
            private Displayable disp;
            private SimpleButtonWithYesNoCheck owner;

            public ConfirmCommandListener(Displayable disp, SimpleButtonWithYesNoCheck owner)
            {
                this.disp = disp;
                this.owner = owner;
            }
            /// <summary>
            /// onClickAfterConfirmed runs before the saved screen is restored, so any screen it
            /// sets is replaced by the earlier one. Every other command just restores that screen.
            /// </summary>
            public virtual void commandAction(Command c, Displayable d)
            {
                if (c == AlertBox.YES)
                {
                    owner.onClickAfterConfirmed();
                }
                GuiMaster.getDefaultDisplay().setCurrent(this.disp);
            }
        }
    }
}
