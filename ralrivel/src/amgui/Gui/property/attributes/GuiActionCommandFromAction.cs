/*
 * Adapts a delegate to IGuiActionCommand, so executeGuiAction just forwards the property metadata
 * and the control to that delegate.
 */
using System;
using System.Windows.Forms;
namespace amgui.Gui.property.attributes
{
    public class GuiActionCommandFromAction : IGuiActionCommand
    {
        private Action<MetaPropertyInfo, Control> mAction;

        public GuiActionCommandFromAction( Action<MetaPropertyInfo, Control> action )
        {
            this.mAction = action;
        }

        public void executeGuiAction(MetaPropertyInfo propInfo, Control ctrl)
        {
            this.mAction.Invoke(propInfo, ctrl);
        }
    }
}
