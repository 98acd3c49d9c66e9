namespace javax.microedition.lcdui {
	/// <summary>
	/// Told when a command of an item is pressed.
	/// </summary>
	public interface ItemCommandListener {
		void commandAction(Command c, Item item);
	}
}
