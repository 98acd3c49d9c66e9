/*
 * Lets the user look up a place by part of its name. chooseFile asks the plug-in manager for a
 * file, and load reads all the file's places into mLocations. Each change to the name box
 * refilters the list through fill. getRegion shows the dialog modally and returns the selected
 * place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dradevex.gui
{
	/// <summary>
	/// Looks for a place by name in a file of places that a location-provider plug-in reads.
	/// </summary>
	public class RegionSelection : AmForm
	{
		private TextBox mFile = new TextBox();
		private TextBox mName = new TextBox();
		private ListBox mResults = new ListBox();
		private List<INamedLocation> mLocations = new List<INamedLocation>();

		/// <summary>
		/// Shows the search; the place chosen, or none when the user cancels.
		/// </summary>
		public static AreaAndCenter getRegion(Form owner)
		{
			using (RegionSelection dlg = new RegionSelection())
			{
				// Always returns an object; its CenterLocation stays null when the user cancels or
				// clicks OK with nothing selected.
				AreaAndCenter result = new AreaAndCenter();
				if (dlg.ShowDialog(owner) == DialogResult.OK)
					result.CenterLocation = dlg.mResults.SelectedItem as INamedLocation;
				return result;
			}
		}

		public RegionSelection()
		{
			Text = "Ort suchen";
			ClientSize = new Size(420, 340);
			StartPosition = FormStartPosition.CenterParent;
			Button browse = new Button() { Text = "Datei...", Location = new Point(330, 8), Size = new Size(82, 23) };
			mFile.SetBounds(8, 9, 316, 21);
			mFile.ReadOnly = true;
			Label nameLabel = new Label() { Text = "Name:", Location = new Point(8, 42), AutoSize = true };
			mName.SetBounds(60, 39, 352, 21);
			mResults.SetBounds(8, 68, 404, 232);
			mResults.FormattingEnabled = true;
			Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 308), Size = new Size(78, 24) };
			Button cancel = new Button() { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(334, 308), Size = new Size(78, 24) };
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { mFile, browse, nameLabel, mName, mResults, ok, cancel });
			browse.Click += (s, e) => chooseFile();
			mName.TextChanged += (s, e) => fill();
			// A double click only accepts when an entry is selected, so it can't return OK without
			// a place.
			mResults.DoubleClick += (s, e) => { if (mResults.SelectedItem != null) { DialogResult = DialogResult.OK; Close(); } };
			// The list holds the location objects themselves; this only changes how they are
			// shown, as name and coordinate.
			mResults.Format += (s, e) => {
				INamedLocation loc = (INamedLocation)e.ListItem;
				e.Value = loc.getName() + " (" + loc.getCoordinate() + ")";
			};
		}

		private void chooseFile()
		{
			string filter = PluginManagerNet.getFileDialogExtentions(PluginManagerNet.me().getNamedLocationProviders());
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = (filter != "" ? filter + "|" : "") + "Alle Dateien (*.*)|*.*";
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				load(dialog.FileName);
			}
		}

		public void load(string file)
		{
			TypeDescription_INamedLocationProvider provider = PluginManagerNet.me().getNamedLocationProvider(file);
			// With no matching plug-in the previous places and file name are kept.
			if (provider == null)
			{
				AmMessageBox.Show("Kein Plug-in kann die Datei \"" + Path.GetFileName(file) + "\" lesen.", Text);
				return;
			}
			// Cleared only after a provider is found, so a file no plug-in reads does not wipe the
			// current list.
			mLocations.Clear();
			try
			{
				using (INamedLocationProvider locations = provider.create(file))
				{
					INamedLocation location;
					while ((location = locations.moveNext()) != null)
						mLocations.Add(location);
				}
			}
			catch (Exception e)
			{
				// Places read before the failure stay in the list and are still shown.
				Log.logErrorUi("Lesen der Orte fehlgeschlagen!\n\n", e);
			}
			// Reached even after a read error, so the box names the file the shown places came
			// from.
			mFile.Text = file;
			fill();
		}

		private void fill()
		{
			string part = mName.Text.Trim();
			mResults.BeginUpdate();
			mResults.Items.Clear();
			foreach (INamedLocation loc in mLocations)
			{
				// An empty search shows every place; otherwise the text is matched anywhere in the
				// name, ignoring case, so "berg" matches "Heidelberg".
				if (part == "" || loc.getName().IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0)
					mResults.Items.Add(loc);
			}
			mResults.EndUpdate();
		}
	}
}
