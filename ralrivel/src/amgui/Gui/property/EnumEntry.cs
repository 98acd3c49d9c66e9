/*
 * Pairs an enum member's name with its int value as a combo-box item; ToString supplies the
 * displayed text.
 */
using System.Runtime;
using System.Runtime.CompilerServices;

namespace amgui.Gui.property
{
	public class EnumEntry {
		public string Name { get; private set; }

		public int Value { get; private set; }

		public EnumEntry(string name, int value)
		{
			this.Name = name;
			this.Value = value;
		}

		public override string ToString()
		{
			return this.Name;
		}
	}
}
