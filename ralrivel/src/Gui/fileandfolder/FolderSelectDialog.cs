using System.Windows.Forms;

namespace Gui.fileandfolder
{
	/// <summary>
	/// Lets the user pick a folder; ShowDialog tells whether one was picked, FileName is it.
	/// </summary>
	public class FolderSelectDialog
	{
		public string FileName { get; private set; }

		public bool ShowDialog()
		{
			using (var dialog = new FolderBrowserDialog())
			{
				if (dialog.ShowDialog() != DialogResult.OK) return false;
				FileName = dialog.SelectedPath;
				return true;
			}
		}
	}
}
