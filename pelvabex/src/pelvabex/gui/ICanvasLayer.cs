/*
 * Declares a drawable layer that mirrors the input, sizing, repaint and full-screen methods of the
 * LCDUI Canvas. Its input handlers return bool. Pointer handling comes in single-point and
 * two-point forms, with click and speed queries. A layer also shows and hides its displayable,
 * keeps an int offset, runs an animation object, exposes a native layer and can test whether a
 * point falls inside it.
 */
using pelvabex.location;
using pelvabex.util;
using pelvabex.gps;
using pelvabex.map;
using pelvabex.license;
using java.io;
using valderen.microedition.lcdui;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;

namespace pelvabex.gui {
	public interface ICanvasLayer : ILayerPos {


		bool isTop();

		void showDisplayable();
		void hideDisplayable();

		// Methods with same semantics as in javax.microedition.lcdui.Canvas for use with compound layers
		bool keyPressed(int k);
		bool keyRepeated(int k);
		bool keyReleased(int k);
		bool pointerGesture(int gesture);
		bool pointerPressed(int x, int y);
		bool pointerReleased(int x, int y);
		bool pointerDragged(int x, int y);
		/// <summary>
		/// The four-coordinate overloads take two pointer positions in a single event.
		/// </summary>
		bool pointerPressed(int x1, int y1, int x2, int y2);
		bool pointerReleased(int x1, int y1, int x2, int y2);
		bool pointerDragged(int x1, int y1, int x2, int y2);
		bool pointerClicked(int x, int y);
		float pointerXSpeed();
		float pointerYSpeed();
		void paint(Graphics g);

		// Methods with same semantics as in javax.microedition.lcdui.Canvas for use with compount layers
		bool hasPointerEvents();
		bool hasPointerMotionEvents();
		bool hasRepeatEvents();
		int getKeyCode(int gameAction);
		string getKeyName(int keyCode);
		int getGameAction(int keyCode);
		void initSize();
		bool isNewScreenSize();
		int getHeight();
		int getWidth();
		int getOffset();
		void setOffset(int offset);
		void repaint(int x, int y, int width, int height);
		void repaint();
		void repaintSerially();
		void serviceRepaints();
		void setFullScreenMode(bool mode);

		// Methods for animations
		bool isAnimationRunning();
		/// <summary>
		/// The animation is passed and returned as a plain object, so callers cast it to the
		/// concrete type they expect.
		/// </summary>
		void setAnimation(object a);
		object getAnimation();
		void startAnimation();
		void stopAnimation();

		object getNativeLayer();
		/// <summary>
		/// contains takes a point as x and y and reports whether the layer covers it.
		/// </summary>
		bool contains(int x, int y);
	}

}
