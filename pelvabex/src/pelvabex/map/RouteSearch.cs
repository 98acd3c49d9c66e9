/*
 * Collects tour points from touch taps on the map, draws them as crosshair markers, and passes the
 * last two points to route-search hooks. A press records the pointer position, and a drag that
 * leaves the mDIST range cancels it. A release within range converts the screen point through
 * mDesc into a coordinate and appends it to mCoords. mState moves from 0 to 1 on the first added
 * point. Disabling the component clears the points, the state and the prompt text. doTourSearch
 * calls nativeOpenRouts and then nativeSearchRouts, which have empty bodies here.
 */
using javax.microedition.lcdui;

namespace pelvabex.map {
	public class RouteSearch : MapComponentAdapter {
		public pelvabex.util.VectorNS mCoords;
		public shared.valderen.location.Coordinate mPoint;
		public bool mHasEvent;
		public int mPointerX, mPointerY;
		public int mState;

		public RouteSearch(IMapComponentHost mapComponentHost) : base(mapComponentHost) {
			initMembers();
		}

		public override void initAnchor() {
		}

		public virtual void setText(string str) {
			/** ignored for touch */
		}

		public override bool setDrawingScale(float scale) {
			setDrawingScaleImpl(scale);
			return true;
		}

		/// <summary>
		/// Draws a circle of diameter R (40) around x,y, with four spokes from the circle edge (r =
		/// 20) out to 40 pixels; the index i is not used.
		/// </summary>
		public virtual void drawPoint(int x, int y, int i, Graphics g) {
			int R = 40;
			int r = R / 2;

			g.drawLine(x + r, y, x + R, y);
			g.drawLine(x - r, y, x - R, y);
			g.drawLine(x, y + r, x, y + R);
			g.drawLine(x, y - r, x, y - R);
			g.drawArc(x - r, y - r, R, R, 0, 360);
		}

		public override bool draw(Graphics g) {
			g = getScaledGraphics(g);

			// Markers appear only once the first tap has advanced mState and a map descriptor
			// exists.
			if (mDesc != null && mState > 0 && mCoords.size() > 0) {
				valderen.gui.GraphicsEx.setPenSize(g, 8);
				g.setColor(unchecked((int)0xcfff00ff));

				int a = getXAnchor();
				int b = getYAnchor();

				valderen.gui.GraphicsEx.setAntiAlias(g, true);
				for (int i = 0; i < mCoords.size(); i++) {
					shared.valderen.location.Coordinate coord = (shared.valderen.location.Coordinate)mCoords.elementAt(i);
					int[] xy = mDesc.toXyPoint(coord);
					// toXyPoint gives map pixels, so subtracting the anchor gives a
					// component-relative position before transform is applied.
					xy[0] -= a;
					xy[1] -= b;
					transform(xy);

					drawPoint(xy[0], xy[1], i, g);
				}
				valderen.gui.GraphicsEx.setAntiAlias(g, false);
			}

			return true;
		}

		public override bool pointerPressed(int x, int y) {
			mPointerX = x;
			mPointerY = y;
			mHasEvent = true;
			return false;
		}

		public override bool pointerDragged(int x, int y) {
			// Once the pointer leaves the mDIST range of the press, the pending tap is dropped, so
			// a pan gesture adds no point.
			if (mHasEvent && shared.valderen.util.MathUtil.checkLowerDis(x, y, mPointerX, mPointerY, mDIST) == false) {
				mHasEvent = false;
			}
			return false;
		}

		public override bool pointerReleased(int x, int y) {

			if (mHasEvent && mDesc != null && shared.valderen.util.MathUtil.checkLowerDis(x, y, mPointerX, mPointerY, mDIST)) {
				// Adding the anchor turns the screen position back into map pixels for
				// toCoordinate, the inverse of the offset used in draw.
				x += getXAnchor();
				y += getYAnchor();
				valderen.gui.GraphicsEx.click();

				// Only the first added point changes the prompt and the state; later taps just
				// append.
				if (mState == 0) {
					setText("Nächsten Punkt der Tour wählen.");
					mState++;
				}

				shared.valderen.util.Log.println("TRACK SEARCH Point added: " + mCoords.size());
				mPoint = mDesc.toCoordinate(x, y);
				mCoords.addElement(mPoint);
				return true;
			} else {
				mHasEvent = false;
			}
			return false;
		}

		public override string getTxt() {
			return null;
		}

		public override int keyAction(int key, int key_code) {
			return 0;
			/** ignored for touch */
		}

		public override string ToString() {
			return "TrackSearch";
		}

		public override bool useMapAnchor() {
			return true;
		}

		public override void setEnabled(bool en) {
			base.setEnabled(en);

			if (en == false) {
				/* user switched to another map component. reset this map component. */
				mHasEvent = false;
				mState = 0;
				mCoords.clear();
				setText(null);
			} else {
				setText("Ersten Punkt der Tour wählen.");
			}
		}

		public virtual void doTourSearch(string str_mappath) {
			if (mCoords.size() >= 2) {
				// Only the two most recent points are used, as start and target, and fewer than
				// two points does nothing; 25 is passed as the speed.
				shared.valderen.location.Coordinate fst = (shared.valderen.location.Coordinate)mCoords.elementAt(mCoords.size() - 2);
				shared.valderen.location.Coordinate lst = (shared.valderen.location.Coordinate)mCoords.elementAt(mCoords.size() - 1);

				nativeOpenRouts(str_mappath);
				nativeSearchRouts(fst.getLatitude(), fst.getLongitude(), lst.getLatitude(), lst.getLongitude(), 25);
			}
		}

		public virtual void nativeOpenRouts(string map_file) {
			/* ignored by stubs */
		}

		public virtual void nativeCloseRouts() {
			/* ignored by stubs */
		}

		public virtual void nativeSearchRouts(double startLat, double startLon, double targetLat, double targetLon, double speed) {
			/* ignored by stubs */
		}

		private void initMembers() {
			mCoords = new pelvabex.util.VectorNS();
		}
	}

}
