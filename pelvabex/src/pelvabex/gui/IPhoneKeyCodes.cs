namespace pelvabex.gui
{
	/// <summary>
	/// The keys of a phone keypad as the layers get them (game actions of the canvas).
	/// </summary>
	public class IPhoneKeyCodes : java.lang.ObjectJava
	{
		public const int KEY_UP = javax.microedition.lcdui.Canvas.UP;
		public const int KEY_DOWN = javax.microedition.lcdui.Canvas.DOWN;
		public const int KEY_LEFT = javax.microedition.lcdui.Canvas.LEFT;
		public const int KEY_RIGHT = javax.microedition.lcdui.Canvas.RIGHT;
		public const int KEY_OK = javax.microedition.lcdui.Canvas.FIRE;
	}
}
