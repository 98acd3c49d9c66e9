using System;
using System.Drawing;
using System.Windows.Forms;
using dradevex.gui;

namespace amgui.ServerAccess.admin
{
	/// <summary>
	/// Shows the program components the licence server knows, loaded when the window opens and
	/// again on "Laden".
	/// </summary>
	public class ComponentsForm : AmForm
	{
		private LicenseServerClient mClient;
		private TextBox mList = new TextBox();

		public ComponentsForm(LicenseServerClient client)
		{
			mClient = client;
			Text = "Components";
			ClientSize = new Size(420, 320);

			var load = new Button { Text = "Laden", Location = new Point(8, 8) };
			load.Click += delegate { loadComponents(); };
			Controls.Add(load);

			mList.Multiline = true;
			mList.ReadOnly = true;
			mList.ScrollBars = ScrollBars.Both;
			mList.SetBounds(8, 38, 404, 274);
			Controls.Add(mList);

			Shown += delegate { loadComponents(); };
		}

		private void loadComponents()
		{
			mList.Text = "";
			executeGuarded("Laden der Komponenten", delegate
			{
				if (mClient == null)
					throw new Exception("Nicht mit dem Lizenzserver verbunden.");
				mList.Text = mClient.getComponents().Data;
			});
		}
	}
}
