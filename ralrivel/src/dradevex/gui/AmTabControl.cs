using System.Windows.Forms;

namespace dradevex.gui
{
	/// <summary>
	/// The program's tab control (the settings editor shows groups marked AsTabPages in one).
	/// </summary>
	public class AmTabControl : TabControl
	{
	}
}
