/*
 * Tree group entry whose context commands put "new group" (Ctrl+N) and "delete group" (Delete) in
 * front of the commands from its base class.
 */
using System.Linq;
using System.Windows.Forms;

namespace dradevex.map
{
	/// <summary>
	/// GruppeEintrag. Verwaltet Kind-Einträge.
	/// </summary>
	public class GroupEntry : TreeEntry
	{
		public GroupEntry()
		{
		}

		public GroupEntry(string name): base(name, TreeEntryType.Directory) {
		}

		public override ControlCommand[] getControlCommands(TreeNode node) {
			ControlCommand[] cmds = base.getControlCommands(node);
			ControlCommand newGroup = new ControlCommand("Neue Gruppe", null,
				delegate(ControlCommand cmd) {
					GroupEntry e = new GroupEntry("Neue Gruppe");
					this.addChild(e);
					// The new child is rendered under the clicked node and put into label editing,
					// so its name can be typed at once.
					TreeNode newNode = e.Render(node.TreeView, node);
					node.Expand();
					// immediately edit node
					newNode.BeginEdit();

				}, 
				delegate(ControlCommand cmd) { return true;}
				, Keys.Control | Keys.N);

			ControlCommand deleteGroup = new ControlCommand("Gruppe löschen", null,
				delegate(ControlCommand cmd) {
					// A root node has no parent and is not deleted.
					if (node.Parent == null)
						return;
					this.removeFromParent();
					// Removing the tree node goes through its parent's collection, which needs
					// node.Parent, so the root check above must come first.
					node.Parent.Nodes.Remove(node);

					this.DoChanged(this, TreeChangeReaseon.RemovedNode);
				}, 
				delegate(ControlCommand cmd) { return true;}
				, Keys.Delete);
			
			return new ControlCommand[]{newGroup, deleteGroup}.Concat(cmds).ToArray();
		}
	}
}
