/*
 * Marks methods such as SelectFolder as GUI actions, with an optional Name.
 */
using System;

namespace amgui.Gui.property
{
	public class GuiActionAttribute : Attribute
	{
		public string Name  { get; set; }
	}
}
