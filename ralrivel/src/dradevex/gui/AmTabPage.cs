using System.Windows.Forms;

namespace dradevex.gui
{
	/// <summary>
	/// A page of an AmTabControl, in the program's colour.
	/// </summary>
	public class AmTabPage : TabPage
	{
		public AmTabPage()
		{
			BackColor = AmFormBase.ApemapBackColor;
		}
	}
}
