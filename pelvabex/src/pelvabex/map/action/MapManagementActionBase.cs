/*
 * Defines one map management step that reports completion through a callback.
 */
using java.lang;

namespace pelvabex.map.action
{
    public abstract class MapManagementActionBase : ObjectJava
    {
        public abstract void executeAction(MapManagementDialogInterface mapManagementDialog, Runnable finished);
    }
}
