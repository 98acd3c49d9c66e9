using System.Windows.Forms;
using Gui.fileandfolder;
using amgui.Gui.property;

namespace amgui.Gui.property
{
    /// <summary>
    /// Supplies the folder picker for DirectoryInfo properties.
    /// </summary>
    public class GuiActionSelectFolder
    {
        [GuiAction]
        public static void SelectFolder(MetaPropertyInfo prop, Control ctrl)
        {
            FolderSelectDialog d = new FolderSelectDialog();
            // ShowDialog returns a bool here, mapped onto DialogResult.
            DialogResult r = d.ShowDialog() ? DialogResult.OK : DialogResult.Cancel;
            if (r.Equals(DialogResult.OK))
            {
                // Assumes the control is the TextBox passed from the DirectoryInfo factory;
                // setting Text triggers its TextChanged write-back.
                var b = (TextBox)ctrl;
                b.Text = b.Text = d.FileName;
            }
        }
    }
}
