/*
 * Exports a map from another program's message to a phone. ShowDialog lists the message's scale
 * steps and the phones, and the user picks a name, steps and tile layout. exportClicked then runs
 * export on a background task: cutSteps builds one numbered folder per step in a temporary folder,
 * and the whole folder is uploaded to the phone's map folder. After the upload, the method waits
 * for the device's post-transfer action to finish. The checked boxes in mSteps map to steps by
 * index, so they must stay in the order getSteps returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using dradevex.Directories;
using dradevex.map;
using valderen.fileaccess;

namespace dradevex.gui
{
	/// <summary>
	/// Puts a map on a phone: the scale steps of the export message (scalestep0, scalestep1, ...,
	/// area, mapname) are cut into 256-pixel tiles, each step in a folder "name/N" with its map.mf
	/// and the tiles in a folder, a zip or one picture, and copied into the phone's map folder.
	/// </summary>
	public class MobilephoneExportMapForm : AmForm
	{
		public enum ContainerKind { Folder, Zip, SingleImage }

		public const int TileSize = 256;

		/// <summary>
		/// Toggles the extended panel and has its text switched by showExtended.
		/// </summary>
		public Button mBtnExtended;
		private ComboBox mDevice = new ComboBox();
		private TextBox mName = new TextBox();
		private Label mNameHint = new Label();
		private Panel mExtended = new Panel();
		private CheckedListBox mSteps = new CheckedListBox();
		private RadioButton mFolder = new RadioButton();
		private RadioButton mZip = new RadioButton();
		private RadioButton mSingle = new RadioButton();
		private Button mExport = new Button();
		private ParameterHash mHash;
		/// <summary>
		/// Device index passed to ShowDialog; fillDevices reads it after the dialog's state is
		/// reset.
		/// </summary>
		private int mPreselected;

		public MobilephoneExportMapForm()
		{
			Text = "Karte auf das Handy exportieren";
			ClientSize = new Size(460, 150);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(new Label() { Text = "Handy:", Location = new Point(8, 12), AutoSize = true });
			mDevice.SetBounds(90, 8, 362, 21);
			mDevice.DropDownStyle = ComboBoxStyle.DropDownList;
			Controls.Add(mDevice);
			Controls.Add(new Label() { Text = "Kartenname:", Location = new Point(8, 42), AutoSize = true });
			mName.SetBounds(90, 38, 362, 21);
			mName.MaxLength = 60;
			// The name is cleaned as soon as the box loses focus, so the user sees the adapted
			// text before exporting.
			mName.Leave += (s, e) => checkName();
			Controls.Add(mName);
			mNameHint.SetBounds(90, 62, 362, 30);
			mNameHint.ForeColor = Color.DarkRed;
			Controls.Add(mNameHint);

			mBtnExtended = new Button() { Text = "Erweitert >>", Location = new Point(8, 116), Size = new Size(100, 26) };
			mBtnExtended.Click += (s, e) => showExtended(!mExtended.Visible);
			mExport.Text = "Exportieren";
			mExport.SetBounds(262, 116, 100, 26);
			mExport.BackColor = Color.Green;
			mExport.ForeColor = Color.White;
			mExport.Click += (s, e) => exportClicked();
			Button cancel = new Button() { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(368, 116), Size = new Size(84, 26) };
			CancelButton = cancel;
			Controls.AddRange(new Control[] { mBtnExtended, mExport, cancel });

			// Sits just below the basic area (height 150), so showExtended only has to grow the
			// client height to 320 to reveal it.
			mExtended.SetBounds(0, 150, 460, 170);
			mExtended.Visible = false;
			mExtended.Controls.Add(new Label() { Text = "Zoomstufen:", Location = new Point(8, 4), AutoSize = true });
			mSteps.SetBounds(8, 22, 280, 140);
			mSteps.CheckOnClick = true;
			mExtended.Controls.Add(mSteps);
			mFolder.Text = "Kacheln in Ordnern";
			mFolder.SetBounds(300, 22, 160, 22);
			mFolder.Checked = true;
			mZip.Text = "Kacheln als Zip";
			mZip.SetBounds(300, 46, 160, 22);
			mSingle.Text = "Ein Bild";
			mSingle.SetBounds(300, 70, 160, 22);
			mExtended.Controls.AddRange(new Control[] { mFolder, mZip, mSingle });
			Controls.Add(mExtended);
		}

		private void showExtended(bool show)
		{
			mExtended.Visible = show;
			// 150 is the basic height; 320 adds the 170 pixels of the extended panel.
			ClientSize = new Size(460, show ? 320 : 150);
			mBtnExtended.Text = show ? "<< Einfach" : "Erweitert >>";
		}

		/// <summary>
		/// Shows the export of the message's map; device is the index of the phone to choose
		/// first, -1 for the phone in use.
		/// </summary>
		public DialogResult ShowDialog(ParameterHash hash, int device)
		{
			mHash = hash;
			mPreselected = device;
			// Items are added in getSteps order and all start checked; exportClicked relies on
			// item i matching step i.
			mSteps.Items.Clear();
			foreach (ParameterHash step in getSteps(hash))
				mSteps.Items.Add(step.GetString("name") + " - " + step.GetString("desc"), true);
			string suggestion = "";
			// Falls back to "Karte" when the message has no mapname, and the validator turns it
			// into a usable suggestion.
			NameValidator.generateMapNameSuggestion(hash.GetString("mapname") ?? "Karte", ref suggestion);
			mName.Text = suggestion;
			mNameHint.Text = "";
			fillDevices();
			showExtended(false);
			Form owner = Ralrivel.me();
			// Centres on the visible main window when there is one; otherwise the dialog is shown
			// without an owner.
			return owner != null && owner.Visible && owner != this ? ShowDialog(owner) : ShowDialog();
		}

		/// <summary>
		/// Blocks the calling thread until the window exists, so another thread may Invoke on it.
		/// </summary>
		public void WaitUntilHandleCreated()
		{
			// Polls every 20 ms and also gives up once the form is disposed, so a closed form
			// cannot keep the caller waiting forever.
			while (!IsHandleCreated && !IsDisposed)
				Thread.Sleep(20);
		}

		private void fillDevices()
		{
			mDevice.Items.Clear();
			// Without the main window there is no device manager, and the list stays empty, which
			// exportClicked reports as no phone found.
			IApemapDeviceManager manager = Ralrivel.me() != null ? Ralrivel.me().DeviceManager : null;
			if (manager == null)
				return;
			foreach (IApemapDevice dev in manager.getDevices())
				mDevice.Items.Add(dev);
			// A valid preselected index wins; otherwise the manager's current phone is chosen, and
			// failing both the first phone is selected.
			if (mPreselected >= 0 && mPreselected < mDevice.Items.Count)
				mDevice.SelectedIndex = mPreselected;
			else if (manager.getCurrentDevice() != null)
				mDevice.SelectedItem = manager.getCurrentDevice();
			if (mDevice.SelectedIndex < 0 && mDevice.Items.Count > 0)
				mDevice.SelectedIndex = 0;
		}

		/// <summary>
		/// Puts the cleaned name into the box and tells what was changed; true when the name was
		/// fine as given.
		/// </summary>
		private bool checkName()
		{
			string adapted = "";
			bool ok = NameValidator.validateMapName(mName.Text, ref adapted);
			mNameHint.Text = ok ? "" : "Der Name wurde angepasst (nur A-Z, a-z, 0-9, _ und höchstens " + NameValidator.MaxMapNameLength + " Zeichen).";
			// The box always receives the adapted name, even when it was already valid.
			mName.Text = adapted;
			return ok;
		}

		private void exportClicked()
		{
			IApemapDevice dev = mDevice.SelectedItem as IApemapDevice;
			if (dev == null)
			{
				AmMessageBox.Show("Es wurde kein Handy mit der Karten-App gefunden.", Text);
				return;
			}
			// A name that had to be adapted stops the export, so the user can see the change and
			// press the button again.
			if (!checkName() || mName.Text.Trim().Length == 0)
				return;
			ContainerKind kind = mZip.Checked ? ContainerKind.Zip : mSingle.Checked ? ContainerKind.SingleImage : ContainerKind.Folder;
			// Filters by index, which only works because mSteps was filled from the same
			// getSteps(mHash) list in the same order.
			List<ParameterHash> steps = getSteps(mHash).Where((s, i) => mSteps.GetItemChecked(i)).ToList();
			string name = mName.Text.Trim();
			try
			{
				// Blocks until the background export ends; an exception from export surfaces here
				// and skips the success message.
				GuiTools.ExecuteBackgroundTaskWait(this, "Die Karte wird auf das Handy kopiert...", () => export(mHash, steps, name, kind, dev));
				AmMessageBox.Show("Die Karte \"" + name + "\" ist jetzt auf dem Handy.", Text);
				// Setting the result closes the modal dialog; on failure the dialog stays open for
				// another try.
				DialogResult = DialogResult.OK;
			}
			catch (Exception e)
			{
				// Logs the inner exception when the background task wrapped one, so the message
				// names the real cause.
				Log.logErrorUi("Export fehlgeschlagen: ", e.InnerException ?? e);
			}
		}

		/// <summary>
		/// The "scalestepN" values of the message in order, each parsed into its parts.
		/// </summary>
		public static List<ParameterHash> getSteps(ParameterHash hash)
		{
			List<ParameterHash> steps = new List<ParameterHash>();
			// Stops at the first missing index: with scalestep0, scalestep1 and scalestep3 only
			// two steps are returned, and with no scalestep0 the list is empty.
			for (int i = 0; hash.ContainsKey("scalestep" + i); i++)
				steps.Add(new ParameterHash(hash.GetString("scalestep" + i)));
			return steps;
		}

		/// <summary>
		/// Cuts the steps into a temporary folder and copies it to the phone's map folder.
		/// </summary>
		public static void export(ParameterHash hash, List<ParameterHash> steps, string name, ContainerKind kind, IApemapDevice dev)
		{
			string local = Path.Combine(TempFolder.getTempFolder(), "export", name);
			// Removes leftovers of an earlier export with the same name, so old step folders are
			// not uploaded again.
			if (Directory.Exists(local))
				Directory.Delete(local, true);
			ApemapInfo info = dev.getInfo();
			// A phone that gives no info gets limits of 0, which cutSteps treats as no limit.
			cutSteps(hash, steps, name, kind, local, info != null ? info.getRestrictionMaxMapWidth() : 0, info != null ? info.getRestrictionMaxMapHeight() : 0);
			string remote = Path.Combine(ApemapDriveManagement.getApeMapMapsDirectoryName(), name);
			using (IFileAccess access = dev.createDirectAccess(null))
				access.uploadFolder(local, remote, null, (file, done, total) => { });
			Exception post = null;
			ManualResetEvent finished = new ManualResetEvent(false);
			// The action reports its end through the callback; the event turns that into a
			// blocking wait so export only returns once the phone side is done.
			dev.startPostTransferAction(new string[] { remote }, e => { post = e; finished.Set(); }, (f, d, t) => { });
			finished.WaitOne();
			// A failure in the post-transfer action is rethrown on this thread and reaches
			// exportClicked's handler.
			if (post != null)
				throw post;
		}

		/// <summary>
		/// Writes each step into local/N: map.mf and the tiles of the message's area, scaled by the
		/// step's factor. A step larger than the phone allows (maxWidth, maxHeight; 0 for no
		/// limit) stops the export.
		/// </summary>
		public static void cutSteps(ParameterHash hash, List<ParameterHash> steps, string name, ContainerKind kind, string local, int maxWidth, int maxHeight)
		{
			// When the message has no KoamArea_t under "area", area is null and every step uses
			// its whole map.
			KoamArea_t area = hash["area"] as KoamArea_t;
			for (int i = 0; i < steps.Count; i++)
			{
				// Folders are named by position in the steps list (0, 1, ...), not by step name.
				string stepDir = Path.Combine(local, i.ToString(CultureInfo.InvariantCulture));
				Directory.CreateDirectory(stepDir);
				cutStep(steps[i], area, name, kind, stepDir, maxWidth, maxHeight);
			}
		}

		private static void cutStep(ParameterHash step, KoamArea_t area, string name, ContainerKind kind, string stepDir, int maxWidth, int maxHeight)
		{
			// Throws when the step names no map file, which aborts the whole export.
			string file = step.GetStringThrow("externalmapfile");
			MapEntry map = new MapEntry(file);
			string image = map.get("MapImage");
			if (image == null)
				throw new InvalidDataException("Die Karte " + file + " nennt kein Kartenbild (MapImage).");
			// Defaults to 1.0, so a step without "scale" keeps the cropped size unchanged.
			double factor = step.getDouble("scale", 1.0);
			Coordinate tl = map.TopLeft, br = map.BottomRight;
			// Intersects map and area: the top edge is the lower of the two tops (smaller
			// latitude), the left edge the more eastern of the two (larger longitude), and the
			// bottom and right edges are chosen the same way.
			if (area != null)
			{
				tl = new Coordinate(Math.Min(tl.getLatitude(), area.mTopLeft.getLatitude()), Math.Max(tl.getLongitude(), area.mTopLeft.getLongitude()), 0);
				br = new Coordinate(Math.Max(br.getLatitude(), area.mBottomRight.getLatitude()), Math.Min(br.getLongitude(), area.mBottomRight.getLongitude()), 0);
			}
			using (Bitmap src = new Bitmap(Path.Combine(Path.GetDirectoryName(file), image)))
			{
				// Degrees per pixel, derived from the map's own corners and not from the cropped
				// ones.
				double lonPerPx = (map.BottomRight.getLongitude() - map.TopLeft.getLongitude()) / src.Width;
				double latPerPx = (map.TopLeft.getLatitude() - map.BottomRight.getLatitude()) / src.Height;
				// Converts the corners to pixels: with the map spanning longitude 10.0 to 11.0
				// over 1000 pixels, tl at 10.2 and br at 10.7 give left 200 and right 700.
				Rectangle crop = Rectangle.FromLTRB(
					(int)Math.Round((tl.getLongitude() - map.TopLeft.getLongitude()) / lonPerPx),
					(int)Math.Round((map.TopLeft.getLatitude() - tl.getLatitude()) / latPerPx),
					(int)Math.Round((br.getLongitude() - map.TopLeft.getLongitude()) / lonPerPx),
					(int)Math.Round((map.TopLeft.getLatitude() - br.getLatitude()) / latPerPx));
				// Clamps the crop to the image; an area outside the map leaves an empty crop.
				crop.Intersect(new Rectangle(0, 0, src.Width, src.Height));
				// At least 1 pixel, so an empty crop still produces a 1x1 map; a 500-pixel crop at
				// factor 0.5 gives 250.
				int width = Math.Max(1, (int)Math.Round(crop.Width * factor));
				int height = Math.Max(1, (int)Math.Round(crop.Height * factor));
				// A limit of 0 disables the check on that side.
				if ((maxWidth > 0 && width > maxWidth) || (maxHeight > 0 && height > maxHeight))
					throw new InvalidDataException("Die Zoomstufe " + step.GetString("name") + " ist mit " + width + "x" + height
						+ " Pixeln größer als das Handy erlaubt (" + maxWidth + "x" + maxHeight + ").");
				// Ceiling division: 250 pixels gives (250+255)/256 = 1 column and 600 gives 3.
				int cols = (width + TileSize - 1) / TileSize;
				int rows = (height + TileSize - 1) / TileSize;
				string tiles = Path.Combine(stepDir, "tiles.png");
				Dictionary<string, string> properties;
				using (Bitmap scaled = new Bitmap(width, height))
				{
					using (Graphics g = Graphics.FromImage(scaled))
						g.DrawImage(src, new Rectangle(0, 0, width, height), crop, GraphicsUnit.Pixel);
					// The container chosen by kind receives every tile through addTiled; it is
					// disposed before map.mf is written, and its properties and file name are read
					// inside the block.
					using (ITileContainer container = createContainer(kind, tiles, cols, rows))
					{
						for (int y = 0; y < rows; y++)
						{
							for (int x = 0; x < cols; x++)
							{
								using (Bitmap tile = new Bitmap(TileSize, TileSize))
								using (MemoryStream ms = new MemoryStream())
								{
									using (Graphics g = Graphics.FromImage(tile))
									{
										// Edge tiles are not full 256x256 images of the map, so
										// each tile starts white before its part of the scaled
										// image is drawn.
										g.Clear(Color.White);
										g.DrawImage(scaled, new Rectangle(0, 0, TileSize, TileSize), new Rectangle(x * TileSize, y * TileSize, TileSize, TileSize), GraphicsUnit.Pixel);
									}
									tile.Save(ms, ImageFormat.Png);
									container.addTiled(ms, x, y);
								}
							}
						}
						properties = container.getProperties();
						tiles = container.getFileName();
					}
				}
				List<string> mf = new List<string>() {
					"Version=2",
					"MapNickName=" + name + (step.GetString("name") == "1:1" ? "" : " " + step.GetString("name")),
					"MapName=" + name,
					"MapPrefix=map",
					"MapPath=" + Path.GetFileName(tiles),
					"MapWidth=" + width,
					"MapHeight=" + height,
					"RefPointTopLeftLat=" + Coordinate.convert(tl.getLatitude()),
					"RefPointTopLeftLon=" + Coordinate.convert(tl.getLongitude()),
					"RefPointTopRightLat=" + Coordinate.convert(tl.getLatitude()),
					"RefPointTopRightLon=" + Coordinate.convert(br.getLongitude()),
					"RefPointBottomRightLat=" + Coordinate.convert(br.getLatitude()),
					"RefPointBottomRightLon=" + Coordinate.convert(br.getLongitude()),
					"TiledColumns=" + cols,
					"TiledRows=" + rows,
					"TiledWidth=" + TileSize,
					"TiledHeight=" + TileSize,
					"LogicalScale=" + step.GetString("logicalscale"),
				};
				if (properties != null)
					mf.AddRange(properties.Select(p => p.Key + "=" + p.Value));
				File.WriteAllLines(Path.Combine(stepDir, "map.mf"), mf);
			}
		}

		private static ITileContainer createContainer(ContainerKind kind, string file, int cols, int rows)
		{
			switch (kind)
			{
				case ContainerKind.Zip: return new XZipTileContainer(file, cols, rows);
				case ContainerKind.SingleImage: return new SingleImageTileContainer(file, cols, rows);
				// Anything other than Zip or SingleImage produces the folder container.
				default: return new DirectoryTileContainer(file, cols, rows);
			}
		}
	}
}
