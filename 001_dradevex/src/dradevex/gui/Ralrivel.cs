using System;
using System.Windows.Forms;

namespace dradevex.gui
{
	/// <summary>
	/// The main window of the desktop program; other parts reach it through me().
	/// </summary>
	public class Ralrivel : Form
	{
		private static Ralrivel instance;

		public static string Version
		{
			get { return typeof(Ralrivel).Assembly.GetName().Version.ToString(); }
		}

		public static Ralrivel me()
		{
			return instance;
		}

		public Ralrivel()
		{
			instance = this;
			Text = "ape@map Desktop";
			Width = 800;
			Height = 600;
			var menu = new MenuStrip();
			var file = new ToolStripMenuItem("Datei");
			file.DropDownItems.Add(new ToolStripMenuItem("Beenden", null, (s, e) => exit()));
			menu.Items.Add(file);
			var extras = new ToolStripMenuItem("Extras");
			extras.DropDownItems.Add(new ToolStripMenuItem("Einstellungen...", null, (s, e) => new SettingsForm().Show(this)));
			extras.DropDownItems.Add(new ToolStripMenuItem("Orte aus Datei...", null, (s, e) => NamedLocationsForm.openFile(this)));
			extras.DropDownItems.Add(new ToolStripMenuItem("Lizenzserver-Verwaltung...", null, (s, e) => new amgui.ServerAccess.admin.AdminMainPage().Show(this)));
			menu.Items.Add(extras);
			var help = new ToolStripMenuItem("Hilfe");
			help.DropDownItems.Add(new ToolStripMenuItem("Nach Updates suchen", null, (s, e) => dradevex.Update.requestUpdate(true, true)));
			help.DropDownItems.Add(new ToolStripMenuItem("Im Webshop registrieren", null, (s, e) => ShopAccess.registerApemap()));
			menu.Items.Add(help);
			MainMenuStrip = menu;
			Controls.Add(menu);
		}

		/// <summary>
		/// Closes the main window, which ends the program.
		/// </summary>
		public static void exit()
		{
			if (instance == null) return;
			if (instance.InvokeRequired)
				instance.BeginInvoke(new MethodInvoker(instance.Close));
			else
				instance.Close();
		}
	}
}
