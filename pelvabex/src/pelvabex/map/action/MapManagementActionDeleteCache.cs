/*
 * Action that asks the dialog to delete the cached data of one map and passes the completion
 * callback on, so the dialog decides when the chain continues.
 */
using java.lang;
using pelvabex.map.descriptor;

namespace pelvabex.map.action
{
    public class MapManagementActionDeleteCache : MapManagementActionBase
    {
        public MapDescriptorBase mapDescriptor;

        public MapManagementActionDeleteCache(MapDescriptorBase mapDescriptor)
        {
            this.mapDescriptor = mapDescriptor;
        }

        public override void executeAction(MapManagementDialogInterface mapManagementDialog, Runnable finished)
        {
            mapManagementDialog.deleteCache(mapDescriptor, finished);
        }
    }
}
