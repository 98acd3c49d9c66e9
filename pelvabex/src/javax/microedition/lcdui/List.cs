namespace javax.microedition.lcdui {
	using shared.valderen.microedition.lcdui;

	/// <summary>
	/// The list screens are built as: a ListLegacy that can carry a visualisation mode.
	/// </summary>
	public class List : ListLegacy {

		public List(string title, int listType) : base(title, listType) {
		}

		/// <summary>
		/// An IMPLICIT list shown in the given mode.
		/// </summary>
		public List(string title, VisualisationMode visualisationMode) : base(title, IMPLICIT) {
			setVisualisationMode(visualisationMode);
		}

		/// <summary>
		/// A line of text shown along the list, as its ticker; null removes it.
		/// </summary>
		public virtual void setHintText(string text) {
			setTicker(text != null ? new Ticker(text) : null);
		}

		/// <summary>
		/// Removes this entry; an entry the list does not hold (or null) is ignored.
		/// </summary>
		public virtual void delete(ListItem item) {
			for (int i = 0; i < size(); i++) {
				if (getItem(i) == item) {
					delete(i);
					return;
				}
			}
		}
	}
}
