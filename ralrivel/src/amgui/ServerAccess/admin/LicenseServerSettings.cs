using System;
using System.Drawing;
using System.Windows.Forms;
using dradevex.gui;

namespace amgui.ServerAccess.admin
{
	/// <summary>
	/// Where the licence server is and the admin's password for it. The address is kept in the
	/// settings ([licenseserver] url), the password only while the program runs. Closing hides
	/// the window, so the admin page can show it again.
	/// </summary>
	public class LicenseServerSettings : AmForm
	{
		private TextBox mUrl = new TextBox();
		private TextBox mPassword = new TextBox();

		public LicenseServerSettings()
		{
			Text = "Lizenzserver";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 100);

			Controls.Add(new Label { Text = "Adresse", Location = new Point(8, 12), AutoSize = true });
			mUrl.SetBounds(90, 8, 260, 20);
			mUrl.Text = dradevex.Properties.inst().getString("licenseserver", "url");
			mUrl.TextChanged += delegate { dradevex.Properties.inst().setString("licenseserver", "url", mUrl.Text); };
			Controls.Add(mUrl);

			Controls.Add(new Label { Text = "Passwort", Location = new Point(8, 40), AutoSize = true });
			mPassword.SetBounds(90, 36, 260, 20);
			mPassword.PasswordChar = '*';
			Controls.Add(mPassword);

			var ok = new Button { Text = "OK", Location = new Point(275, 66) };
			ok.Click += delegate { Hide(); };
			Controls.Add(ok);
			AcceptButton = ok;

			FormClosing += delegate(object sender, FormClosingEventArgs e)
			{
				if (e.CloseReason == CloseReason.UserClosing)
				{
					e.Cancel = true;
					Hide();
				}
			};
		}

		public string Url
		{
			get { return mUrl.Text; }
		}

		public string Password
		{
			get { return mPassword.Text; }
		}
	}
}
