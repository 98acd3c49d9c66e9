/*
 * Scans folders or removable drives for map files on a background thread, shows them in a tree
 * grouped by vendor, and passes a chosen map set to a phone export dialog. The constructor sets
 * the vendor bit mask and the checkboxes, then calls search(). search() stops any running scan,
 * resets the tree to a fresh root and starts a ProtectedThread running searchSync. For each
 * existing path, searchSync calls tryFillGvg and/or tryFillSwiss according to the mask, and
 * worker-side UI updates go through ControlEx. Selecting a node resolves it via getMapEntries,
 * which enables Start, and mStart_Click turns the resolved entries into a KoamMapExportEx_t.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using amgui;
using dradevex.util;
using dradevex.Threading;
using dradevex.gui;
using dradevex.io;
using dradevex.map;

namespace dradevex
{
	/// <summary>
	/// Zusammendfassung für MapTree.
	/// </summary>
	public class MapTree : AmForm
	{
		/// <summary>
		/// Bit flags that combine with |, e.g. Kompass|Alpenverein = 0x05; the constructor and the
		/// scan test single bits with &amp;.
		/// </summary>
		public enum MapVendor_t
		{
			eMapVendorKompass=0x01,
			eMapVendorSwiss=0x02,
			eMapVendorAlpenverein=0x04
		}
		private TreeView treeView1;
		private TreeNode root;
		/// <summary>
		/// Vendor group nodes are created on demand by getVendorNode and reset to null by search()
		/// before each scan, so every scan builds new groups under its new root.
		/// </summary>
		private TreeNode kompass;
		private TreeNode alpenverein;
		private TreeNode swisstopo;
		private Button mStart;
		private Button mCancel;
		private ImageList imageList1;
		private Label info;
		private Button mLocSearch;
		private Label mLoc;
		private System.Windows.Forms.ProgressBar mProgress;
		private System.Windows.Forms.Label mProgressText;
		private Button mSearchCancel;
		private System.ComponentModel.IContainer components;
		private Button button1;
		/// <summary>
		/// Current vendor mask: the checkbox handlers change it, and searchSync and tryFillGvg read
		/// it on the worker thread.
		/// </summary>
		private MapVendor_t mVendors;
		/// <summary>
		/// Set by searchCDBtn_Click and cleared at the end of searchSync, so a drive scan applies
		/// to one run only.
		/// </summary>
		private bool mSearchRemoveableDrives;
		private ProtectedThread mSearchThread;
		/// <summary>
		/// Cooperative stop request, set by the cancel button or by search() and checked by the
		/// scan loops between files and between paths.
		/// </summary>
		private bool mStopSearch;
		private Button searchBtn;
		private Button searchCDBtn;
		private INamedLocation mLocation;
  private System.Windows.Forms.Panel groupBox1;
  private System.Windows.Forms.CheckBox chkAv;
  private System.Windows.Forms.CheckBox chkSwiss;
  private System.Windows.Forms.CheckBox chkKompass;
  private System.Windows.Forms.Label label1;

		/// <summary>
		/// Returns the group node for one vendor, creating it and attaching it under root on first
		/// use; image indices 4, 3 and 1 follow the order the constructor adds icons. A combined
		/// value such as 0x03 matches no case and returns root.
		/// </summary>
		private TreeNode getVendorNode(MapVendor_t v)
		{
			switch(v)
			{
				case MapVendor_t.eMapVendorKompass:
					if(kompass==null)
					{
						kompass = new TreeNode("Kompass",4,4);
						ControlEx.addTreeViewNode(this,root,kompass);
					}
					return kompass;
				case MapVendor_t.eMapVendorSwiss:
					if(swisstopo==null)
					{
						swisstopo = new TreeNode("Swiss Map",3,3);
						ControlEx.addTreeViewNode(this,root,swisstopo);
					}
					return swisstopo;
				case MapVendor_t.eMapVendorAlpenverein:
					if(alpenverein==null)
					{
						alpenverein = new TreeNode("Alpenverein",1,1);
						ControlEx.addTreeViewNode(this,root,alpenverein);
					}
					return alpenverein;
				default:
					return root;
			}
		}
		public MapTree(MapVendor_t v)
		{
			mVendors = v;
			
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			
			// Replaces the designer's 16x16 size before any image is added; the add order fixes
			// indices 0 to 4, which the TreeNode constructors in this class refer to.
			imageList1.ImageSize = new Size(24,24);
			imageList1.Images.Add(dradevex.util.ImageManager.me().GetIcon("map24.png"));
			imageList1.Images.Add(dradevex.util.ImageManager.me().GetIcon("av24.png"));
			imageList1.Images.Add(dradevex.util.ImageManager.me().GetIcon("apemap24.png"));
			imageList1.Images.Add(dradevex.util.ImageManager.me().GetIcon("swiss24.png"));
			imageList1.Images.Add(dradevex.util.ImageManager.me().GetIcon("kompass24.png"));
			// Start stays disabled until a selection resolves to at least one map entry.
			mStart.Enabled = false;
			
			// Launch scan
			chkKompass.Checked	= ((v&MapVendor_t.eMapVendorKompass)>0);
			chkSwiss.Checked	= ((v&MapVendor_t.eMapVendorSwiss)>0);
			chkAv.Checked		= ((v&MapVendor_t.eMapVendorAlpenverein)>0);
			// Setting Checked above raises the CheckedChanged handlers, which write the same bits
			// back into mVendors; the scan then starts at once.
			search();
		}
		private void search()
		{
			// Only one scan runs at a time: a live worker is asked to stop and given 2 s, then
			// aborted and given 1 s more; if it is still alive, the error is logged and no new
			// scan starts.
			if(mSearchThread!=null && mSearchThread.IsAlive)
			{
				// Previous scan not yet completed! => stop it
				try
				{
					mStopSearch = true;
					if(mSearchThread.Join(2000)==false)
					{
						mSearchThread.Abort();
						mSearchThread.Join(1000);
						if(mSearchThread.IsAlive)
						    throw new Exception("Suche läuft nocht!");
					}
				}
				catch(Exception ex)
				{
					Log.logErrorUi("Fehler beim Stoppen des Karten-Suchvorgangs!\n"+ex.Message);
					return;
				}
			}
			// Tree and vendor nodes are reset on the calling thread before the worker starts, so
			// the worker only ever adds to the new root.
			treeView1.Nodes.Clear();
			swisstopo		= null;
			kompass			= null;
			alpenverein		= null;
			root = new TreeNode("Karten",2,2);
			treeView1.Nodes.Add(root );			
			mSearchThread = new ProtectedThread(new System.Threading.ThreadStart(searchSync));
			mSearchThread.Start();			
		}
		private void searchSync()
		{
			// Cleared at worker start so a stop request aimed at the previous run doesn't end this
			// one.
			mStopSearch = false;
			ControlEx.setVisible(mSearchCancel,true);
			List<string> searchPathes = new List<string>();
			// In CD mode, each letter returned for removable and CD-ROM drives becomes a root
			// path; otherwise the configured map directories are used.
			if(mSearchRemoveableDrives)
			{
				// Use removeable drives
				string drives = LogicalDriveManagement.getDriveLetters(
					new LogicalDriveManagement.DriveType[]{
						LogicalDriveManagement.DriveType.DRIVE_REMOVABLE,
						LogicalDriveManagement.DriveType.DRIVE_CDROM
					},false);
				foreach(char d in drives)
				{
					string driveStr = LogicalDriveManagement.drive2root(d);
					searchPathes.Add(driveStr);
				}
			}
			else
			{
				// Use default paths
				foreach(string s in amgui.MapSearchPathes.me().GetDirectories())
					searchPathes.Add(s);
			}
			// Paths that don't exist, such as an empty drive, are skipped. An exception in one
			// path is logged, and the loop goes on to the next path unless a stop was requested.
			foreach(string path in searchPathes)
			{
				try 
				{
					if(Directory.Exists(path)==false)
						continue;
					// Search for GVG Maps
					ControlEx.setText(mProgressText,"Durchsuche "+path);
					ControlEx.setProgressValue(mProgress,0);
					if((mVendors&MapVendor_t.eMapVendorAlpenverein)!=0 || (mVendors&MapVendor_t.eMapVendorKompass)!=0)
					{
						tryFillGvg(path);
					}
					// Search for Swiss Topo
					if((mVendors&MapVendor_t.eMapVendorSwiss)!=0)
					{
						tryFillSwiss(path);
					}
				}
				catch(Exception e)
				{
					Log.logErrorNoUi("Fehler beim Karten Laden: "+e);
				}
				if(mStopSearch==true)
					break;
			}
			ControlEx.setText(mProgressText,"");
			ControlEx.setProgressValue(mProgress,0);
			ControlEx.setVisible(mSearchCancel,false);
			// Reset so the next plain search uses the configured directories again.
			mSearchRemoveableDrives = false;
			// No vendor group was created, meaning nothing was added; the message box is shown
			// from the worker thread.
			if(root.Nodes.Count==0)
			{
				string noMaps = @"
Es wurden keine Karten gefunden!
Möglicherweise sind deine Kartenverzeichnisse nicht korrekt eingestellt.

Du kannst die Verzeichnisse einstellen indem du den Button 'Kartenverz.' auswählst.

Falls du deine Karten auf einer CD/DVD verwenden willst, wähle bitte 'CD durchsuchen'.

";
				MessageBox.Show( noMaps, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
			}
		}
		/// <summary>
		/// Collects .xol files recursively whose path contains "map" (case-sensitive), redirects
		/// each into its cached folder, and adds one node per file under the Swiss group.
		/// </summary>
		private void tryFillSwiss(string path)
		{
			List<string> files = new List<string>();
			FileUtil.getFiles(path,true,new string[]{".xol"},-1,files);
			// True until the user has been asked. The first folder that needs copying asks once:
			// "No" ends the Swiss scan of this path with no nodes added, and "Yes" stops further
			// questions.
			bool suppressWarning = true;
			List<string> real = new List<string>();
			foreach(string file in files)
			{
				if(file.IndexOf("map")!=-1)
				{
					string dir = Path.GetDirectoryName(file);
					if(FileCache.isCopyingRequired(dir))
					{
						// Ask user the first time
						if(suppressWarning)
						{
							if(MessageBox.Show("Um Swiss Topo Karten verarbeiten zu können ist es notwendig, die " +
								"Kartendateien auf deine Festplatte zu kopieren.\n"+
								"Das kann einige Minuten dauern.\n\n"+
								"Fortfahren?","Frage",MessageBoxButtons.YesNo)!=DialogResult.Yes)
							{
								return;
							}
							else
							{
								suppressWarning = false;
							}
						}
					}
					// Each matching file's path is rebuilt inside the folder from getFolderCached,
					// whether or not copying was required.
					real.Add(Path.Combine(FileCache.getFolderCached(dir),Path.GetFileName(file)));
				}
			}
			foreach(string file in real)
			{
				try
				{
					// A file whose MapEntry constructor throws is logged and skipped; the
					// remaining files are still added.
					MapEntry entry = new MapEntry(file);
					TreeNode node = new TreeNode(entry.ToString().Replace(",",","));
					node.Tag = entry;
					ControlEx.addTreeViewNode(this,getVendorNode(MapVendor_t.eMapVendorSwiss),node);
					if(mStopSearch==true)
						break;
				}
				catch(Exception e)
				{
					Log.logErrorNoUi("Fehler beim Laden einer Swiss Map Karte: "+e);
				}
			}
			ControlEx.expandAllTreeView(treeView1);
		}
		/// <summary>
		/// Scans .gvg files recursively. The progress maximum is the file count and the value is
		/// the index of the current file, e.g. 10 files give 0..9. Entries go under Kompass or
		/// Alpenverein only if that bit is set; entries from other vendors are parsed but not
		/// shown.
		/// </summary>
		private void tryFillGvg(string path)
		{
			List<string> files = new List<string>();
			FileUtil.getFiles(path,true,new string[]{".gvg"},-1,files);
			ControlEx.setProgressMaximum(mProgress,files.Count);
			int c = 0;
			foreach(string file in files)
			{
				// We search only GVGs
				try
				{
					ControlEx.setProgressValue(mProgress,c);
					MapEntry entry = new MapEntry(file);
					TreeNode node = new TreeNode(entry.ToString());
					node.Tag = entry;
					switch(entry.Vendor)
					{
						case MapVendors.KOMPASS:
							if((mVendors&MapVendor_t.eMapVendorKompass) > 0)
								ControlEx.addTreeViewNode(this,getVendorNode(MapVendor_t.eMapVendorKompass),node);
							break;
						case MapVendors.ALPENVEREIN:
							if((mVendors&MapVendor_t.eMapVendorAlpenverein) > 0)
								ControlEx.addTreeViewNode(this,getVendorNode(MapVendor_t.eMapVendorAlpenverein),node);
							break;
					}
					// The stop check comes before expansion and c++, so a stop leaves the loop
					// right after the current file.
					if(mStopSearch==true)
						break;
					ControlEx.expandAllTreeView(treeView1);
				}
				catch(Exception e)
				{
					Log.logErrorNoUi(e.ToString());
				}
				c++;
			}
		}
		/// <summary>
		/// Recursively colours every MapEntry node below node: black with no location, green if the
		/// location lies inside the entry's TopLeft/BottomRight box, red otherwise. Folder nodes
		/// keep their colour, but their children are still visited.
		/// </summary>
		private void updateLocation(TreeNode node, INamedLocation loc)
		{
			foreach(TreeNode child in node.Nodes)
			{
				if(child.Tag!=null&&child.Tag is MapEntry)
				{
					if(loc==null)
					{
						child.ForeColor = Color.Black;
					}
					else
					{
						MapEntry entry = (MapEntry)child.Tag;
						Coordinate position = loc.getCoordinate();
						bool inside = position.contains(
							entry.TopLeft,
							entry.BottomRight);
						child.ForeColor = inside ? Color.Green : Color.Red;
					}
				}
				updateLocation(child,loc);
			}
		}
		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      this.treeView1 = new System.Windows.Forms.TreeView();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.mStart = new System.Windows.Forms.Button();
      this.mCancel = new System.Windows.Forms.Button();
      this.info = new System.Windows.Forms.Label();
      this.mLoc = new System.Windows.Forms.Label();
      this.mLocSearch = new System.Windows.Forms.Button();
      this.mProgress = new System.Windows.Forms.ProgressBar();
      this.mProgressText = new System.Windows.Forms.Label();
      this.mSearchCancel = new System.Windows.Forms.Button();
      this.button1 = new System.Windows.Forms.Button();
      this.searchBtn = new System.Windows.Forms.Button();
      this.searchCDBtn = new System.Windows.Forms.Button();
      this.groupBox1 = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.chkAv = new System.Windows.Forms.CheckBox();
      this.chkSwiss = new System.Windows.Forms.CheckBox();
      this.chkKompass = new System.Windows.Forms.CheckBox();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // treeView1
      // 
      this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.treeView1.ImageIndex = 0;
      this.treeView1.ImageList = this.imageList1;
      this.treeView1.Location = new System.Drawing.Point(8, 62);
      this.treeView1.Name = "treeView1";
      this.treeView1.SelectedImageIndex = 0;
      this.treeView1.Size = new System.Drawing.Size(464, 366);
      this.treeView1.TabIndex = 0;
      this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
      // 
      // imageList1
      // 
      this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // mStart
      // 
      this.mStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mStart.BackColor = System.Drawing.Color.Green;
      this.mStart.ForeColor = System.Drawing.Color.White;
      this.mStart.Location = new System.Drawing.Point(488, 217);
      this.mStart.Name = "mStart";
      this.mStart.Size = new System.Drawing.Size(104, 43);
      this.mStart.TabIndex = 1;
      this.mStart.Text = "auf\'s Handy >>";
      this.mStart.UseVisualStyleBackColor = false;
      this.mStart.Click += new System.EventHandler(this.mStart_Click);
      // 
      // mCancel
      // 
      this.mCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mCancel.Location = new System.Drawing.Point(488, 102);
      this.mCancel.Name = "mCancel";
      this.mCancel.Size = new System.Drawing.Size(104, 24);
      this.mCancel.TabIndex = 2;
      this.mCancel.Text = "Schließen";
      this.mCancel.Click += new System.EventHandler(this.mCancel_Click);
      // 
      // info
      // 
      this.info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.info.BackColor = System.Drawing.SystemColors.ControlDark;
      this.info.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.info.ForeColor = System.Drawing.SystemColors.Info;
      this.info.Location = new System.Drawing.Point(8, 459);
      this.info.Name = "info";
      this.info.Size = new System.Drawing.Size(464, 104);
      this.info.TabIndex = 3;
      // 
      // mLoc
      // 
      this.mLoc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.mLoc.Location = new System.Drawing.Point(8, 431);
      this.mLoc.Name = "mLoc";
      this.mLoc.Size = new System.Drawing.Size(360, 24);
      this.mLoc.TabIndex = 4;
      this.mLoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // mLocSearch
      // 
      this.mLocSearch.Location = new System.Drawing.Point(368, 431);
      this.mLocSearch.Name = "mLocSearch";
      this.mLocSearch.Size = new System.Drawing.Size(104, 24);
      this.mLocSearch.TabIndex = 5;
      this.mLocSearch.Text = "Nach Ort filtern";
      this.mLocSearch.Click += new System.EventHandler(this.mLocSearch_Click);
      // 
      // mProgress
      // 
      this.mProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.mProgress.Location = new System.Drawing.Point(8, 598);
      this.mProgress.Name = "mProgress";
      this.mProgress.Size = new System.Drawing.Size(464, 16);
      this.mProgress.TabIndex = 6;
      // 
      // mProgressText
      // 
      this.mProgressText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.mProgressText.Location = new System.Drawing.Point(8, 567);
      this.mProgressText.Name = "mProgressText";
      this.mProgressText.Size = new System.Drawing.Size(360, 24);
      this.mProgressText.TabIndex = 7;
      this.mProgressText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // mSearchCancel
      // 
      this.mSearchCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.mSearchCancel.Location = new System.Drawing.Point(368, 571);
      this.mSearchCancel.Name = "mSearchCancel";
      this.mSearchCancel.Size = new System.Drawing.Size(104, 24);
      this.mSearchCancel.TabIndex = 8;
      this.mSearchCancel.Text = "Suche abbrechen";
      this.mSearchCancel.Visible = false;
      this.mSearchCancel.Click += new System.EventHandler(this.mSearchCancel_Click);
      // 
      // button1
      // 
      this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.button1.Location = new System.Drawing.Point(488, 72);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(104, 24);
      this.button1.TabIndex = 9;
      this.button1.Text = "Kartenverz.";
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // searchBtn
      // 
      this.searchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.searchBtn.Location = new System.Drawing.Point(488, 10);
      this.searchBtn.Name = "searchBtn";
      this.searchBtn.Size = new System.Drawing.Size(104, 24);
      this.searchBtn.TabIndex = 10;
      this.searchBtn.Text = "Erneut Suchen";
      this.searchBtn.Click += new System.EventHandler(this.searchBtn_Click);
      // 
      // searchCDBtn
      // 
      this.searchCDBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.searchCDBtn.Location = new System.Drawing.Point(488, 40);
      this.searchCDBtn.Name = "searchCDBtn";
      this.searchCDBtn.Size = new System.Drawing.Size(104, 24);
      this.searchCDBtn.TabIndex = 11;
      this.searchCDBtn.Text = "CD durchsuchen";
      this.searchCDBtn.Click += new System.EventHandler(this.searchCDBtn_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.BackColor = System.Drawing.Color.Gray;
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.chkAv);
      this.groupBox1.Controls.Add(this.chkSwiss);
      this.groupBox1.Controls.Add(this.chkKompass);
      this.groupBox1.Location = new System.Drawing.Point(9, 1);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(462, 60);
      this.groupBox1.TabIndex = 12;
      // 
      // label1
      // 
      this.label1.BackColor = System.Drawing.Color.Gray;
      this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.label1.Location = new System.Drawing.Point(5, 39);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(456, 21);
      this.label1.TabIndex = 14;
      this.label1.Text = "Wähle eine Karte aus und drücke danach den grünen \"auf\'s Handy\" Button";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkAv
      // 
      this.chkAv.AutoSize = true;
      this.chkAv.ForeColor = System.Drawing.Color.White;
      this.chkAv.Location = new System.Drawing.Point(166, 11);
      this.chkAv.Name = "chkAv";
      this.chkAv.Size = new System.Drawing.Size(82, 17);
      this.chkAv.TabIndex = 2;
      this.chkAv.Text = "Alpenverein";
      this.chkAv.UseVisualStyleBackColor = true;
      this.chkAv.CheckedChanged += new System.EventHandler(this.chkAv_CheckedChanged);
      // 
      // chkSwiss
      // 
      this.chkSwiss.AutoSize = true;
      this.chkSwiss.ForeColor = System.Drawing.Color.White;
      this.chkSwiss.Location = new System.Drawing.Point(83, 10);
      this.chkSwiss.Name = "chkSwiss";
      this.chkSwiss.Size = new System.Drawing.Size(77, 17);
      this.chkSwiss.TabIndex = 1;
      this.chkSwiss.Text = "Swiss Map";
      this.chkSwiss.UseVisualStyleBackColor = true;
      this.chkSwiss.Visible = false;
      this.chkSwiss.Enabled = false;
      this.chkSwiss.CheckedChanged += new System.EventHandler(this.chkSwiss_CheckedChanged);
      // 
      // chkKompass
      // 
      this.chkKompass.AutoSize = true;
      this.chkKompass.ForeColor = System.Drawing.Color.White;
      this.chkKompass.Location = new System.Drawing.Point(8, 10);
      this.chkKompass.Name = "chkKompass";
      this.chkKompass.Size = new System.Drawing.Size(69, 17);
      this.chkKompass.TabIndex = 0;
      this.chkKompass.Text = "Kompass";
      this.chkKompass.UseVisualStyleBackColor = true;
      this.chkKompass.CheckedChanged += new System.EventHandler(this.chkKompass_CheckedChanged);
      // 
      // MapTree
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(600, 630);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.searchCDBtn);
      this.Controls.Add(this.searchBtn);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.mSearchCancel);
      this.Controls.Add(this.mProgressText);
      this.Controls.Add(this.mProgress);
      this.Controls.Add(this.mLocSearch);
      this.Controls.Add(this.mLoc);
      this.Controls.Add(this.info);
      this.Controls.Add(this.mCancel);
      this.Controls.Add(this.mStart);
      this.Controls.Add(this.treeView1);
      this.Name = "MapTree";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Karten Liste";
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// getMapEntries returns null for a folder with mixed children and an empty list for an
		/// empty folder; both keep Start disabled. For a folder, getMapEntry gives null, so the
		/// info panel is cleared.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			List<MapEntry> entries = getMapEntries(e.Node);
			mStart.Enabled = (entries!=null && entries.Count>0);
			setInfo(getMapEntry(e.Node));
		}
		private void setInfo(MapEntry entry)
		{
			info.Text = "";
			if(entry!=null)
			{
				info.Text = entry.getTooltip();
			}
		}
		/// <summary>
		/// Stores the location, shows its name and recolours the whole tree from root.
		/// </summary>
		private void setLocation(INamedLocation loc)
		{
			mLocation = loc;
			if(mLocation!=null)
			{
				mLoc.Text = loc.getName();
			}
			else
			{
				mLoc.Text = "";
			}
			updateLocation(root,mLocation);
		}
		private void mLocSearch_Click(object sender, System.EventArgs e)
		{
			// The centre of the region picked in the region dialog becomes the filter location.
			AreaAndCenter start = RegionSelection.getRegion(null);
			setLocation(start.CenterLocation);
		}
		/**
		 * Abort any previously initiated search by shutting down the 
		 * source-retrieval thread.
		 */
		private void mSearchCancel_Click(object sender, System.EventArgs e)
		{
			mStopSearch = true;
		}
		/// <summary>
		/// as yields null for tags that aren't MapEntry, so folder nodes resolve to null.
		/// </summary>
		private MapEntry getMapEntry(TreeNode node)
		{
			if(node.Tag==null)
				return null;
			return node.Tag as MapEntry;
		}
		/**
		 * Lässt alle, nicht-selektieren Elemente vom MapEntry weg. 
		 */
		private List<MapEntry> filterEntries(MapEntry mapEntry, List<MapEntry> entries)
		{
			// Keeps mapEntry itself plus every other entry whose box fully contains mapEntry's box
			// and whose scale clearly differs. With s1 = 50000, s2 = 25000 gives q = 2 and is
			// kept, while s2 = 50000 gives q = 1 and is dropped; s2 = 0 leaves q = 0, which is
			// kept.
			Coordinate p1 = mapEntry.getTopLeft();
			Coordinate p2 = mapEntry.getBottomRight();
			int s1 = mapEntry.Scale;
			List<MapEntry> result = new List<MapEntry>();
			foreach(MapEntry cur in entries)
			{
				if(cur!=mapEntry)
				{
					Coordinate c1 = cur.getTopLeft();
					if(c1.getLongitude() > p1.getLongitude() || 
						 c1.getLatitude()  < p1.getLatitude())
						continue;
					Coordinate c2 = cur.getBottomRight();
					if(c2.getLongitude() < p2.getLongitude() || 
						c2.getLatitude()  > p2.getLatitude())
						continue;
					int s2 = cur.Scale;
					double q = 0;
					if(s2!=0)
						q = ((double)s1)/((double)s2);
					if(q>0.95 && q<1.05)
						continue;
				}
				result.Add(cur);
			}
			return result;
		}
		/// <summary>
		/// Resolves a node to map entries: a single map gives itself; a grouped map gives its
		/// siblings, filtered by filterEntries; a folder gives all its children only if every child
		/// is a grouped map, otherwise null.
		/// </summary>
		private List<MapEntry> getMapEntries(TreeNode node)
		{
			List<MapEntry> result = new List<MapEntry>();
			MapEntry entry = getMapEntry(node);
			if(entry!=null)
			{
				// a single entry
				if(entry.mGroup)
				{
					// group of entries
					List<MapEntry> unFiltered = getMapEntries(node.Parent);
					if(unFiltered==null)
					{
						// siblings are not all grouped maps: use the selected map alone
						result.Add(entry);
						return result;
					}
					return filterEntries(entry,unFiltered);
				}
				else
				{
					// single entry
					result.Add(entry);
					return result;
				}
			}
			else
			{
				// a folder
				if(node.Nodes.Count>0)
				{
					foreach(TreeNode child in node.Nodes)
					{
						MapEntry mapEntry = getMapEntry(child);
						if(mapEntry==null)
							return null;
						if(mapEntry.mGroup==false)
							return null;
						result.Add(mapEntry);
					}
				}
				return result;
			}
		}
		/// <summary>
		/// Builds the export area from the selected map, or from the first entry for a folder. It
		/// adds one KoamMapEntry_t per entry with its name, file, scale and region, then opens the
		/// phone selection dialog with the hash of the derived scale steps.
		/// </summary>
		private void mStart_Click(object sender, System.EventArgs e)
		{
			List<MapEntry> entries = getMapEntries(treeView1.SelectedNode);
			if(entries==null)
				return;
			MapEntry entry = getMapEntry(treeView1.SelectedNode);
			// For a grouped map with other covering scales, the user decides; "No" reduces the
			// list to the selected map alone.
			if(entry!=null && entry.mGroup && entries.Count>1)
			{
				// Build a question!
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				s.Append("Zu der von dir ausgewählten Karte existieren folgende Karten mit anderen Maßstäben, die diesen Bereich ebenfalls abdecken:\n");
				foreach(MapEntry e2 in entries)
				{
					// Own entry is already there
					if(e2==entry)
						continue;
					s.Append("\t"+e2.ToString()+"\n");
				}
				s.Append("\n");
				s.Append("Wenn du diese Karten verwendest, werden Sie Ihrem Maßstab entsprechend als Zoomstufen integriert.\n\n");
				s.Append("Willst du auch die Karten mit den anderen Maßstäben verwenden?");
				if(MessageBox.Show(s.ToString(),"Frage",MessageBoxButtons.YesNo,MessageBoxIcon.Question)!=DialogResult.Yes)
				{
					// Remove all other entries
					entries.Clear();
					entries.Add(entry);
				}
			}
			KoamMapExportEx_t mapinfo		= new KoamMapExportEx_t();			
			// Needs a map node: for a folder selection whose children are all grouped maps, the
			// first map of the folder is used.
			if(entry==null)
				entry = entries[0];
			dradevex.Coordinate pBr		= entry.getBottomRight();
			mapinfo.mArea			= new KoamArea_t(	entry.getTopLeft(),
														pBr);
					
			foreach(MapEntry e2 in entries)
			{
				KoamWorldRegion_t region	= new KoamWorldRegion_t();
				region.mTopLeft				= e2.TopLeft;
				region.mBottomRight			= e2.BottomRight;
				KoamMapEntry_t koamEntry	= new KoamMapEntry_t(e2.Name,e2.getFullFileName(),e2.Scale,region);					
				mapinfo.mMaps.Add(koamEntry);
			}
			KoamScaleSteps_t sourceInfo	= new KoamScaleSteps_t(mapinfo);
			Ralrivel.me().mMobilePhoneSelection.ShowDialog(sourceInfo.toHash(),-1);
		}

		private void mCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The path dialog is shown first, so the rescan uses any directories just changed.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			amgui.MapSearchPathes.me().ShowDialog();
			search();
		}

		private void searchBtn_Click(object sender, System.EventArgs e)
		{
			search();
		}

		private void searchCDBtn_Click(object sender, System.EventArgs e)
		{
			// The hint is modal, so the drive scan starts only after it is dismissed.
			MessageBox.Show(this,"Falls du die CD/DVD noch nicht eingelegt hast, lege sie jetzt bitte ein.","Hinweis");
			mSearchRemoveableDrives = true;
			search();
		}

		/// <summary>
		/// The checkbox handlers only update the mask; the tree reflects it on the next search.
		/// </summary>
		private void chkKompass_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkKompass.Checked)
				mVendors |= MapVendor_t.eMapVendorKompass;
			else
				mVendors &= ~MapVendor_t.eMapVendorKompass;
		}

		private void chkSwiss_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkSwiss.Checked)
				mVendors |= MapVendor_t.eMapVendorSwiss;
			else
				mVendors &= ~MapVendor_t.eMapVendorSwiss;
		}

		private void chkAv_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkAv.Checked)
				mVendors |= MapVendor_t.eMapVendorAlpenverein;
			else
				mVendors &= ~MapVendor_t.eMapVendorAlpenverein;
		}
	}
}
