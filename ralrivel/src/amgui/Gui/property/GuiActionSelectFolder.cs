/*
 * A folder-picker action shows a folder dialog and, if the user confirms, writes the chosen path
 * into the given text box, whose TextChanged handler then updates the property.
 */
using System.Windows.Forms;
using Gui.fileandfolder;
using amgui.Gui.property;

namespace amgui.Gui.property
{
    public class GuiActionSelectFolder
    {
        [GuiAction]
        public static void SelectFolder(MetaPropertyInfo prop, Control ctrl)
        {
            FolderSelectDialog dialog = new FolderSelectDialog();
            DialogResult result = dialog.ShowDialog() ? DialogResult.OK : DialogResult.Cancel;
            if (result.Equals(DialogResult.OK))
            {
                // ctrl must be a TextBox; any other control throws InvalidCastException here.
                var textBox = (TextBox)ctrl;
                textBox.Text = textBox.Text = dialog.FileName;
            }
        }
    }
}
