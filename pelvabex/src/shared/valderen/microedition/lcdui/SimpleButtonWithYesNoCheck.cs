/*
 * Button that asks a yes/no question in an alert before running its action. onClick shows the
 * stored question with Yes and No commands. The listener calls onClickAfterConfirmed only when the
 * Yes command comes back, while No or any other command does nothing.
 */
using shared.valderen.lang;
using javax.microedition.lcdui;
using shared.valderen.util;

namespace shared.valderen.microedition.lcdui
{
    public abstract class SimpleButtonWithYesNoCheck : SimpleButton
    {
        public string mYesNoQuestion;

        public abstract void onClickAfterConfirmed();

        public SimpleButtonWithYesNoCheck(string buttonText, string yesNoQuestionText) : base(buttonText)
        {
            mYesNoQuestion = yesNoQuestionText;
        }

        public override void onClick()
        {
            // New command objects are created on each click, and the listener receives this exact
            // Yes instance because it compares commands by reference.
            Command NO = new Command(StringTable.mNo, Command.CANCEL, 2);
            Command YES = new Command(StringTable.mYes, Command.OK, 1);
            // Yes is listed before No in the alert; the icon comes from the context's POI style
            // set in its default state.
            javax.microedition.lcdui.AlertManager.getInstance().showAlert(StringTable.mQuestion, mYesNoQuestion, global::valderen.util.LibMain.getContext().getIcon(global::valderen.util.LibMain.getContext().getIconStyleSet().PoiStyle, IconState.Default, "ape.svg"), new Command[]
            {
                YES,
                NO
            }, new SimpleButtonWithYesNoCheck.ConfirmCommandListener(YES, this));
        }

        public class ConfirmCommandListener : javax.microedition.lcdui.CommandListener
        {
            private Command YES;
            private SimpleButtonWithYesNoCheck This_xx_SimpleButtonWithYesNoCheck_0;

            public ConfirmCommandListener(Command YES, SimpleButtonWithYesNoCheck This_xx_SimpleButtonWithYesNoCheck_0)
            {
                this.YES = YES;
                this.This_xx_SimpleButtonWithYesNoCheck_0 = This_xx_SimpleButtonWithYesNoCheck_0;
            }

            public virtual void commandAction(Command c, Displayable d)
            {
                if (c == YES)
                {
                    This_xx_SimpleButtonWithYesNoCheck_0.onClickAfterConfirmed();
                }
            }
        }

    }
}
