using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valderen.fileaccess;

namespace dradevex.gui.FileExplorer
{
    /// <summary>
    /// One pane of the file explorer: the folders and files of one file access as a tree, read
    /// folder by folder when the user opens it. Each node carries its FileEntry.
    /// </summary>
    public class FileExplorerTree : TreeView
    {
        private const string NotLoaded = "...";

        public IFileAccess FileAccess { get; private set; }

        /// <summary>
        /// Orders the entries of each folder group (folders first, then files); null keeps the
        /// order the file access lists them in.
        /// </summary>
        public Func<IEnumerable<FileEntry>, IEnumerable<FileEntry>> SortEntries { get; set; }

        public FileExplorerTree()
        {
            HideSelection = false;
            BeforeExpand += (s, e) => loadChildren(e.Node);
        }

        /// <summary>
        /// Shows the given access, starting at root, or at the access's own roots when root is
        /// null. The first root is opened.
        /// </summary>
        public void setAccess(IFileAccess access, string root)
        {
            FileAccess = access;
            Nodes.Clear();
            if (access == null) return;

            List<RootEntry> roots = root != null
                ? new List<RootEntry> { new RootEntry(root, true) }
                : access.getRoots();
            foreach (RootEntry entry in roots)
                Nodes.Add(createNode(entry));
            if (Nodes.Count > 0)
            {
                loadChildren(Nodes[0]);
                Nodes[0].Expand();
            }
        }

        private static TreeNode createNode(FileEntry entry)
        {
            TreeNode node = new TreeNode(entry.ToString());
            node.Tag = entry;
            if (entry.IsDirectory)
                node.Nodes.Add(NotLoaded);
            return node;
        }

        private static bool isLoaded(TreeNode node)
        {
            return !(node.Nodes.Count == 1 && node.Nodes[0].Tag == null);
        }

        private void loadChildren(TreeNode node)
        {
            if (isLoaded(node)) return;
            fillChildren(node);
        }

        private void fillChildren(TreeNode node)
        {
            FileEntry folder = (FileEntry)node.Tag;
            BeginUpdate();
            try
            {
                node.Nodes.Clear();
                foreach (FileEntry entry in FileAccess.getFilesSorted(folder.FullPathName, SortEntries))
                    node.Nodes.Add(createNode(entry));
            }
            catch (Exception ex)
            {
                Log.logErrorNoUi("FileExplorerTree: " + folder.FullPathName + " " + ex.Message);
            }
            finally
            {
                EndUpdate();
            }
        }

        public FileEntry SelectedEntry
        {
            get { return SelectedNode == null ? null : SelectedNode.Tag as FileEntry; }
        }

        private TreeNode SelectedFolderNode
        {
            get
            {
                TreeNode node = SelectedNode;
                if (node != null && !((FileEntry)node.Tag).IsDirectory)
                    node = node.Parent;
                if (node == null && Nodes.Count > 0)
                    node = Nodes[0];
                return node;
            }
        }

        /// <summary>
        /// The selected folder, or the folder of the selected file; the first root when nothing is
        /// selected.
        /// </summary>
        public FileEntry SelectedFolder
        {
            get
            {
                TreeNode node = SelectedFolderNode;
                return node == null ? null : (FileEntry)node.Tag;
            }
        }

        /// <summary>
        /// Reads the selected folder again, keeping the selection on the entry of the same name.
        /// </summary>
        public void refreshSelectedFolder()
        {
            TreeNode folder = SelectedFolderNode;
            if (folder == null) return;
            string selected = SelectedEntry != null ? SelectedEntry.FullPathName : null;
            fillChildren(folder);
            folder.Expand();
            if (selected == null || !selectPath(selected))
                SelectedNode = folder;
        }

        /// <summary>
        /// Opens the folders down to the given path and selects its entry.
        /// </summary>
        public bool selectPath(string path)
        {
            if (path == null) return false;
            string target = normalize(path);
            TreeNodeCollection level = Nodes;
            while (true)
            {
                TreeNode next = null;
                foreach (TreeNode node in level)
                {
                    FileEntry entry = node.Tag as FileEntry;
                    if (entry == null) continue;
                    string name = normalize(entry.FullPathName);
                    if (name == target)
                    {
                        SelectedNode = node;
                        node.EnsureVisible();
                        return true;
                    }
                    if (entry.IsDirectory && target.StartsWith(name.EndsWith("/") ? name : name + "/"))
                    {
                        next = node;
                        break;
                    }
                }
                if (next == null) return false;
                loadChildren(next);
                next.Expand();
                level = next.Nodes;
            }
        }

        private static string normalize(string path)
        {
            path = path.Replace('\\', '/');
            return path.Length > 1 ? path.TrimEnd('/') : path;
        }
    }
}
