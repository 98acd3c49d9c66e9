/*
 * Declares four direction values: left, right, up and down.
 */
using System.Windows.Forms;

namespace CustomUIControls
{
	public enum ArrowButtonDirection
	{
		Left,
		Right,
		Up,
		Down
	};
}
