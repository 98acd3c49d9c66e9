using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using dradevex.util;

namespace dradevex.map
{
	/// <summary>
	/// A node of the map library: a group or a map, with its children. Changes are reported to the
	/// entry itself and then to each parent up to the root.
	/// </summary>
	public class TreeEntry
	{
		public delegate void DelegateChanged(TreeEntry node, TreeEntry causingNode, TreeChangeReaseon reason);

		public event DelegateChanged Changed;

		public string Name { get; set; }
		public TreeEntryType Type { get; set; }
		public TreeEntry Parent { get; private set; }

		private readonly List<TreeEntry> mChilds = new List<TreeEntry>();

		public TreeEntry()
		{
			Type = TreeEntryType.Root;
		}

		public TreeEntry(string name, TreeEntryType type)
		{
			Name = name;
			Type = type;
		}

		public IList<TreeEntry> Childs
		{
			get { return mChilds.AsReadOnly(); }
		}

		public void addChild(TreeEntry child)
		{
			if (child.Parent != null)
				child.removeFromParent();
			child.Parent = this;
			mChilds.Add(child);
			DoChanged(child, TreeChangeReaseon.ChildChanged);
		}

		public void removeFromParent()
		{
			TreeEntry parent = Parent;
			if (parent == null)
				return;
			parent.mChilds.Remove(this);
			Parent = null;
			parent.DoChanged(this, TreeChangeReaseon.ChildChanged);
		}

		/// <summary>
		/// Tells this entry's listeners and then those of every parent.
		/// </summary>
		public void DoChanged(TreeEntry causingNode, TreeChangeReaseon reason)
		{
			for (TreeEntry e = this; e != null; e = e.Parent)
			{
				if (e.Changed != null)
					e.Changed(e, causingNode, reason);
			}
		}

		/// <summary>
		/// Only entries whose type is a folder (or a plain directory) take children.
		/// </summary>
		public virtual bool canContainChild(TreeEntry child)
		{
			return child != null && (Type.IsFolder || Type.Id == TreeEntryType.Directory.Id);
		}

		/// <summary>
		/// label is null when the edit was cancelled; an empty name is not taken.
		/// </summary>
		public virtual void editNameFinished(TreeNode node, string label)
		{
			if (string.IsNullOrEmpty(label) || label == Name)
				return;
			Name = label;
			DoChanged(this, TreeChangeReaseon.NameChanged);
		}

		public virtual ControlCommand[] getControlCommands(TreeNode node)
		{
			return new ControlCommand[0];
		}

		public virtual string getTooltip()
		{
			return Name;
		}

		/// <summary>
		/// Adds a node for this entry and its children below parent (or at the top of the tree)
		/// and returns it.
		/// </summary>
		public TreeNode Render(TreeView tree, TreeNode parent)
		{
			TreeNode node = new TreeNode(ToString());
			node.Tag = this;
			string image = Type != null ? Type.ImageName : null;
			if (image != null && !ImageManager.IsDesignTime())
			{
				if (tree.ImageList == null)
					tree.ImageList = new ImageList() { ImageSize = new Size(24, 24), ColorDepth = ColorDepth.Depth32Bit };
				if (!tree.ImageList.Images.ContainsKey(image))
					tree.ImageList.Images.Add(image, ImageManager.me().GetIcon(image));
				node.ImageKey = image;
				node.SelectedImageKey = image;
			}
			if (parent != null)
				parent.Nodes.Add(node);
			else
				tree.Nodes.Add(node);
			foreach (TreeEntry child in mChilds)
				child.Render(tree, node);
			return node;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
