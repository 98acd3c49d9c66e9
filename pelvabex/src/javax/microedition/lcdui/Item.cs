namespace javax.microedition.lcdui {
	using System.Windows.Forms;
	using javax.microedition.lcdui.impl;
	using shared.valderen.microedition.lcdui;

	/// <summary>
	/// A part of a form, shown by the Windows Forms control the subclass puts in Control. Item
	/// commands become buttons beside the item (when the control is a J2meItem) or entries of
	/// its context menu; a StringItem button fires its first command itself.
	/// </summary>
	public abstract class Item : java.lang.ObjectJava, IItemEx {

		public const int LAYOUT_DEFAULT = 0;
		public const int LAYOUT_LEFT = 1;
		public const int LAYOUT_RIGHT = 2;
		public const int LAYOUT_CENTER = 3;
		public const int LAYOUT_TOP = 0x10;
		public const int LAYOUT_BOTTOM = 0x20;
		public const int LAYOUT_VCENTER = 0x30;
		public const int LAYOUT_NEWLINE_BEFORE = 0x100;
		public const int LAYOUT_NEWLINE_AFTER = 0x200;
		public const int LAYOUT_SHRINK = 0x400;
		public const int LAYOUT_EXPAND = 0x800;

		public Control Control { get; protected set; }

		internal System.Collections.Generic.List<Command> mCommands = new System.Collections.Generic.List<Command>();
		internal ItemCommandListener mItemCommandListener;
		internal Command mDefaultCommand;
		private ItemStateListener mItemStateListener;
		internal FormLegacy mOwner;
		private string mItemLabel;
		private int mLayout;

		protected Item() {
		}

		protected Item(string label) {
			mItemLabel = label;
		}

		public virtual string getLabel() {
			return mItemLabel;
		}

		/// <summary>
		/// Shows the label above the item when its control is a J2meItem.
		/// </summary>
		public virtual void setLabel(string label) {
			mItemLabel = label;
			J2meItem frame = Control as J2meItem;
			if (frame != null) {
				frame.LabelText = label;
				frame.EnableLabel = !string.IsNullOrEmpty(label);
			}
		}

		public virtual void addCommand(Command cmd) {
			if (cmd == null || mCommands.Contains(cmd)) return;
			mCommands.Add(cmd);
			showCommand(cmd);
		}

		public virtual void removeCommand(Command cmd) {
			if (!mCommands.Remove(cmd)) return;
			ContextMenuStrip menu = Control != null ? Control.ContextMenuStrip : null;
			if (menu != null) {
				for (int i = menu.Items.Count - 1; i >= 0; i--) {
					if (menu.Items[i].Tag == cmd) menu.Items.RemoveAt(i);
				}
			}
			J2meItem frame = Control as J2meItem;
			if (frame != null) {
				frame.removeButton(cmd);
			}
		}

		/// <summary>
		/// The command a double click (or the click of an image or button) fires.
		/// </summary>
		public virtual void setDefaultCommand(Command cmd) {
			mDefaultCommand = cmd;
			addCommand(cmd);
		}

		public virtual void setItemCommandListener(ItemCommandListener l) {
			mItemCommandListener = l;
		}

		/// <summary>
		/// Hands cmd to the item's command listener.
		/// </summary>
		internal void fireCommand(Command cmd) {
			ItemCommandListener l = mItemCommandListener;
			if (l != null && cmd != null) {
				l.commandAction(cmd, this);
			}
		}

		private void showCommand(Command cmd) {
			Control c = Control;
			if (c == null || c is Button) return;
			J2meItem frame = c as J2meItem;
			if (frame != null) {
				frame.enableButton(cmd.getLabel(), () => fireCommand(cmd), cmd);
				return;
			}
			if (c.ContextMenuStrip == null) {
				c.ContextMenuStrip = new ContextMenuStrip();
			}
			ToolStripItem entry = c.ContextMenuStrip.Items.Add(cmd.getLabel());
			entry.Tag = cmd;
			entry.Click += (sender, e) => fireCommand(cmd);
		}

		/// <summary>
		/// A listener of this item alone, told before the form's.
		/// </summary>
		public virtual void setItemStateListener(ItemStateListener l) {
			mItemStateListener = l;
		}

		/// <summary>
		/// Tells the item's and the form's ItemStateListener (once, when both are the same) that
		/// the user changed this item.
		/// </summary>
		public virtual void notifyStateChanged() {
			ItemStateListener own = mItemStateListener;
			if (own != null) {
				own.itemStateChanged(this);
			}
			FormLegacy owner = mOwner;
			if (owner != null) {
				owner.itemStateChanged(this, own);
			}
		}

		public virtual void setLayout(int layout) {
			mLayout = layout;
		}

		public virtual int getLayout() {
			return mLayout;
		}

		/// <summary>
		/// -1 keeps the control's own size in that direction.
		/// </summary>
		public virtual void setPreferredSize(int width, int height) {
			Control c = Control;
			if (c == null) return;
			Display.runOnUi(c, () => {
				if (width >= 0) c.Width = width;
				if (height >= 0) c.Height = height;
				relayout();
			});
		}

		public virtual int getPreferredWidth() {
			return Control != null ? Control.Width : 0;
		}

		public virtual int getPreferredHeight() {
			return Control != null ? Control.Height : 0;
		}

		public virtual void setEnabled(bool enabled) {
			Control c = Control;
			if (c != null) {
				Display.runOnUi(c, () => c.Enabled = enabled);
			}
		}

		/// <summary>
		/// 0xRRGGBB, or 0xAARRGGBB with an alpha byte.
		/// </summary>
		public virtual void setItemTextColor(int color) {
			Control c = Control;
			if (c != null) {
				Display.runOnUi(c, () => c.ForeColor = Color.fromInt(color));
			}
		}

		public virtual void setItemBackgroundColor(int color) {
			Control c = Control;
			if (c != null) {
				Display.runOnUi(c, () => c.BackColor = Color.fromInt(color));
			}
		}

		/// <summary>
		/// Lets the form lay its items out again after this one changed size.
		/// </summary>
		internal void relayout() {
			FormLegacy owner = mOwner;
			if (owner != null) {
				owner.relayout();
			}
		}
	}
}
