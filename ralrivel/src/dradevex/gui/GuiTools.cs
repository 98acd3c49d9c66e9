using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace dradevex.gui
{
	public class GuiTools
	{
		/// <summary>
		/// Runs task on a background thread and shows msg in a small modal window over owner until
		/// it ends, so the user's window stays painted but can't be used meanwhile. An exception
		/// of the task is thrown again here.
		/// </summary>
		public static void ExecuteBackgroundTaskWait(Form owner, string msg, Action task)
		{
			Exception error = null;
			using (var wait = new Form())
			{
				wait.Text = "ape@map";
				wait.FormBorderStyle = FormBorderStyle.FixedDialog;
				wait.ControlBox = false;
				wait.ShowInTaskbar = false;
				wait.StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
				var label = new Label { Text = msg, AutoSize = true, MaximumSize = new Size(400, 0), Location = new Point(20, 20) };
				wait.Controls.Add(label);
				wait.ClientSize = label.PreferredSize + new Size(40, 40);
				wait.Shown += delegate
				{
					var thread = new Thread(() =>
					{
						try { task(); }
						catch (Exception ex) { error = ex; }
						finally { wait.BeginInvoke(new MethodInvoker(wait.Close)); }
					});
					thread.IsBackground = true;
					thread.Start();
				};
				if (owner != null) wait.ShowDialog(owner); else wait.ShowDialog();
			}
			if (error != null) throw new Exception(msg, error);
		}
	}
}
