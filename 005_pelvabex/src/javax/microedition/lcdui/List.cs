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
	}
}
