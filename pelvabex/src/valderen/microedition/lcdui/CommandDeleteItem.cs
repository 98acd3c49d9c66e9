/*
 * Creates an ITEM-type LCDUI command with the given label and priority 0.
 */
namespace valderen.microedition.lcdui {

	using javax.microedition.lcdui;

	public class CommandDeleteItem : Command {
		public CommandDeleteItem( string label ) : base( label, ITEM, 0 ) { } }
}
