/*
 * A map management step that shows an information alert with its message and runs the finished
 * callback once the alert is answered. When there is nothing to show, it runs the callback at
 * once.
 */
using shared.valderen.lang;
using shared.valderen.util;
using java.lang;
using java;

namespace pelvabex.map.action
{
    public class MapManagementActionShowAlert : MapManagementActionBase
    {

        public string message;

        public MapManagementActionShowAlert(string message)
        {
            this.message = message;
        }

        public override void executeAction(
            MapManagementDialogInterface mapManagementDialog, java.lang.Runnable finished)
        {
            // A null or empty message shows no dialog; finished runs immediately if given.
            if (shared.valderen.util.StringHelper.isNullOrEmpty(message))
            {
                if (finished != null)
                {
                    finished.run();
                }
                return;
            }
            pelvabex.gui.AlertBox.showOK(StringTable.mInformation, message, new RunFinishedListener(finished));
        }

        public class RunFinishedListener : javax.microedition.lcdui.CommandListener
        {
            private java.lang.Runnable finished;

            public RunFinishedListener(java.lang.Runnable finished)
            {
                this.finished = finished;
            }

            public virtual void commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d)
            {
                // Any command, such as OK, triggers finished; a null finished is allowed.
                if (finished != null)
                {
                    finished.run();
                }
            }
        }

    }

}
