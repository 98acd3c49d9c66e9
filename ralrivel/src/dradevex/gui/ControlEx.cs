using System;
using System.Windows.Forms;

namespace dradevex.gui
{
	/// <summary>
	/// Control changes that may be asked for from any thread: each runs on the control's own
	/// thread and waits for it.
	/// </summary>
	public class ControlEx
	{
		private static void run(Control control, MethodInvoker action)
		{
			if (control.InvokeRequired) control.Invoke(action);
			else action();
		}

		/// <summary>
		/// Adds node below parent on the thread of owner, the control holding the tree.
		/// </summary>
		public static void addTreeViewNode(Control owner, TreeNode parent, TreeNode node)
		{
			run(owner, delegate { parent.Nodes.Add(node); });
		}

		public static void setVisible(Control control, bool visible)
		{
			run(control, delegate { control.Visible = visible; });
		}

		public static void setText(Control control, string text)
		{
			run(control, delegate { control.Text = text; });
		}

		public static void setProgressValue(ProgressBar bar, int value)
		{
			run(bar, delegate { bar.Value = value; });
		}

		public static void setProgressMaximum(ProgressBar bar, int maximum)
		{
			run(bar, delegate { bar.Maximum = maximum; });
		}

		public static void expandAllTreeView(TreeView tree)
		{
			run(tree, delegate { tree.ExpandAll(); });
		}
	}
}
