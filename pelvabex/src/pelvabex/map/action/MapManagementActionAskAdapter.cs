/*
 * Wraps another map management action behind an optional confirmation step. executeAction either
 * forwards at once to the target or shows a yes/no alert and leaves the decision to an
 * AnswerListener. The listener holds the dialog, the finished callback and the adapter itself. The
 * same finished callback reaches the target unchanged, so a chain of actions continues however the
 * target completes.
 */
using System;
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.util;
using pelvabex.gui;

namespace pelvabex.map.action
{
    /// <summary>
    /// Asks a yes/no question before running the target action; with no question it runs the target
    /// directly.
    /// </summary>
    public class MapManagementActionAskAdapter : MapManagementActionBase
    {
        public MapManagementActionBase target;
        public String question;

        public MapManagementActionAskAdapter(MapManagementActionBase target, String question)
        {
            this.target = target;
            this.question = question;
        }

        public override void executeAction(MapManagementDialogInterface mapManagementDialog, Runnable finished)
        {
            if (shared.valderen.util.StringHelper.isNullOrEmpty(question))
            {
                target.executeAction(mapManagementDialog, finished);
                return;
            }
            // On this path executeAction never calls finished itself; completion is left to the
            // listener once the user answers.
            AlertBox.showYesNo(StringTable.mQuestion, question, new AnswerListener(mapManagementDialog, finished, this));
        }

        public class AnswerListener : CommandListener
        {
            private MapManagementDialogInterface mapManagementDialog;
            private Runnable finished;
            /// <summary>
            /// The adapter is kept rather than its target, so commandAction reads target at answer
            /// time and runs whatever the field holds then.
            /// </summary>
            private MapManagementActionAskAdapter This_xx_MapManagementActionAskAdapter_0;

            public AnswerListener(MapManagementDialogInterface mapManagementDialog, Runnable finished, 
                MapManagementActionAskAdapter This_xx_MapManagementActionAskAdapter_0)
            {
                this.mapManagementDialog = mapManagementDialog;
                this.finished = finished;
                this.This_xx_MapManagementActionAskAdapter_0 = This_xx_MapManagementActionAskAdapter_0;
            }

            public virtual void commandAction(Command c, Displayable d)
            {
                // Any answer other than YES skips the target and just continues the chain.
                if (c == AlertBox.YES)
                {
                    This_xx_MapManagementActionAskAdapter_0.target.executeAction(mapManagementDialog, finished);
                }
                else
                {
                    // finished may be null here; the YES path passes it to the target without this
                    // check.
                    if (finished != null)
                    {
                        finished.run();
                    }
                }
            }
        }
    }
}
