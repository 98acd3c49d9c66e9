/*
 * Action that resets the application's layer switch dialog and then runs the completion callback
 * at once, so the chain continues without waiting.
 */
using java.lang;
using pelvabex.apps.common;

namespace pelvabex.map.action
{
    public class MapManagementActionResetLayerDialog : MapManagementActionBase
    {
        public IApplication application;

        public MapManagementActionResetLayerDialog(IApplication application)
        {
            this.application = application;
        }

        public override void executeAction(MapManagementDialogInterface mapManagementDialog, Runnable finished)
        {
            application.getGui().resetLayerSwitchDialog();
            // A null callback is tolerated here; the step simply ends.
            if (finished != null)
            {
                finished.run();
            }
        }
    }
}
