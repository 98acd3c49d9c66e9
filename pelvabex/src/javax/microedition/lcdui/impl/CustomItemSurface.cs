namespace javax.microedition.lcdui.impl {
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// The control of a CustomItem: paints through the item's paint method and hands it clicks,
	/// keys and focus changes. Its height follows the item's preferred content height.
	/// </summary>
	public class CustomItemSurface : Control {

		private CustomItem mItem;

		public CustomItemSurface(CustomItem item) {
			mItem = item;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
			TabStop = true;
		}

		/// <summary>
		/// Sizes the control after the item's minimum and preferred sizes.
		/// </summary>
		public void takeSize() {
			Display.runOnUi(this, () => {
				Height = Math.Max(mItem.getMinContentHeight(), mItem.getPrefContentHeight(Width));
				Invalidate();
			});
		}

		public void repaintItem() {
			Display.runOnUi(this, () => Invalidate());
		}

		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);
			takeSize();
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			mItem.paint(new Graphics(e.Graphics, Width, Height), Width, Height);
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			Focus();
			mItem.pointerPressed(e.X, e.Y);
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			mItem.keyPressed((int)e.KeyCode);
		}

		protected override void OnGotFocus(EventArgs e) {
			base.OnGotFocus(e);
			mItem.traverse(0, Width, Height, new int[] { 0, 0, Width, Height });
		}

		protected override void OnLostFocus(EventArgs e) {
			base.OnLostFocus(e);
			mItem.traverseOut();
		}
	}
}
