/*
 * Shows a modal dialog built by hand in place of the standard message box: the text is converted
 * from simple HTML into a LinkLabel with one clickable area per link, and the buttons and icon
 * follow the standard MessageBoxButtons and MessageBoxIcon values. All public Show overloads end
 * in the internal one, which creates, shows and disposes the form. A clicked link goes to
 * WinApi.ShellExecute with its href as the target.
 */
using System;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace dradevex.gui
{
	/// <summary>
	/// Message box whose text may hold simple HTML: &lt;br&gt; and &lt;p&gt; break lines, links
	/// become clickable and open in the desktop's browser, other tags are dropped.
	/// </summary>
	public class AmMessageBox : Form
	{
		/// <summary>
		/// Group 1 is '/' on a closing tag, group 2 the tag name, and group 3 the rest of the tag,
		/// where the href is looked for.
		/// </summary>
		private static readonly Regex mTags = new Regex("<\\s*(/?)\\s*([a-zA-Z]+)([^>]*)>");
		/// <summary>
		/// The href value may be in either kind of quote or unquoted; it ends at the first quote,
		/// blank or '&gt;'.
		/// </summary>
		private static readonly Regex mHref = new Regex("href\\s*=\\s*[\"']?([^\"' >]+)", RegexOptions.IgnoreCase);

		public static DialogResult Show(string text)
		{
			return Show(text, "ape@map", MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		public static DialogResult Show(string text, string caption)
		{
			return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
		{
			return Show(text, caption, buttons, MessageBoxIcon.None);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(text, caption, buttons, icon, false);
		}

		internal static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool topMost)
		{
			// A form shown with ShowDialog is only hidden when it closes, so the using block
			// disposes it.
			using (var box = new AmMessageBox(text, caption, buttons, icon))
			{
				box.TopMost = topMost;
				return box.ShowDialog();
			}
		}

		private AmMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Padding = new Padding(12);

			var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, RowCount = 2 };
			Icon systemIcon = getSystemIcon(icon);
			if (systemIcon != null)
			{
				layout.Controls.Add(new PictureBox { Image = systemIcon.ToBitmap(), Size = new Size(32, 32), Margin = new Padding(0, 0, 12, 0) }, 0, 0);
			}

			// Width 520 with height 0 lets the auto-sized label wrap at 520 pixels and grow
			// downward freely.
			var label = new LinkLabel { AutoSize = true, MaximumSize = new Size(520, 0) };
			fillLabel(label, text ?? "");
			// LinkData holds the href string that fillLabel stored for the clicked area.
			label.LinkClicked += (s, e) => WinApi.ShellExecute(IntPtr.Zero, "open", (string)e.Link.LinkData, null, null, WinApi.SW_SHOWNORMAL);
			layout.Controls.Add(label, 1, 0);

			var buttonPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, Margin = new Padding(0, 12, 0, 0) };
			foreach (DialogResult result in getResults(buttons))
			{
				var button = new Button { Text = getButtonText(result), DialogResult = result };
				buttonPanel.Controls.Add(button);
				// The first result of getResults, which is the rightmost button, becomes
				// AcceptButton.
				if (AcceptButton == null) AcceptButton = button;
				// Each Cancel or No button overwrites CancelButton, so Escape takes the last one
				// added: No for YesNoCancel, and the only button for OK.
				if (result == DialogResult.Cancel || result == DialogResult.No || buttons == MessageBoxButtons.OK) CancelButton = button;
			}
			layout.Controls.Add(buttonPanel, 0, 1);
			layout.SetColumnSpan(buttonPanel, 2);
			Controls.Add(layout);
		}

		/// <summary>
		/// Turns the HTML into the label's plain text and one link area per &lt;a href&gt;.
		/// Line breaks of the text itself are kept.
		/// </summary>
		private static void fillLabel(LinkLabel label, string html)
		{
			var sb = new StringBuilder();
			string href = null;
			int linkStart = 0;
			int pos = 0;
			var links = new System.Collections.Generic.List<LinkLabel.Link>();
			// Text between tags is HTML-decoded and appended, so positions in sb are positions in
			// the final label text. Example: "Hi<p>see <a href='x'>here</a>" gives "Hi\nsee here"
			// and a link at 7 with length 4.
			foreach (Match m in mTags.Matches(html))
			{
				sb.Append(HttpUtility.HtmlDecode(html.Substring(pos, m.Index - pos)));
				pos = m.Index + m.Length;
				bool closing = m.Groups[1].Value == "/";
				string tag = m.Groups[2].Value.ToLower();
				// An opening <p> breaks the line only when text precedes it, so a leading <p> adds
				// no blank line. A </p> adds nothing, while <br> and </br> both break.
				if (tag == "br" || (tag == "p" && sb.Length > 0 && !closing))
				{
					sb.Append("\n");
				}
				else if (tag == "a" && !closing)
				{
					Match h = mHref.Match(m.Groups[3].Value);
					// An <a> without href leaves href null, so its closing tag makes no link.
					href = h.Success ? h.Groups[1].Value : null;
					linkStart = sb.Length;
				}
				else if (tag == "a" && closing && href != null)
				{
					links.Add(new LinkLabel.Link(linkStart, sb.Length - linkStart, href));
					href = null;
				}
			}
			sb.Append(HttpUtility.HtmlDecode(html.Substring(pos)));
			// An <a> left open links everything up to the end of the text.
			if (href != null) links.Add(new LinkLabel.Link(linkStart, sb.Length - linkStart, href));
			label.Text = sb.ToString();
			// Removes the link over the whole text that a LinkLabel has by default, so only the
			// <a> areas are clickable.
			label.Links.Clear();
			foreach (var l in links) label.Links.Add(l);
		}

		private static DialogResult[] getResults(MessageBoxButtons buttons)
		{
			// Right to left, so the first result is the rightmost button.
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel: return new[] { DialogResult.Cancel, DialogResult.OK };
				case MessageBoxButtons.YesNo: return new[] { DialogResult.No, DialogResult.Yes };
				case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes };
				case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Cancel, DialogResult.Retry };
				case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Ignore, DialogResult.Retry, DialogResult.Abort };
				default: return new[] { DialogResult.OK };
			}
		}

		private static string getButtonText(DialogResult result)
		{
			switch (result)
			{
				case DialogResult.Cancel: return "Abbrechen";
				case DialogResult.Yes: return "Ja";
				case DialogResult.No: return "Nein";
				case DialogResult.Retry: return "Wiederholen";
				// Abort and Cancel share the same caption.
				case DialogResult.Abort: return "Abbrechen";
				case DialogResult.Ignore: return "Ignorieren";
				default: return "OK";
			}
		}

		/// <summary>
		/// None and any other value give null, and then no picture is placed in the first column.
		/// </summary>
		private static Icon getSystemIcon(MessageBoxIcon icon)
		{
			switch (icon)
			{
				case MessageBoxIcon.Error: return SystemIcons.Error;
				case MessageBoxIcon.Warning: return SystemIcons.Warning;
				case MessageBoxIcon.Information: return SystemIcons.Information;
				case MessageBoxIcon.Question: return SystemIcons.Question;
				default: return null;
			}
		}
	}
}
