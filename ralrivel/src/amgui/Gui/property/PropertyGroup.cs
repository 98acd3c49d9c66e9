using System;
using System.Drawing;
using System.Windows.Forms;

namespace amgui.Gui.property
{
	/// <summary>
	/// A framed, titled group of a nested object's properties: each row is the property's name
	/// above its input, stacked top to bottom; the frame grows to fit them and rows follow its
	/// width.
	/// </summary>
	public class PropertyGroup : GroupBox, dradevex.IPropertyGetName
	{
		private const int xOffsetLeft = 8;
		private const int xOffsetRight = 8;
		private const int SpaceBetweenRows = 5;
		private int mNextY = 20;

		public PropertyGroup()
		{
			BackColor = Color.FromArgb(236, 233, 216);
			ClientSizeChanged += (sender, e) =>
			{
				foreach (Control c in Controls)
				{
					c.Width = ClientSize.Width - xOffsetLeft - xOffsetRight;
				}
			};
		}

		public MetaPropertyInfo MetaPropertyInfo { get; set; }

		public void addControl(String labelText, Control control)
		{
			if (!string.IsNullOrEmpty(labelText))
			{
				var label = new Label { Text = labelText, AutoSize = true, Location = new Point(xOffsetLeft, mNextY) };
				Controls.Add(label);
				mNextY += label.PreferredHeight + 2;
			}
			control.Location = new Point(xOffsetLeft, mNextY);
			control.Width = ClientSize.Width - xOffsetLeft - xOffsetRight;
			Controls.Add(control);
			mNextY += control.Height + SpaceBetweenRows;
			Height = mNextY + SpaceBetweenRows;
		}

		/// <summary>
		/// The dotted path "parent.name", or null when no MetaPropertyInfo is set.
		/// </summary>
		public string getPropertyName(string parentName)
		{
			return MetaPropertyInfo != null ? parentName + "." + MetaPropertyInfo.Name : null;
		}
	}
}
