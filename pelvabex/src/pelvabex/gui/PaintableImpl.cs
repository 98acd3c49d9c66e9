/*
 * Holds one public integer constant, EXE_ID, in an otherwise empty class.
 */
namespace pelvabex.gui {
	public class PaintableImpl {
		public const int EXE_ID = 1111;
	}
}
