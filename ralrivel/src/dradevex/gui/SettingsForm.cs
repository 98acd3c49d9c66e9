using System.Drawing;
using System.Windows.Forms;
using amgui.Gui.property;
using amgui.map;

namespace dradevex.gui
{
	/// <summary>
	/// The settings editor: the [Configurable] properties of the program's settings objects
	/// (FreeMapSettings with its DownloadSettings), edited in place. The window state is kept
	/// from one time to the next.
	/// </summary>
	public class SettingsForm : AmForm
	{
		public SettingsForm() : base(true)
		{
			Name = "SettingsForm";
			Text = "Einstellungen";
			ClientSize = new Size(420, 300);
			var view = new PropertyView();
			view.Dock = DockStyle.Fill;
			Controls.Add(view);
			view.SelectedObject = FreeMapSettings.me();
		}
	}
}
