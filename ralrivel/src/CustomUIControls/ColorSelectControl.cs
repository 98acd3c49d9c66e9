using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomUIControls
{
	/// <summary>
	/// Shows a colour as a swatch; a click on it or on "..." lets the user pick another, which is
	/// reported through ColorChangedEvent.
	/// </summary>
	public class ColorSelectControl : UserControl
	{
		public delegate void ColorChangedHandler(Color color);

		public event ColorChangedHandler ColorChangedEvent;

		private Panel mSwatch = new Panel();
		private Button mChoose = new Button();

		public ColorSelectControl()
		{
			Height = 24;
			mSwatch.BorderStyle = BorderStyle.FixedSingle;
			mSwatch.SetBounds(0, 2, 40, 20);
			mSwatch.Click += delegate { choose(); };
			Controls.Add(mSwatch);
			mChoose.Text = "...";
			mChoose.SetBounds(46, 0, 30, 24);
			mChoose.Click += delegate { choose(); };
			Controls.Add(mChoose);
		}

		public Color CurrentColor
		{
			get { return mSwatch.BackColor; }
			set { mSwatch.BackColor = value; }
		}

		private void choose()
		{
			using (var dialog = new ColorDialog { Color = CurrentColor })
			{
				if (dialog.ShowDialog(this) != DialogResult.OK) return;
				CurrentColor = dialog.Color;
				if (ColorChangedEvent != null) ColorChangedEvent(dialog.Color);
			}
		}
	}
}
