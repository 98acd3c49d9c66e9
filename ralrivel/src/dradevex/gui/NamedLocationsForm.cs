/*
 * Lists every place in a file chosen by the user. openFile asks the plug-in manager for the file
 * filter and for the provider that reads the chosen file. The constructor reads all places up
 * front and then builds the window. Picking a coordinate format in the combo box sets the
 * renderer's format and rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dradevex.gui
{
	/// <summary>
	/// The places of a file, read by the location-provider plug-in PluginManagerNet picks for it,
	/// each with its coordinate in the format chosen above the list.
	/// </summary>
	public class NamedLocationsForm : AmForm
	{
		private List<INamedLocation> mLocations = new List<INamedLocation>();
		private CoordinateRenderer mRenderer = new CoordinateRenderer();
		private ComboBox mFormat = new ComboBox();
		private ListView mList = new ListView();

		/// <summary>
		/// Asks for a file among those the plug-ins read and shows its places.
		/// </summary>
		public static void openFile(Form owner)
		{
			try
			{
				// The filter combines the extensions of all location providers, and "all files" is
				// always offered after them.
				string filter = PluginManagerNet.getFileDialogExtentions(PluginManagerNet.me().getNamedLocationProviders());
				string file;
				using (var dialog = new OpenFileDialog())
				{
					dialog.Title = "Orte aus Datei";
					dialog.Filter = (filter != "" ? filter + "|" : "") + "Alle Dateien (*.*)|*.*";
					if (dialog.ShowDialog(owner) != DialogResult.OK) return;
					file = dialog.FileName;
				}

				TypeDescription_INamedLocationProvider provider = PluginManagerNet.me().getNamedLocationProvider(file);
				// No plug-in for the file: the user is told and no window is opened.
				if (provider == null)
				{
					AmMessageBox.Show("Kein Plug-in kann die Datei \"" + Path.GetFileName(file) + "\" lesen.", "Orte aus Datei");
					return;
				}
				var form = new NamedLocationsForm(file, provider);
				// Opened without waiting, so several place windows can stay open at once.
				form.Show(owner);
			}
			catch (Exception e)
			{
				Log.logErrorUi("Lesen der Orte fehlgeschlagen!\n\n", e);
			}
		}

		public NamedLocationsForm(string file, TypeDescription_INamedLocationProvider provider)
		{
			// All places are read before the provider is disposed, so the form never depends on
			// the open provider.
			using (INamedLocationProvider locations = provider.create(file))
			{
				INamedLocation location;
				while ((location = locations.moveNext()) != null) mLocations.Add(location);
			}

			Name = "NamedLocationsForm";
			Text = Path.GetFileName(file) + " (" + provider.getDescription() + ")";
			ClientSize = new Size(560, 360);

			mFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			mFormat.SetBounds(8, 8, 200, 21);
			mFormat.Items.AddRange(CoordinateRenderer.GetFormats());
			mFormat.SelectedIndexChanged += delegate
			{
				// Each format change re-renders all coordinates, because fillList rebuilds the
				// list from scratch.
				mRenderer.Format = ((CoordinateRenderer.FormatAndDescription)mFormat.SelectedItem).Format;
				fillList();
			};
			Controls.Add(mFormat);

			mList.View = View.Details;
			mList.FullRowSelect = true;
			mList.SetBounds(8, 36, 544, 316);
			mList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			mList.Columns.Add("Name", 160);
			mList.Columns.Add("Koordinate", 260);
			mList.Columns.Add("Beschreibung", 120);
			Controls.Add(mList);

			// Selecting the renderer's current format fires SelectedIndexChanged, which fills the
			// list the first time; if no format matches, the list stays empty until the user picks
			// one.
			foreach (CoordinateRenderer.FormatAndDescription f in mFormat.Items)
				if (f.Format == mRenderer.Format) mFormat.SelectedItem = f;
		}

		private void fillList()
		{
			mList.BeginUpdate();
			// Cleared first so a format change replaces the rows instead of adding to them.
			mList.Items.Clear();
			foreach (INamedLocation location in mLocations)
				mList.Items.Add(new ListViewItem(new[] { location.getName(), mRenderer.ToString(location.getCoordinate()), location.getDescription() }));
			mList.EndUpdate();
		}
	}
}
