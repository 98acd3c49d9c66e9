namespace javax.microedition.lcdui {
	/// <summary>
	/// Told when a command of a screen is pressed.
	/// </summary>
	public interface CommandListener {
		void commandAction(Command c, Displayable d);
	}
}
