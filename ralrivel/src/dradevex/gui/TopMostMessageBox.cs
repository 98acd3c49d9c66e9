using System;
using System.Windows.Forms;

namespace dradevex.gui
{
	/// <summary>
	/// Message box that stays above every other window, so it is seen even when shown from a
	/// background task while another program has the focus.
	/// </summary>
	public class TopMostMessageBox
	{
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
		{
			return AmMessageBox.Show(text, caption, buttons, MessageBoxIcon.None, true);
		}
	}
}
