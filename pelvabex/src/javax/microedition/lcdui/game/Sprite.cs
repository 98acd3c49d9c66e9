/*
 * Holds sprite transform codes as plain integer constants; no transform logic here uses them.
 */
namespace javax.microedition.lcdui.game
{
	public class Sprite
	{
		public const int TRANS_MIRROR = 1;
		public const int TRANS_MIRROR_ROT180 = 1;
		public const int TRANS_MIRROR_ROT270 = 2;
		public const int TRANS_MIRROR_ROT90 = 3;
		public const int TRANS_NONE = 4;
		public const int TRANS_ROT180 = 5;
		public const int TRANS_ROT270 = 6;
		public const int TRANS_ROT90 = 7;
	}
}
