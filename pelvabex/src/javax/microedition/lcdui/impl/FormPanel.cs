namespace javax.microedition.lcdui.impl {
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The control of a form: its items' controls stacked top to bottom, each as wide as the
	/// panel, scrolling when they are taller than the panel.
	/// </summary>
	public class FormPanel : Panel {

		private const int OuterMargin = 4;
		private const int Spacing = 4;
		private bool mLayingOut;

		public FormPanel() {
			AutoScroll = true;
			BackColor = SystemColors.Control;
		}

		/// <summary>
		/// Replaces the shown controls by these, in this order; null entries are skipped.
		/// </summary>
		public void setItems(Control[] controls) {
			Display.runOnUi(this, () => {
				SuspendLayout();
				foreach (Control c in Controls) {
					c.SizeChanged -= childSizeChanged;
				}
				Controls.Clear();
				foreach (Control c in controls) {
					if (c == null) continue;
					Controls.Add(c);
					c.SizeChanged += childSizeChanged;
				}
				ResumeLayout(false);
				relayout();
			});
		}

		private void childSizeChanged(object sender, System.EventArgs e) {
			relayout();
		}

		protected override void OnClientSizeChanged(System.EventArgs e) {
			base.OnClientSizeChanged(e);
			relayout();
		}

		public void relayout() {
			Display.runOnUi(this, () => {
				if (mLayingOut) return;
				mLayingOut = true;
				try {
					int width = System.Math.Max(10, ClientSize.Width - 2 * OuterMargin);
					int y = OuterMargin + AutoScrollPosition.Y;
					foreach (Control c in Controls) {
						c.SetBounds(OuterMargin + AutoScrollPosition.X, y, width, c.Height);
						y += c.Height + Spacing;
					}
				} finally {
					mLayingOut = false;
				}
			});
		}
	}
}
