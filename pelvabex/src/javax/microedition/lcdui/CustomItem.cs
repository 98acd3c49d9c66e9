namespace javax.microedition.lcdui {
	/// <summary>
	/// The label passed to the constructor is not stored, so the item's label stays whatever the
	/// Item base leaves it.
	/// </summary>
	public abstract class CustomItem : Item {
		public CustomItem(string label) {
			mSurface = new impl.CustomItemSurface(this);
			Control = mSurface;
		}

		private impl.CustomItemSurface mSurface;

		/// <summary>
		/// Paints the item again.
		/// </summary>
		protected void repaint() {
			mSurface.repaintItem();
		}

		/// <summary>
		/// Takes the sizes the item reports anew.
		/// </summary>
		protected void invalidate() {
			mSurface.takeSize();
		}

		public virtual void keyPressed(int keyCode) {
		}

		public virtual void pointerPressed(int x, int y) {
		}

		/// <summary>
		/// Focus moves into the item; true keeps it there.
		/// </summary>
		public virtual bool traverse(int dir, int viewportWidth, int viewportHeight, int[] visRect_inout) {
			return false;
		}

		public virtual void traverseOut() {
		}

		public abstract void paint(Graphics g, int w, int h);

		public abstract int getMinContentWidth();

		public abstract int getMinContentHeight();

		public abstract int getPrefContentWidth(int height);

		public abstract int getPrefContentHeight(int width);
	}
}
