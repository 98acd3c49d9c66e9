/*
 * Builds a window with two FileExplorerTree panes: the local disk through DiskFileAccess, and a
 * phone through the IFileAccess that a found device or an FTP address yields. It copies files and
 * folders between them. The strategy configures both trees and names the start folders in the
 * constructor; its LocalChanged and RemoteChanged hooks run after each operation on that side.
 * Every transfer, new folder, rename and delete goes through runTask, which works on a background
 * thread and posts the outcome back to the window's thread. The device manager's DevicesChanged
 * callback is taken over while the form is open and handed back when it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using valderen.fileaccess;
using dradevex.Directories;
using dradevex.gui.FileExplorer;

namespace dradevex.gui
{
    /// <summary>
    /// Two-pane file explorer: this computer on the left, a phone on the right (a phone found on
    /// a drive, or the phone app's FTP server). Files and folders go across with resume; each pane
    /// can make, rename and delete entries. A strategy sets the starting folders and the order.
    /// The FTP address last connected to is kept in the setting [values] ftp_url.
    /// </summary>
    public class FileExplorerForm : AmForm
    {
        private readonly IFileExplorerFormUsageStrategy mStrategy;
        private readonly IApemapDeviceManager mDeviceManager;
        /// <summary>
        /// True when this form created its own manager; only then does the form start and stop it.
        /// </summary>
        private readonly bool mOwnsDeviceManager;
        /// <summary>
        /// The DevicesChanged handler that was set before the form took it over. Closing puts it
        /// back, so the main window keeps getting device changes.
        /// </summary>
        private Action<DevicChangedState, List<IApemapDevice>> mPreviousDevicesChanged;

        private FileExplorerTree mLocalTree;
        private FileExplorerTree mRemoteTree;
        private ComboBox mDevices;
        private TextBox mFtpUrl;
        private Button mConnect;
        private Button mUpload;
        private Button mDownload;
        private ProgressBar mProgress;
        private Label mStatus;
        /// <summary>
        /// Filled by InitializeComponent and createToolbar. setBusy disables all of these while
        /// runTask works, so a second operation can't start meanwhile.
        /// </summary>
        private readonly List<Control> mBusyControls = new List<Control>();
        /// <summary>
        /// The open phone or FTP access, null when there is none. showRemote and closeRemote are
        /// the only places that set it, and closeRemote disposes it.
        /// </summary>
        private IFileAccess mRemoteAccess;

        public static FileExplorerForm CreateTrackTransferForm(string trackFile)
        {
            return new FileExplorerForm(new TrackTransferStrategy(trackFile));
        }

        public static FileExplorerForm CreateFileTransferForm()
        {
            return new FileExplorerForm(new FileTransferStrategy());
        }

        /// <summary>
        /// Uses the phone search of the main window; without one (the explorer opened on its
        /// own) the form runs its own search while it is open.
        /// </summary>
        public FileExplorerForm(IFileExplorerFormUsageStrategy strategy)
            : this(strategy, Ralrivel.me() != null ? Ralrivel.me().DeviceManager : null)
        {
        }

        public FileExplorerForm(IFileExplorerFormUsageStrategy strategy, IApemapDeviceManager deviceManager)
        {
            mStrategy = strategy;
            mOwnsDeviceManager = deviceManager == null;
            mDeviceManager = deviceManager ?? new ApemapDeviceManager();
            InitializeComponent();

            // The strategy configures the trees before setAccess, so its SortEntries already
            // orders the first folder that setAccess reads.
            mStrategy.ConfigureLocalTree(mLocalTree);
            mStrategy.ConfigureRemoteTree(mRemoteTree);

            mLocalTree.setAccess(new DiskFileAccess(), mStrategy.getLocalRoot());
            // selectPath returns false on null, so nothing is selected when the strategy names no
            // file.
            mLocalTree.selectPath(mStrategy.getLocalFileToSelect());

            Load += (s, e) =>
            {
                // The callback is taken over in Load, after the window handle exists. The devices
                // known so far are shown at once, and a manager the form owns is started only
                // after the callback is in place.
                mPreviousDevicesChanged = mDeviceManager.DevicesChanged;
                mDeviceManager.DevicesChanged = onDevicesChanged;
                showDevices(mDeviceManager.getDevices());
                if (mOwnsDeviceManager) mDeviceManager.start();
            };
            FormClosed += (s, e) =>
            {
                // The callback is restored and the form's own search stopped before the remote
                // access is closed.
                mDeviceManager.DevicesChanged = mPreviousDevicesChanged;
                if (mOwnsDeviceManager) mDeviceManager.stop();
                closeRemote();
            };
        }

        /// <summary>
        /// WinForms docks the last added control first, so in each pane the label added last sits
        /// on top, the toolbar below it, and the Fill tree takes the rest. The close button is
        /// placed from the bottom panel's initial width and anchored right. The splitter is centred
        /// in Load, when the split has its final width. Listing the split container as busy
        /// disables both trees and toolbars during a task.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Datei-Explorer";
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterScreen;

            // this computer
            mLocalTree = new FileExplorerTree { Dock = DockStyle.Fill };
            Panel local = new Panel { Dock = DockStyle.Fill };
            local.Controls.Add(mLocalTree);
            local.Controls.Add(createToolbar(mLocalTree));
            local.Controls.Add(new Label { Text = "Computer", Dock = DockStyle.Top, Height = 28, TextAlign = ContentAlignment.MiddleLeft });

            // the phone
            mRemoteTree = new FileExplorerTree { Dock = DockStyle.Fill };
            mDevices = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(0, 3), Width = 200 };
            mDevices.SelectedIndexChanged += (s, e) => connectDevice(mDevices.SelectedItem as IApemapDevice);
            string lastUrl = Properties.inst().getString("values", "ftp_url");
            mFtpUrl = new TextBox { Text = String.IsNullOrEmpty(lastUrl) ? "ftp://" : lastUrl, Location = new Point(206, 3), Width = 140 };
            mConnect = new Button { Text = "Verbinden", Location = new Point(350, 2), Width = 80 };
            mConnect.Click += (s, e) => connectFtp(mFtpUrl.Text.Trim());
            Panel remoteTop = new Panel { Dock = DockStyle.Top, Height = 28 };
            remoteTop.Controls.AddRange(new Control[] { mDevices, mFtpUrl, mConnect });
            Panel remote = new Panel { Dock = DockStyle.Fill };
            remote.Controls.Add(mRemoteTree);
            remote.Controls.Add(createToolbar(mRemoteTree));
            remote.Controls.Add(remoteTop);

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(local);
            split.Panel2.Controls.Add(remote);

            // transfers and progress
            mUpload = new Button { Text = "Hochladen >>", Location = new Point(8, 8), Width = 130 };
            mUpload.Click += (s, e) => upload();
            mDownload = new Button { Text = "<< Herunterladen", Location = new Point(144, 8), Width = 130 };
            mDownload.Click += (s, e) => download();
            mProgress = new ProgressBar { Location = new Point(284, 10), Width = 300, Height = 20 };
            mStatus = new Label { Location = new Point(8, 38), Width = 760, Height = 20 };
            Button close = new Button { Text = "Schließen", Anchor = AnchorStyles.Top | AnchorStyles.Right, Width = 90 };
            close.Click += (s, e) => Close();
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 64 };
            bottom.Controls.AddRange(new Control[] { mUpload, mDownload, mProgress, mStatus, close });
            close.Location = new Point(bottom.Width - close.Width - 8, 8);

            Controls.Add(split);
            Controls.Add(bottom);
            Load += (s, e) => split.SplitterDistance = split.Width / 2;
            mBusyControls.AddRange(new Control[] { mUpload, mDownload, mDevices, mConnect, split });
        }

        private ToolStrip createToolbar(FileExplorerTree tree)
        {
            ToolStrip bar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            // The handlers capture the tree passed in, so each toolbar acts only on its own pane.
            bar.Items.Add(new ToolStripButton("Neuer Ordner", null, (s, e) => makeFolder(tree)));
            bar.Items.Add(new ToolStripButton("Umbenennen", null, (s, e) => rename(tree)));
            bar.Items.Add(new ToolStripButton("Löschen", null, (s, e) => delete(tree)));
            bar.Items.Add(new ToolStripButton("Aktualisieren", null, (s, e) => tree.refreshSelectedFolder()));
            mBusyControls.Add(bar);
            return bar;
        }

        #region devices

        private void onDevicesChanged(DevicChangedState state, List<IApemapDevice> devices)
        {
            if (!IsHandleCreated || IsDisposed) return;
            // Runs on the device manager's thread. BeginInvoke hands the update to the window's
            // thread without waiting, and IsDisposed is checked again there because the form can
            // close in between.
            BeginInvoke(new MethodInvoker(() =>
            {
                if (IsDisposed) return;
                if (state == DevicChangedState.StillTrying)
                    mStatus.Text = "Suche Handys...";
                else
                    showDevices(devices);
            }));
        }

        private void showDevices(List<IApemapDevice> devices)
        {
            // The previous choice, else the manager's current device, is found again in the new
            // list by IndexOf; if it is gone, the first device is chosen.
            IApemapDevice selected = mDevices.SelectedItem as IApemapDevice ?? mDeviceManager.getCurrentDevice();
            mDevices.BeginUpdate();
            mDevices.Items.Clear();
            foreach (IApemapDevice dev in devices)
                mDevices.Items.Add(dev);
            mDevices.EndUpdate();

            if (devices.Count == 0)
            {
                mStatus.Text = "Kein Handy gefunden.";
                return;
            }
            int index = selected != null ? devices.IndexOf(selected) : -1;
            // The list was cleared, so SelectedIndex changes from -1 and SelectedIndexChanged
            // calls connectDevice. The call below only acts when that left no access open, for
            // instance because reading the phone failed.
            mDevices.SelectedIndex = index >= 0 ? index : 0;
            if (mRemoteAccess == null)
                connectDevice(mDevices.SelectedItem as IApemapDevice);
        }

        private void connectDevice(IApemapDevice device)
        {
            if (device == null) return;
            // A device that is already current and shown is not reconnected, so a refreshed device
            // list doesn't reload the tree.
            if (mRemoteAccess != null && device.Equals(mDeviceManager.getCurrentDevice()) && mRemoteTree.Nodes.Count > 0)
                return;
            mDeviceManager.setCurrentDevice(device);
            try
            {
                showRemote(device.createDirectAccess(null), device.getRootDir());
                mStatus.Text = device.ToString();
            }
            catch (Exception ex)
            {
                Log.logErrorUi("Handy nicht lesbar: ", ex);
            }
        }

        private void connectFtp(string url)
        {
            try
            {
                closeRemote();
                mDeviceManager.setCurrentDevice(null);
                // With no device selected, SelectedIndexChanged passes null, and connectDevice
                // returns at once.
                mDevices.SelectedIndex = -1;
                FtpFileAccess ftp = new FtpFileAccess(url);
                showRemote(ftp, ftp.getRoots()[0].FullPathName);
                mStatus.Text = url;
                // The address is stored only after the connection worked, so a failing address is
                // not remembered.
                Properties.inst().setString("values", "ftp_url", url);
            }
            catch (Exception ex)
            {
                Log.logErrorUi("Keine Verbindung zu \"" + url + "\": ", ex);
            }
        }

        private void showRemote(IFileAccess access, string root)
        {
            closeRemote();
            mRemoteAccess = access;
            mRemoteTree.setAccess(access, root);
            string start = mStrategy.getRemoteRoot();
            // The strategy's start folder is relative to the access's root. selectPath turns any
            // backslashes that Path.Combine inserts into '/' before comparing.
            if (start != null)
                mRemoteTree.selectPath(Path.Combine(root, start));
        }

        private void closeRemote()
        {
            if (mRemoteAccess == null) return;
            // The tree is emptied before the access is disposed. A failing Dispose is only logged,
            // so the field is cleared in any case.
            mRemoteTree.setAccess(null, null);
            try
            {
                mRemoteAccess.Dispose();
            }
            catch (Exception ex)
            {
                Log.logErrorNoUi("closeRemote " + ex);
            }
            mRemoteAccess = null;
        }

        #endregion

        #region transfers and entries

        private void upload()
        {
            FileEntry source = mLocalTree.SelectedEntry;
            FileEntry target = mRemoteTree.SelectedFolder;
            if (source == null || target == null)
            {
                AmMessageBox.Show("Bitte links eine Datei oder einen Ordner und rechts einen Zielordner wählen.");
                return;
            }
            // The access is captured in a local, so the background work keeps the access that was
            // open when the task started. The target is the chosen folder plus the source's own
            // name.
            IFileAccess remote = mRemoteAccess;
            runTask("Hochladen: " + source.Name, progress =>
                remote.uploadFolderOrFileMulti(new[] { source.FullPathName }, new[] { Path.Combine(target.FullPathName, source.Name) }, null, progress),
                () => changed(mRemoteTree));
        }

        private void download()
        {
            FileEntry source = mRemoteTree.SelectedEntry;
            FileEntry target = mLocalTree.SelectedFolder;
            if (source == null || target == null)
            {
                AmMessageBox.Show("Bitte rechts eine Datei oder einen Ordner und links einen Zielordner wählen.");
                return;
            }
            IFileAccess remote = mRemoteAccess;
            string localPath = Path.Combine(target.FullPathName, source.Name);
            runTask("Herunterladen: " + source.Name, progress =>
            {
                // A single file's progress uses the entry's listed FileSize as the total: 512
                // bytes done of 2048 shows 25%.
                if (source.IsDirectory)
                    remote.downloadFolder(source.FullPathName, localPath, progress);
                else
                    remote.download(source.FullPathName, localPath, (file, cur, total) => progress(file, cur, source.FileSize));
            }, () => changed(mLocalTree));
        }

        private void makeFolder(FileExplorerTree tree)
        {
            FileEntry folder = tree.SelectedFolder;
            if (folder == null) return;
            string name = askName("Neuer Ordner", "Name des neuen Ordners:", "");
            if (String.IsNullOrEmpty(name)) return;
            runTask("Neuer Ordner: " + name, progress => tree.FileAccess.createDirectory(folder, name),
                () => changed(tree));
        }

        private void rename(FileExplorerTree tree)
        {
            FileEntry entry = tree.SelectedEntry;
            // Roots are left out of renaming and deleting.
            if (entry == null || entry is RootEntry) return;
            string name = askName("Umbenennen", "Neuer Name für \"" + entry.Name + "\":", entry.Name);
            if (String.IsNullOrEmpty(name) || name == entry.Name) return;
            // Selecting the parent first makes refreshSelectedFolder reread the folder that holds
            // the entry. If a renamed or deleted folder were still selected, it would reread that
            // folder itself.
            tree.SelectedNode = tree.SelectedNode.Parent;
            runTask("Umbenennen: " + entry.Name, progress => tree.FileAccess.renameEntry(entry, name),
                () => changed(tree));
        }

        private void delete(FileExplorerTree tree)
        {
            FileEntry entry = tree.SelectedEntry;
            if (entry == null || entry is RootEntry) return;
            if (AmMessageBox.Show("\"" + entry.Name + "\" wirklich löschen?", "Löschen", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            tree.SelectedNode = tree.SelectedNode.Parent;
            runTask("Löschen: " + entry.Name, progress => tree.FileAccess.delete(entry, progress),
                () => changed(tree));
        }

        /// <summary>
        /// Shows the pane's folder anew and tells the strategy's hook of that side, if set.
        /// </summary>
        private void changed(FileExplorerTree tree)
        {
            tree.refreshSelectedFolder();
            Action hook = tree == mLocalTree ? mStrategy.LocalChanged : mStrategy.RemoteChanged;
            if (hook != null)
                hook();
        }

        /// <summary>
        /// Runs work on a background thread with the controls locked and the progress shown; an
        /// error is shown to the user. done runs on the window's thread afterwards, either way.
        /// </summary>
        private void runTask(string title, Action<Action<string, long, long>> work, Action done)
        {
            setBusy(true);
            mStatus.Text = title;
            mProgress.Value = 0;
            Action<string, long, long> progress = (file, cur, total) =>
            {
                // Computed on the worker thread and capped at 100; an unknown total (0 or less)
                // shows 0. Example: 3 of 4 gives 75.
                int percent = total > 0 ? (int)Math.Min(100, cur * 100 / total) : 0;
                // BeginInvoke needs the window's handle, so no progress is posted after the form
                // is disposed.
                if (IsDisposed) return;
                BeginInvoke(new MethodInvoker(() =>
                {
                    mProgress.Value = percent;
                    mStatus.Text = title + "  " + file + "  " + percent + "%";
                }));
            };
            Thread thread = new Thread(() =>
            {
                Exception error = null;
                try
                {
                    work(progress);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                if (IsDisposed) return; // closed meanwhile
                BeginInvoke(new MethodInvoker(() =>
                {
                    // Controls are unlocked before done runs. An exception from done is only
                    // logged, so the error from the work itself is still reported afterwards.
                    setBusy(false);
                    mProgress.Value = error == null ? 100 : 0;
                    mStatus.Text = title + (error == null ? "  fertig" : "  fehlgeschlagen");
                    try
                    {
                        done();
                    }
                    catch (Exception ex)
                    {
                        Log.logErrorNoUi(ex.ToString());
                    }
                    if (error != null)
                        Log.logErrorUi(title + " fehlgeschlagen: ", error);
                }));
            });
            // A background thread doesn't keep the process running after the windows close, even
            // in the middle of a transfer.
            thread.IsBackground = true;
            thread.Start();
        }

        private void setBusy(bool busy)
        {
            UseWaitCursor = busy;
            // The close button isn't in the list, so the window can still be closed while a task
            // runs.
            foreach (Control c in mBusyControls)
                c.Enabled = !busy;
        }

        private string askName(string caption, string text, string initial)
        {
            using (Form dialog = new Form())
            {
                dialog.Text = caption;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ShowInTaskbar = false;
                dialog.ClientSize = new Size(320, 100);
                Label label = new Label { Text = text, Location = new Point(10, 10), Width = 300 };
                TextBox box = new TextBox { Text = initial, Location = new Point(10, 34), Width = 300 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(150, 66) };
                Button cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(234, 66) };
                dialog.Controls.AddRange(new Control[] { label, box, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                // ShowDialog(this) centres the dialog on the explorer. The text is trimmed, and
                // null means the user cancelled.
                return dialog.ShowDialog(this) == DialogResult.OK ? box.Text.Trim() : null;
            }
        }

        #endregion
    }
}
