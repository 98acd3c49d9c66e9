namespace javax.microedition.lcdui {
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Empty room between items, or a section heading when built from a title.
	/// </summary>
	public class Spacer : Item {

		public Spacer(int minWidth, int minHeight) {
			Panel gap = new Panel();
			gap.Size = new Size(minWidth, minHeight);
			Control = gap;
		}

		/// <summary>
		/// A bold heading line.
		/// </summary>
		public Spacer(string title) : base(title) {
			Label heading = new Label();
			heading.Text = title ?? "";
			heading.Font = new System.Drawing.Font(heading.Font, FontStyle.Bold);
			heading.Height = heading.PreferredHeight + 6;
			heading.TextAlign = ContentAlignment.BottomLeft;
			Control = heading;
		}
	}
}
