/*
 * Declares a paint target that runs animations, optionally on a given canvas layer, and accepts
 * whole or regional repaints. It reports whether it is shown, whether it is a view, whether it has
 * a background and the screen size, and it paints through onPaint.
 */
using valderen.microedition.lcdui;
using javax.microedition.lcdui;

namespace pelvabex.gui {

	public interface Paintable {

		void setAnimation(object a);

		void setAnimation(object a, ICanvasLayer l);

		object getCurrentAnimation();

		bool isAnimationRunning();

		void stopAnimation();

		void repaint(int x, int y, int width, int height);

		void repaint();

		void repaintAnim();

		void repaintSerially();

		void serviceRepaints();

		bool isShown();

		bool isView();

		bool hasBg();

		int getScreenWidth();

		int getScreenHeight();

		void onPaint(Graphics g);

	}

}
