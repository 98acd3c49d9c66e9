/*
 * Shows the saved map list as an editable tree and keeps the tree in step with the MapList model.
 * The constructor loads maps.xml from the app directory, wires the drag, key and label-edit
 * handlers, builds the commands, and renders the tree once the window handle exists. Edits change
 * the model first, through the entry for renames, removeFromParent and addChild for drag-drop, and
 * AddMapFile for added files. The tree is then patched or re-rendered and the list saved to the
 * same file. Local searches and the background net-map import both end in a full re-render, a save
 * and a MapAddedOrRemoved notification.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using j2me;
using javax.microedition.io.file;
using dradevex;
using dradevex.map;
using dradevex.util;
using shared.valderen.io;
using shared.valderen.util;
using pelvabex.map;
using pelvabex.io;
using MapList = dradevex.map.MapList;

namespace amgui.map {
    public partial class MapListTreeView : UserControl, IControlCommandHost {
        public delegate void DelegateMapOpened (MapEntry entry);
        public delegate void DelegateNodeProcessed (TreeEntry entry);

        /// <summary>
        /// These are public delegate fields rather than events, so assigning to one replaces any
        /// handler set earlier.
        /// </summary>
        public DelegateMapOpened MapOpened;
        public DelegateNodeProcessed NodeProcessed;
        /// <summary>
        /// Raised after searches and added files, and for model changes whose cause is a MapEntry
        /// child change.
        /// </summary>
        public event Action MapAddedOrRemoved;

        /// <summary>
        /// Receives the selected node's TreeEntry, which is null if the tag is not one, and whether
        /// the tree view has focus at that moment.
        /// </summary>
        public Action<TreeEntry, bool> SelectedNodeChanged;

        #region commands
        private ControlCommand cmdSearch, cmdAddMapFile, cmdSearchPathes;
        #endregion

        /// <summary>
        /// Acts as an out holder so that canDrop can hand the dragged node and the drop target back
        /// to the DragDrop handler.
        /// </summary>
        private class DragDropPair {
            public TreeNode DropData;
            public TreeNode DropTarget;
        }

        /// <summary>
        /// This is the model behind the tree; fill, search and addMapFiles rebuild the nodes from
        /// maplist.Root.
        /// </summary>
        private MapList maplist = null;

        /// <summary>
        /// Gives the same path that save writes to, so a saved list is found again on the next
        /// load.
        /// </summary>
        public static string GetMapListFileName () {
            return Path.Combine(dradevex.Properties.inst().getAppDirectory(), "maps.xml");
        }


        /// <summary>
        /// Selects the first node anywhere in the tree whose MapEntry has the same full file name
        /// as map. If none matches, the selection stays as it was.
        /// </summary>
        public bool selectNode (MapEntry map) {
            TreeNode node = findNode (mTreeView.Nodes, 
                                      n => (n.Tag as MapEntry) != null && (n.Tag as MapEntry).getFullFileName () == map.getFullFileName ());
            if(node != null) {
                mTreeView.SelectedNode = node;
            }
            return false;
        }

        /// <summary>
        /// Searches depth-first with each node tested before its subtree, so the first match in
        /// tree order wins. Returns null when nothing matches.
        /// </summary>
        private TreeNode findNode (TreeNodeCollection nodes, Func<TreeNode, bool> filter) {
            foreach(TreeNode node in nodes) {
                if(filter(node)) return node;
                TreeNode sub = findNode(node.Nodes, filter);
                if(sub != null) return sub;
            }
            return null;
        }

        public MapListTreeView () {
            InitializeComponent();
            mTreeView.LabelEdit = true;
            mTreeView.AllowDrop = true;
            mTreeView.AfterLabelEdit += new NodeLabelEditEventHandler(mTreeView_AfterLabelEdit);
            mTreeView.ItemDrag += new ItemDragEventHandler(mTreeView_ItemDrag);
            mTreeView.DragEnter += new DragEventHandler(mTreeView_DragEnter);
            mTreeView.DragDrop += new DragEventHandler(mTreeView_DragDrop);
            mTreeView.PreviewKeyDown += new PreviewKeyDownEventHandler(mTreeView_PreviewKeyDown);
            mTreeView.KeyDown += new KeyEventHandler(mTreeView_KeyDown);
            // If loading fails for any reason, an empty list is used instead, and no Changed
            // handler is attached to that list's root.
            try {
                maplist = MapList.load(GetMapListFileName());
                // Every change to the loaded model saves the list at once. Only child changes
                // caused by a MapEntry also notify MapAddedOrRemoved listeners.
                maplist.Root.Changed += (node, causingNode, reason) => {
                    if(reason == TreeChangeReaseon.ChildChanged && causingNode is MapEntry) {
                        if(MapAddedOrRemoved != null)
                            MapAddedOrRemoved();
                    }
                    save();
                };
            } catch(Exception) {
                maplist = new MapList();
            }
            // The commands built here are returned by GetControlCommands, which is also how key
            // handling finds them.
            cmdSearch = new ControlCommand("Karten suchen...", null, a => search(), a => true, Keys.None);
            cmdAddMapFile = new ControlCommand("Karte hinzufügen", null, 
                                               a => {
                // Chosen files go through addMapFiles without opening a map. Multiselect is left
                // at its default, so FileNames holds the single chosen file.
                OpenFileDialog dlg = new OpenFileDialog ();
                dlg.CheckFileExists = true;
                dlg.RestoreDirectory = true;
                dlg.Filter = "Alle Karten|*.*|apemap Karte (*.am8)|*.am8|apemap Karte (*.am9)|*.am9|apemap Karte (*.pk)|*.pk|Kompass Karte (*.gvg)|*.gvg|Swiss Map(*.xol)|*.xol|Trekbuddy Karte (*.tar)|*.tar";
                if(dlg.ShowDialog () == DialogResult.OK) {
                    addMapFiles (dlg.FileNames, false, null);
                }
            }, a => true, 
            Keys.None);
            cmdSearchPathes = new ControlCommand ("Karten Verzeichnisse", null,
                                                  cmd => {
                                                      MapSearchPathes.me ().ShowDialog ();
                                                  }, cmd => true, Keys.None);
            ControlCommand.FillContextMenuStrip(this, contextMenuStrip1);

            // Filling waits for HandleCreated and is skipped at design time, so the designer never
            // loads or searches maps.
            if(!ImageManager.IsDesignTime()) {
                this.HandleCreated += (a, b) => {
                    fill();
                };
            }
        }

        public List<MapEntry> GetAllMaps () {
            return maplist.GetAllMaps ();
        }

        /// <summary>
        /// Swallows any key pressed with Shift so the tree view does not act on it itself.
        /// </summary>
        private void mTreeView_KeyDown (object sender, KeyEventArgs e) {
            if(e.Shift) {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Offers the key to the current command set, meaning the node's commands plus the fixed
        /// ones. Marking it as an input key keeps it with this control instead of dialog key
        /// handling.
        /// </summary>
        private void mTreeView_PreviewKeyDown (object sender, PreviewKeyDownEventArgs e) {
            List<ControlCommand> commands = new List<ControlCommand>();
            ControlCommand.GetControlCommands(this, commands);

            // Key code and modifiers are merged into one Keys value, so Ctrl+F becomes Keys.F |
            // Keys.Control.
            Keys keydown = e.KeyCode | e.Modifiers;
            if(ControlCommand.processKeys(commands, keydown))
                e.IsInputKey = true;
        }

        /// <summary>
        /// Always offers Move; whether a drop is valid is checked only when it happens, by canDrop.
        /// </summary>
        private void mTreeView_DragEnter (object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.Move;
        }

        private void mTreeView_DragDrop (object sender, DragEventArgs e) {
            DragDropPair dragDropPair = new DragDropPair();
            if(canDrop(e, dragDropPair)) {
                transfer(dragDropPair.DropData, dragDropPair.DropTarget);
            }
        }

        /// <summary>
        /// Moves the entry in the model first, then the tree node, and then saves. Both the model
        /// and the tree parents must change, or the two diverge.
        /// </summary>
        private void transfer (TreeNode nodeToTransfer, TreeNode newParent) {
            TreeEntry me = (TreeEntry)nodeToTransfer.Tag;
            TreeEntry newTreeParent = (TreeEntry)newParent.Tag;

            me.removeFromParent();
            nodeToTransfer.Parent.Nodes.Remove(nodeToTransfer);
            newTreeParent.addChild(me);
            newParent.Nodes.Add(nodeToTransfer);
            save();

        }

        /// <summary>
        /// Walks up from node1 through its parents and returns true when node2 is node1 itself or
        /// one of its ancestors.
        /// </summary>
        private bool isChildOfOrEqual (TreeNode node1, TreeNode node2) {
            while(node1 != null) {
                if(node1 == node2)
                    return true;
                node1 = node1.Parent;
            }
            return false;
        }

        /// <summary>
        /// A drop is valid only when all of these hold: the dragged data is a TreeNode and the
        /// pointer is over a node. That node is neither the dragged one nor inside its subtree,
        /// which would form a cycle. The target's TreeEntry also accepts the dragged entry.
        /// </summary>
        private bool canDrop (DragEventArgs e, DragDropPair retDragDropPair) {
            TreeNode nodeToTransfer = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if(nodeToTransfer == null)
                return false;
            // Drag coordinates come in screen space and must be converted to client space before
            // hit-testing.
            System.Drawing.Point pt = mTreeView.PointToClient(new System.Drawing.Point(e.X, e.Y));
            TreeNode newParent = mTreeView.GetNodeAt(pt);
            if(newParent == null || isChildOfOrEqual(newParent, nodeToTransfer))
                return false;

            TreeEntry me = nodeToTransfer.Tag as TreeEntry;
            TreeEntry newTreeParent = newParent.Tag as TreeEntry;

            if(newTreeParent != null) {
                // The pair is filled before canContainChild is asked, so callers must check the
                // return value before using it.
                if(retDragDropPair != null) {
                    retDragDropPair.DropData = nodeToTransfer;
                    retDragDropPair.DropTarget = newParent;
                }
                return newTreeParent.canContainChild (me);
            }

            return false;
        }

        private void mTreeView_ItemDrag (object sender, ItemDragEventArgs e) {
            // Starts a move drag of the TreeNode itself, which canDrop later reads back by type.
            mTreeView.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Passes the node and the new label to its entry. WinForms gives a null Label when the
        /// edit is cancelled.
        /// </summary>
        private void mTreeView_AfterLabelEdit (object sender, NodeLabelEditEventArgs e) {
            TreeNode node = e.Node;
            TreeEntry entry = node.Tag as TreeEntry;
            if(entry != null) {
                entry.editNameFinished(e.Node, e.Label);
            }
        }

        /// <summary>
        /// Shows the map's tooltip text, or leaves the box empty for nodes that are not maps.
        /// </summary>
        private void setInfo (MapEntry entry) {
            info.Text = "";
            if(entry != null) {
                info.Text = entry.getTooltip();
                return;
            }
            info.Text = "";
        }

        private void mTreeView_AfterSelect (object sender, TreeViewEventArgs e) {
            TreeNode node = e.Node;
            MapEntry entry = node.Tag as MapEntry;
            setInfo(entry);

            if(SelectedNodeChanged != null) SelectedNodeChanged(node.Tag as TreeEntry, mTreeView.Focused);
        }

        public MapList CurrentMapList {
            get { return maplist; }
        }

        /// <summary>
        /// Rebuilds the whole tree from the model and expands every node. Without a model it falls
        /// back to a full search.
        /// </summary>
        private void fill () {
            if(maplist == null) {
                search ();
                return;
            }
            mTreeView.Nodes.Clear();
            maplist.Root.Render(mTreeView, null);
            mTreeView.ExpandAll();
        }

        /// <summary>
        /// Searches into a fresh list while the callback updates the progress label and bar. A
        /// callback with no map, an empty path and zero progress marks the end of the search.
        /// </summary>
        public void search () {
            MapList newmaps = new MapList();
            newmaps.search(new MapList.DelegateSearchProgress(delegate(string path, MapEntry map, int progress) {
                if(path != null) {
                    mProgressText.Text = "Durchsuche: " + path;
                }
                mProgress.Value = progress;

                // At the end, stale entries are dropped from the current list before the new
                // results are merged in. The tree is then rebuilt, listeners notified and the list
                // saved.
                if(map == null && path == "" && progress == 0) {
                    if(maplist != null) {
                        maplist.removeNotExistingMaps();
                        maplist.Merge(newmaps);
                    } else {
                        maplist = newmaps;
                    }
                    mTreeView.Nodes.Clear();
                    maplist.Root.Render(mTreeView, null);
                    mTreeView.ExpandAll();
                    if(MapAddedOrRemoved != null)
                        MapAddedOrRemoved();
                    save();
                }
                return false;
            }), this);
        }

        /// <summary>
        /// On a separate thread, refreshes the online properties and copies the listed downloaded
        /// files into the local folder. It then collects atlas files with their default groups and
        /// hands them to addMapFiles on the UI thread. Any failure is only logged.
        /// </summary>
        public void searchNetMapsAsync () {
            new dradevex.Threading.ProtectedThread(delegate() {
                try {
                    NetContentLoader loader = NetContentLoader.getInstance();
                    loader.updatePropertiesOnline();
                    string dstPathFile = loader.getPropertiesPkFileFullPath(NetContentLoader.DoNotExtractFromResource);
                    MyHashtable propertiesPk = loader.getProperties(true);
                    java.util.Hashtable<string, string> map2GroupHash = MapGroupTool.fillMap2GroupHash(loader.getMapGroups(true), null);

                    System.String localFolderPath = FileIo.getDirectoryFromPath(dstPathFile);
                    List<string> files = FileIo.file2LinesFromEnd(dstPathFile + "/@files", -1).toList<string>();
                    try {
                        // The actfiles folder under the application root is deleted first; a
                        // failure there is ignored.
                        System.IO.Directory.Delete(Path.Combine(J2meApplicationContext.getRoot(), "actfiles"), true);
                    } catch(Exception) {
                    }
                    List<MapFileAndDefaultGroup> atlasFile = new List<MapFileAndDefaultGroup>();
                    {
                        // neues Atlas: Berechnen, welche Karten zum aktuellen Atlas gehören!!
                        VectorNS<OnlineMapReference> links = OnlineMapReference.getAll(propertiesPk);
                        // Atlas links from the properties are expanded against the 512x512\maps
                        // folder. Each result becomes an atlas file whose group is looked up by
                        // its nickname.
                        System.String mapPath = (FileIo.combinePath(localFolderPath, "512x512\\maps"));
                        VectorNS<string> expandedAtlasLinks = OnlineMapReferenceExpander.expand(mapPath, links);
                        foreach(string elem in expandedAtlasLinks) {
                            // Strips the file-URL prefix and turns slashes into backslashes to get
                            // a local Windows path.
                            string dstFile = FileSystemRegistry.RemoveFileUrlPraefix(elem).Replace("/", "\\");
                            string theName = getAtlasMapName(dstFile);
                            string group = map2GroupHash.get(theName);
                            atlasFile.Add(new MapFileAndDefaultGroup() { FileName = dstFile, DefaultGroupName = group });
                        }
                    }
                    // Starts at index 1, so the first line of the list is never copied.
                    for(int i = 1; i < files.Count; i++) {
                        System.String dlName = files[i];
                        System.String srcFile = dstPathFile + dlName;
                        System.String dstFile = localFolderPath + dlName;
                        System.String dstfolder = FileIo.getDirectoryFromPath(dstFile);
                        // Anything under a vectorworld folder is not copied at all.
                        if(dstFile.Contains("/vectorworld/")) {
                            continue;
                        }
                        FileIo.createDirectoryRecursive(dstfolder);
                        FileIo.copyFile(srcFile, dstFile);
                        if(dstFile.EndsWith("atlas.mf") && dstFile.IndexOf("eu_net") < 0) {
                            string atlasPath = dstFile.Substring("file:///".Length);
                            string theName = getAtlasMapName(atlasPath);
                            atlasFile.Add(new MapFileAndDefaultGroup() { FileName = atlasPath, DefaultGroupName = map2GroupHash.get(theName) });
                        }
                    }
                    // addMapFiles touches the tree view, so it runs on the UI thread through
                    // Invoke.
                    Invoke(new Action(() => {
                        addMapFiles(atlasFile.ToArray(), false, null);
                    }));
                } catch(Exception e) {
                    dradevex.Log.logErrorNoUi("Loading NetMaps failed! " + e);
                }
            }).Start();
        }

        /// <summary>
        /// Loads the atlas file as a property table and returns its MapNickName, the key for the
        /// default-group lookup. File.Open throws if the file is missing.
        /// </summary>
        private static string getAtlasMapName (String dstFile) {
            MyHashtable atlasProperties = new MyHashtable();
            using(var fs = File.Open(dstFile, FileMode.Open)) {
                atlasProperties.load(new java.io.InputStream(fs));
            }
            String theName = (String)atlasProperties.get("MapNickName");
            // This one nickname gets a suffix appended, so its group lookup uses the longer name.
            if(theName == "Österreich") {
                theName += "/Südtirol";
            }
            return theName;
        }

        /// <summary>
        /// Writes the whole model to maps.xml in the app directory, the file the constructor loads.
        /// </summary>
        private void save () {
            string dir = dradevex.Properties.inst().getAppDirectory();
            maplist.save(Path.Combine(dir, "maps.xml"));
        }

        #region IControlCommandHost Members

        /// <summary>
        /// The selected node's own commands come first, then a separator and the three fixed
        /// commands. The fixed ones are added even when nothing is selected.
        /// </summary>
        public void GetControlCommands (List<ControlCommand> result) {
            TreeNode node = mTreeView.SelectedNode;
            if(node != null) {
                TreeEntry entry = node.Tag as TreeEntry;
                if(entry != null) {
                    result.AddRange(entry.getControlCommands(node));
                    
                }
            }
            result.Add(ControlCommand.SeparatorControlCommand);
            result.Add(cmdSearch);
            result.Add(cmdAddMapFile);
            result.Add(cmdSearchPathes);
        }

        #endregion

        /// <summary>
        /// Returns the selected node only when it holds a MapEntry, otherwise null.
        /// </summary>
        private TreeNode getSelectedMapNode () {
            TreeNode node = mTreeView.SelectedNode;
            if(node != null) {
                MapEntry entry = node.Tag as MapEntry;
                if(entry != null)
                    return node;
            }
            return null;
        }

        private void mTreeView_MouseClick (object sender, MouseEventArgs e) {
        }


        /// <summary>
        /// Double-clicking a map raises MapOpened. Any other node raises NodeProcessed with its tag
        /// as a TreeEntry, which is null if the tag is of another type.
        /// </summary>
        private void mTreeView_NodeMouseDoubleClick (object sender, TreeNodeMouseClickEventArgs e) {
            MapEntry entry = e.Node.Tag as MapEntry;
            if(entry != null) {
                if(MapOpened != null)
                    MapOpened(entry);
            } else {
                TreeEntry tentry = e.Node.Tag as TreeEntry;
                if(NodeProcessed != null)
                    NodeProcessed(tentry);
            }
        }

        /// <summary>
        /// Public entry point for plain paths; each file is wrapped with no default group.
        /// </summary>
        public void addMapFiles (string[] files, bool open, Coordinate pos) {
            addMapFiles(files.Select(f => new MapFileAndDefaultGroup() { FileName = f }).ToArray(), open, pos);
        }
        /// <summary>
        /// Pairs a map file with the group it should go into. ToString gives the group, a dot, then
        /// the file: group Alps with a.am8 gives Alps.a.am8, and a null group gives .a.am8.
        /// </summary>
        private class MapFileAndDefaultGroup {
            public string FileName { get; set; }
            public string DefaultGroupName { get; set; }

            public override string ToString() {
                return DefaultGroupName + "." + FileName;
            }
        }

        /// <summary>
        /// Adds every file to the model, then re-renders the tree once and expands the top two
        /// levels. It saves, optionally opens the first file at pos, and notifies
        /// MapAddedOrRemoved.
        /// </summary>
        private void addMapFiles (MapFileAndDefaultGroup[] files, bool open, Coordinate pos) {
            foreach(MapFileAndDefaultGroup file in files) {
                string ext = Path.GetExtension(file.FileName).ToLower();
                // Because the extension is lowered, a .mph or .mpr file in any case stops the call
                // with an exception. Files earlier in the array have already been added to the
                // model by then.
                if(ext == ".mph" || ext == ".mpr") {
                    throw new Exception("Geogrid basierte Karten dürfen aus lizenzrechtlichen Gründen nicht angezeigt werden, bitte verwende das Geogrid Plugin um diese Karten auf das Handy zu exportieren!");
                }
                maplist.AddMapFile(file.FileName, false, file.DefaultGroupName);
            }
            mTreeView.Nodes.Clear();
            maplist.Root.Render(mTreeView, null);
            // Expands the second-level nodes, then the top-level ones; deeper levels stay
            // collapsed.
            mTreeView.Nodes.OfType<TreeNode>().SelectMany(subnode => subnode.Nodes.OfType<TreeNode>()).ToList().ForEach(n => n.Expand());
            mTreeView.Nodes.OfType<TreeNode>().ToList().ForEach(n => n.Expand());
            save();
            // Only files[0] is opened, and only if the model finds it by file name. Its Position
            // is set to pos before MapOpened fires.
            if(open) {
                if(files.Length > 0) {
                    MapEntry map = maplist.findMapByFile(files[0].FileName);
                    if(map != null) {
                        map.Position = pos;
                        if(MapOpened != null)
                            MapOpened(map);
                    }
                }
            }
            if(MapAddedOrRemoved != null)
                MapAddedOrRemoved();
        }



        /// <summary>
        /// Uses the same key lookup as PreviewKeyDown for callers outside the control, and returns
        /// true when a command took the key.
        /// </summary>
        public bool ProcessDialogKeyPublic (Keys keyData) {
            List<ControlCommand> commands = new List<ControlCommand>();
            ControlCommand.GetControlCommands(this, commands);
            if(ControlCommand.processKeys(commands, keyData))
                return true;
            return false;
        }
    }

}
