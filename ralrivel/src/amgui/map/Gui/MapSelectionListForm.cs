/*
 * Form that holds one map list tree view, set up by InitializeComponent.
 */
using System.Windows.Forms;

namespace amgui.map.Gui
{
    public partial class MapSelectionListForm : Form
    {
        public MapSelectionListForm()
        {
            InitializeComponent();
        }
    }
}
