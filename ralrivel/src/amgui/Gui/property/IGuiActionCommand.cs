/*
 * Declares one action that runs with a MetaPropertyInfo and a Control.
 */
using System.Windows.Forms;

namespace amgui.Gui.property
{
	public interface IGuiActionCommand
	{
		void executeGuiAction(MetaPropertyInfo propInfo, Control ctrl);
	}
}
