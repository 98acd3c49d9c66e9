namespace javax.microedition.lcdui {
	/// <summary>
	/// The label passed to the constructor is not stored, so the item's label stays whatever the
	/// Item base leaves it.
	/// </summary>
	public abstract class CustomItem : Item {
		public CustomItem(string label) {
		}

		public abstract void paint(Graphics p0, int p1, int p2);

		public abstract int getMinContentWidth();

		public abstract int getMinContentHeight();

		public abstract int getPrefContentWidth(int p0);

		public abstract int getPrefContentHeight(int p0);
	}
}
