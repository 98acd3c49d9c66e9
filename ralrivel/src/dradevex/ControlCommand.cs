using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace dradevex
{
	/// <summary>
	/// A command a control offers: shown in its context menu and started by its key.
	/// </summary>
	public class ControlCommand
	{
		/// <summary>
		/// Stands for a separator line in a menu; it runs nothing and has no key.
		/// </summary>
		public static readonly ControlCommand SeparatorControlCommand = new ControlCommand("-", null, null, null, Keys.None);

		public string Text { get; private set; }
		public Image Image { get; private set; }
		public Keys Keys { get; private set; }

		private Action<ControlCommand> mExecute;
		private Func<ControlCommand, bool> mCanExecute;

		public ControlCommand(string text, Image image, Action<ControlCommand> execute, Func<ControlCommand, bool> canExecute, Keys keys)
		{
			Text = text;
			Image = image;
			mExecute = execute;
			mCanExecute = canExecute;
			Keys = keys;
		}

		public bool CanExecute()
		{
			return mExecute != null && (mCanExecute == null || mCanExecute(this));
		}

		public void Execute()
		{
			if (CanExecute())
				mExecute(this);
		}

		public static void GetControlCommands(IControlCommandHost host, List<ControlCommand> result)
		{
			host.GetControlCommands(result);
		}

		/// <summary>
		/// Runs the first command bound to these keys; true when one ran.
		/// </summary>
		public static bool processKeys(List<ControlCommand> commands, Keys keys)
		{
			if (keys == Keys.None)
				return false;
			foreach (ControlCommand cmd in commands)
			{
				if (cmd != SeparatorControlCommand && cmd.Keys == keys && cmd.CanExecute())
				{
					cmd.Execute();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The menu is filled anew each time it opens, since the host's commands depend on its
		/// state at that moment (the selected node).
		/// </summary>
		public static void FillContextMenuStrip(IControlCommandHost host, ContextMenuStrip strip)
		{
			strip.Opening += (sender, e) => {
				strip.Items.Clear();
				List<ControlCommand> commands = new List<ControlCommand>();
				GetControlCommands(host, commands);
				foreach (ControlCommand cmd in commands)
				{
					if (cmd == SeparatorControlCommand)
					{
						// No separator at the top or twice in a row.
						if (strip.Items.Count > 0 && !(strip.Items[strip.Items.Count - 1] is ToolStripSeparator))
							strip.Items.Add(new ToolStripSeparator());
						continue;
					}
					ControlCommand c = cmd;
					ToolStripMenuItem item = new ToolStripMenuItem(c.Text, c.Image, (s, a) => c.Execute());
					item.ShortcutKeyDisplayString = c.Keys == Keys.None ? null : new KeysConverter().ConvertToString(c.Keys);
					item.Enabled = c.CanExecute();
					strip.Items.Add(item);
				}
				e.Cancel = strip.Items.Count == 0;
			};
		}
	}
}
