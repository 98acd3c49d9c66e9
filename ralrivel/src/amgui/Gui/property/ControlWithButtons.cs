/*
 * An empty UserControl subclass with no members beyond its default constructor.
 */
using System.Windows.Forms;

namespace amgui.Gui.property {
	public class ControlWithButtons : UserControl {
		public ControlWithButtons()    {
		}
	}
}
