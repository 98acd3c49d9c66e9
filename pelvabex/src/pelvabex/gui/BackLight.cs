using javax.microedition.lcdui;

namespace pelvabex.gui
{
	/// <summary>
	/// Screen backlight of the device. The desktop screen has no backlight the program can dim:
	/// the level is -1 (so key and pointer presses leave it alone), keeping it lit changes
	/// nothing, and colours with alpha are drawn as given.
	/// </summary>
	public class BackLight : java.lang.ObjectJava
	{
		public virtual int getLevel()
		{
			return -1;
		}

		public virtual void setFullLevelTime(int seconds)
		{
		}

		public virtual void setAlwaysOn(bool on)
		{
		}

		public virtual void setAlphaColor(Graphics g, int argb)
		{
			g.setColor(argb);
		}
	}
}
