/*
 * Shows a modal list of actions for one track file. The user can send the file to the phone
 * transfer form, save it under a new name with heights or waypoints optionally left out, or export
 * it as a temporary .kml and open it through the shell. Show loads the file into mTrack first and
 * opens the dialog only if loading succeeds. Enter, double click and the Ok button all go through
 * processSelection, which acts on the first selected item. Errors in processSelection are shown
 * and leave the dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using dradevex.util;


namespace dradevex.gui {
    public class ActionDialog : AmForm {
        private Track mTrack = new Track();
        private ListView mActions;
        private Button mCancel;
        private Button mOk;
        /// <summary>
        /// The second argument indexes the image list built in the constructor, in the order the
        /// images are added there.
        /// </summary>
        private ListViewItem mApemap = new ListViewItem("Auf's Mobiltlefon transferieren", 0);
        private ListViewItem mSave = new ListViewItem("Speichern unter... (Konvertieren)", 1);
        private ListViewItem mSaveNoHeight = new ListViewItem("Speichern unter (ohne Höhenmeter)...", 1);
        private ListViewItem mSaveNoWaypoints = new ListViewItem("Speichern unter (ohne Wegpunkte)...", 1);
        private ListViewItem mGoogleEarth = new ListViewItem("Mit Google Earth öffnen", 2);
        private ListViewItem mKompass = new ListViewItem("Mit Kompass öffnen", 3);
        /// <summary>
        /// Path given to Show. The transfer form uses it as its source, and the temporary .kml
        /// takes its base name.
        /// </summary>
        private string mCurFile;
        private Container components;

        public ActionDialog() {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;

            // One 36x36 list serves both the large and the small icon views, so each item's image
            // index is valid in either.
            var list = new ImageList();
            list.ImageSize = new Size(36, 36);
            list.ColorDepth = ColorDepth.Depth32Bit;
            list.Images.Add(Image.FromFile(ImageManager.getImageFolder("apemap.png")));
            list.Images.Add(Image.FromFile(ImageManager.getImageFolder("save.png")));
            list.Images.Add(Image.FromFile(ImageManager.getImageFolder("google_earth.png")));
            list.Images.Add(Image.FromFile(ImageManager.getImageFolder("kompass.png")));


            mActions.LargeImageList = list;
            mActions.SmallImageList = list;

            mApemap.Checked = true;
            mActions.Items.AddRange(
                new ListViewItem[] {
                    mApemap,
                    mSave,
                    mSaveNoHeight,
                    mSaveNoWaypoints,
                    mGoogleEarth
                });
            mActions.KeyDown += new KeyEventHandler(Actions_KeyDown);
            mActions.DoubleClick += new EventHandler(Actions_DoubleClick);
        }

        /// <summary>
        /// A loading error is reported and the dialog is not shown. ShowDialog blocks until an
        /// action or Abbrechen closes it.
        /// </summary>
        public void Show(string file) {
            Text = "ape@map - " + file;
            try {
                processFile(file);
            }
            catch (Exception ex) {
                Log.logErrorUi("Fehler beim laden von \""+file+"\"!\n\n" + ex);
                return;
            }
            //show dialog
            ShowDialog();
        }

        /// <summary>
        /// Returns the chosen path, or null if the user cancels. AddExtension appends the selected
        /// filter's extension when the typed name has none. start_dir and file_name are applied
        /// only when they are non-null.
        /// </summary>
        public static string getSaveFilename(string start_dir, string file_name, bool gpx_first) {
            var save = new SaveFileDialog();
            save.RestoreDirectory = true;
            save.Title = "ape@map - Track speichern";

            save.AddExtension = true;
            save.Filter = TrackStorageFactory.getTrackExtentionsStr(false, gpx_first);
            save.FilterIndex = 0;
            save.RestoreDirectory = true;
            if (file_name != null) {
                save.FileName = file_name;
            }
            if (start_dir != null) {
                save.InitialDirectory = start_dir;
            }
            if (save.ShowDialog() == DialogResult.OK) {
                return save.FileName;
            }
            return null;
        }

        /// <summary>
        /// Suggests the loaded track's name without its extension. Cancelling the dialog throws;
        /// processSelection catches and shows the error, so the action dialog stays open.
        /// </summary>
        private string saveTrack(string start_dir, bool noHeightMeters, bool noWaypoints) {
            string file_name = getSaveFilename(start_dir, Path.GetFileNameWithoutExtension(mTrack.FileName), false);
            if (file_name == null) {
                throw new Exception("Keinen Dateinamen ausgewählt!");
            }
            mTrack.save(file_name, noHeightMeters, noWaypoints);
            return file_name;
        }

        private void processFile(string file_name) {
            mCurFile = file_name;

            mTrack.load(file_name);
        }

        /// <summary>
        /// Brings the window to the foreground through the Win32 call each time it is activated.
        /// </summary>
        protected override void OnActivated(EventArgs e) {
            WinApi.SetForegroundWindow(this.Handle);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.mActions = new System.Windows.Forms.ListView();
            this.mCancel = new System.Windows.Forms.Button();
            this.mOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mActions
            // 
            this.mActions.GridLines = true;
            this.mActions.Location  = new System.Drawing.Point(8, 10);
            this.mActions.Size      = new System.Drawing.Size(344, 200);
            this.mActions.TabIndex  = 0;
            this.mActions.View      = System.Windows.Forms.View.List;
            this.mActions.SelectedIndexChanged += new System.EventHandler(this.mActions_SelectedIndexChanged);
            this.mActions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // mCancel
            // 
            this.mCancel.Location   = new System.Drawing.Point(144, 220);
            this.mCancel.Size       = new System.Drawing.Size(96, 32);
            this.mCancel.TabIndex   = 1;
            this.mCancel.Text       = "Abbrechen";
            this.mCancel.Click += new System.EventHandler(this.Cancel_Click);
            this.mCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // 
            // mOk
            // 
            this.mOk.Location   = new System.Drawing.Point(256, 220);
            this.mOk.Size       = new System.Drawing.Size(96, 32);
            this.mOk.TabIndex   = 2;
            this.mOk.Text       = "Ok";
            this.mOk.Click      += Actions_DoubleClick;
            this.mOk.Anchor     = AnchorStyles.Bottom | AnchorStyles.Right;
            // 
            // ActionDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(360, 300);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Controls.Add(this.mOk);
            this.Controls.Add(this.mCancel);
            this.Controls.Add(this.mActions);
            this.ClientSize = new System.Drawing.Size(430, 300);
            this.Text = "ape@map";
            this.ResumeLayout(false);
        }

        private void mActions_SelectedIndexChanged(object sender, EventArgs e) {

        }


        private void Actions_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                processSelection();
            }
        }
        private void Actions_DoubleClick(object sender, EventArgs e) {
            processSelection();
        }

        /// <summary>
        /// Keeps only the base name and swaps the extension, so tour.gpx becomes tour.kml in the
        /// user's temp folder.
        /// </summary>
        private static string getTempFile(string orig_file_name, string new_ext) {
            var dir = Path.GetTempPath();
            return Path.Combine(dir, Path.GetFileNameWithoutExtension(orig_file_name)) + new_ext;
        }

        private void processSelection() {
            try {
                var selItem = mActions.SelectedItems;
                if (selItem.Count <= 0) {
                    return;
                }
                // gib an das Handy weiter
                if (selItem[0] == mApemap) {
                    Close();
                    FileExplorerForm.CreateTrackTransferForm(mCurFile).ShowDialog();
                }
                else if (selItem[0] == mSave || selItem[0] == mSaveNoHeight || selItem[0] == mSaveNoWaypoints) {

                    bool noHeightMeters = (selItem[0] == mSaveNoHeight);
                    bool noWaypoints = (selItem[0] == mSaveNoWaypoints);
                    string dir = null;
                    // A missing setting throws. The exception is swallowed, so dir stays null and
                    // the save dialog starts in its own default folder.
                    try { dir = Properties.inst().getStringThrow("values", "last_save_dir"); }
                    catch (Exception) { }
                    var new_file = saveTrack(dir, noHeightMeters, noWaypoints);
                    // remember this dir
                    if (new_file != null) {
                        // The folder of a completed save becomes the starting folder next time.
                        Properties.inst().setString("values", "last_save_dir", Path.GetDirectoryName(new_file));
                    }
                    Close();
                }
                else if (selItem[0] == mGoogleEarth) {
                    showTrackInGoogleEarth(mTrack, mCurFile);
                    Close();
                }

            }
            catch (Exception ex) {
                // Only the exception message is shown, so the texts thrown by saveTrack and
                // showTrackInGoogleEarth reach the user unchanged.
                Log.logErrorUi(ex.Message);
            }
        }

        /// <summary>
        /// Writes the track, with heights and waypoints, to a temp .kml and opens it with whatever
        /// the shell associates with .kml. ShellExecute returns 32 or less on failure, and that
        /// result is turned into an exception.
        /// </summary>
        public static void showTrackInGoogleEarth(Track track, string file) {
            var new_file = getTempFile(file, ".kml");
            track.save(new_file, false, false);
            var result = WinApi.ShellExecute(IntPtr.Zero, "open", new_file, null, null, WinApi.SW_SHOWNORMAL);
            if ((int)result <= 32) {
                throw new Exception("Google Earth ist auf deinem Rechner nicht installiert!");
            }
        }

        /// <summary>
        /// Builds a two-point track at one coordinate, with a name label on the second point, and
        /// exports it to a temp file named after the string passed in.
        /// </summary>
        public static void showPointInGoogleEarth(Coordinate point) {
            var track = new Track(); 
            track.addTrackPoint(new TrackPoint(point));
            track.addTrackPoint(new TrackPoint(point) { Name = "ape@map" });
            showTrackInGoogleEarth(track, "ape@map");
        }

        private void Cancel_Click(object sender, EventArgs e) {
            Close();
        }
    }
}
