/*
 * Action that asks the dialog to open one map asynchronously and forwards the completion callback,
 * so the next action starts only after the dialog runs it.
 */
using java.lang;
using pelvabex.map.command;
using pelvabex.map.descriptor;

namespace pelvabex.map.action
{
    public class MapManagementActionOpenMap : MapManagementActionBase
    {
        public MapDescriptorBase mapDescriptor;

        public MapManagementActionOpenMap(MapDescriptorBase mapDescriptor)
        {
            this.mapDescriptor = mapDescriptor;
        }

        public override void executeAction(MapManagementDialogInterface mapManagementDialog, Runnable finished)
        {
            mapManagementDialog.openMapAsync(mapDescriptor, finished);
        }
    }
}
