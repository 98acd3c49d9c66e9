using javax.microedition.lcdui;

namespace pelvabex.gui
{
	/// <summary>
	/// An animation as the layer canvas runs it: frames are rendered while it has frames, the
	/// repaint counter tells how many repaints it asked for, and release ends it.
	/// </summary>
	public interface IAnimation
	{
		/// <summary>Draws one frame and waits out the frame delay; null when no next frame is to be scheduled.</summary>
		java.lang.Runnable render(Graphics g);

		bool hasFrame();

		bool isAlive();

		void resetRepaintCounter();

		java.lang.Runnable release();
	}
}
