/*
 * Draws the reticle overlay on the map and tracks whether the user is moving the map. Three user
 * properties (direction pointer, compass mode, central point) are registered in the constructor
 * and kept in fields through propertyChanged. draw reads those fields to choose what to paint:
 * full-screen crosshair lines, a central dot, the direction pointer and, through drawCompass and
 * drawCompassNew, a compass rose with a needle. The rose path and the needle triangle are cached
 * between frames and rebuilt when the center moves. keyAction toggles the map-move flag, and
 * initAnchor clears it.
 */
using System;
using javax.microedition.lcdui;
using javax.microedition.midlet;
using valderen.gui;
using valderen.platform;
using valderen.util;
using shared.valderen.util;
using shared.valderen.lang;
using pelvabex.gui;
using pelvabex.location;
using pelvabex.util;

namespace pelvabex.map
{
	/// <summary>
	/// Überlagert die Karte und zeichnet den Fadenkreuz ein
	/// damit wird auch die Kartenverschiebung gehandhabt
	/// Die map verschieben geht nur wenn der Cursor verschoben wird
	/// </summary>
	public class ReticlePane : MapComponentAdapter, IPropertyListener
	{
		/// <summary>
		/// Toggled by keyAction on keys 2, 3, 4 and 8; initAnchor clears it.
		/// </summary>
		public bool mMapMove;
		public int mCentralPoint;
		/// mLocPointer gibt an was für eine Fahrtzielanzeige es gibt
		/// <remarks>0 zu Fusspunkt
		/// 1 zum Steuerkurs
		/// 2 zum Kurs
		/// 3 zum Kompasspunkt
		/// 4 zum magnetischen Kompasspunkt
		/// </remarks>
		public static int mLocPointer;
		//state variable für Windrichtungsanzeige
		public int mOrientation;
		//0 = kein Kompass
		// 1 = normaler Kompass
		// 2 = Kompass und Zielanzeige
		public int mCompass;
		public bool mUserEnabled;
		public bool mNavStyle;
		public Image mBg;
		public int mH;
		public int mW;
		public int mTxtH;
		/// <summary>
		/// Cached rose outline, valid only while the center equals mCompassRosePathX/Y;
		/// drawCompassNew rebuilds it when the center changes.
		/// </summary>
		public Path mCompassRosePath;
		public int mCompassRosePathX;
		public int mCompassRosePathY;
		/// <summary>
		/// Cached needle, cleared together with the rose so that it is rebuilt with the current
		/// radii.
		/// </summary>
		public MapSymbols.TriangleWithBorder mCompassArrow;
		public const string PROPERTY_CENTRAL_POINT_SWITCH = "central point";
		public const string PROPERTY_DIRECTION_POINTER = "direction pointer";
		public const string PROPERTY_COMPASS = "compass";
		public Image mBgImage;
		private void initMembers()
		{
			mOrientation = M.ORIENTATION_NONE;
			mUserEnabled = true;
			mNavStyle = true;
			mBgImage = null;
		}

		public ReticlePane(IMapComponentHost mapComponentHost):base(mapComponentHost)
		{
			initMembers();
			try
			{
				String dpValue = "1";
				// Each property is registered with a default value, and propertyChanged is called
				// right after it so the field holds the stored value before the first draw.
				PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_DIRECTION_POINTER,
				                                 dpValue,
				                                 new PropertyTypeInfo(16, 3, 2,
				                                 StringTable.mPropDirectionPointer,
				                                 StringTable.mPropDirectionPointerInfo,
				                                 new PropertyValidatorChoice(
				                                 StringTable.mMapCanvas_DirectionPointerValues),
				                                 this));
				propertyChanged(PROPERTY_DIRECTION_POINTER);
				PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_COMPASS,
				                                 "2",
				                                 new PropertyTypeInfo(16, 3, 2,
				                                                      StringTable.mPropCompass,
				                                                      StringTable.mPropCompassInfo,
				                                                      new PropertyValidatorChoice(
				                                                      StringTable.mMapCanvas_CompassPointerValues),
				                                                      this));

				propertyChanged(PROPERTY_COMPASS);
				
				PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_CENTRAL_POINT_SWITCH,
				                                 "2",
				                                 new PropertyTypeInfo(272, 3, 2,
				                                 StringTable.mPropCentralPoint,
				                                 StringTable.mPropCentralPointInfo,
				                                 new PropertyValidatorChoice(
				                                 StringTable.mMapCanvas_CentralPointValues),
				                                 this));

				propertyChanged(PROPERTY_CENTRAL_POINT_SWITCH);
				mH = GuiMaster.FONT_MEDIUM_BOLD.getHeight();
				mW = GuiMaster.FONT_MEDIUM_BOLD.charWidth('W');
				if (mTxtH % 2 == 0)
					mTxtH /= 2;
				else
					mTxtH = mTxtH / 2 + 1;
				// The net result is that mTxtH holds the full bold font height and mH holds half
				// of it; for example, a height of 21 gives mTxtH 21 and mH 10.
				mTxtH = mH;
				mH /= 2;
			}
			catch (Exception e)
			{
				// If registration fails, the later properties and the font metrics keep their
				// defaults of zero.
				Log.logErrorNoUi("Can't init Reticle properties", e);
			}
		}

		public virtual void propertyChanged(String name)
		{
// Any name other than the first two falls through to the central-point branch.
lock (this){
			if (name.Equals(PROPERTY_DIRECTION_POINTER))
			{
				mLocPointer = PropertyManagerMe.getInstance().getPropertyInt(name);
			}
			else if (name.Equals(PROPERTY_COMPASS))
			{
				mCompass = PropertyManagerMe.getInstance().getPropertyInt(name);
			}
			else //PROPERTY_CENTRAL_POINT_SWITCH
				mCentralPoint = PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_CENTRAL_POINT_SWITCH);
}
		}

		public override bool setDrawingScale(float scale)
		{
			return false;
		}

		public override void initAnchor()
		{
			mMapMove = false;
		}

		/// Prüft ob ein als Punkt behandeltes Event das Kompasse überdeckt
		public virtual bool contains(int x, int y)
		{
			int xa = getXAnchor();
			int ya = getYAnchor();
			// The bounds are exclusive, so a point lying exactly on the anchor edge or the far
			// edge is outside.
			return (x > xa && x < xa + mWidth && y > ya && y < ya + mHeight);
		}

		public static int getPointerCourse()
		{
			switch (mLocPointer)
			{
				case 1:
					return Compass.getDirectCourse();
				case 2:
					return Compass.getCourse();
				case 3:
					return Compass.getCompass();
				case 4:
					return Compass.getGeomagnetic();
				// Mode 0 and any unknown value give -1, and draw then skips the direction pointer.
				default:
					return -1;
			}
		}

		/**Berechnet die Koordinaten wenn Endpunkt des Zeigers mit einem Winkel angegeben wird 
		*@param angle Winkel des Zeigers in Grad : 0 Grad für Norden
		*@param Length Länge des Zeigers in Pixel
		*/
		public static int getHandX(double angle, double Length)
		{
			double rad = MathJava.toRadians(angle);
			// Angles run clockwise from north. For example, 90° with length 10 gives sin 1 and cos
			// 0, so the point is (mXCenter+10, mYCenter).
			return mXCenter + (int) (MathJava.sin(rad) * Length);
		}

		public static int getHandY(double angle, double Length)
		{
			double rad = MathJava.toRadians(angle);
			// The cosine is subtracted because screen Y grows downward, so 0° with length 10 gives
			// mYCenter-10, straight up.
			return mYCenter - (int) (MathJava.cos(rad) * Length);
		}

		public virtual void drawCompassNew(Graphics g, int r, double heading)
		{
			int centerX = mXCenter;
			int centerY = mYCenter;

			int delta = MapSymbols.CIRCLE_SIZE;
			int gapBetweenCompassPoints = mTxtH;
			float widthDeg = 10;
			float widthDegHalf = 3;
			float gap = widthDeg / 2;
			float size = 90 - (widthDeg);
			// The radii are: r0 for the outer circle, r1 inset by the circle size, and r2 inset by
			// a further text height. This leaves a ring between r2 and r1 for the letters.
			int r0 = r;
			int r1 = r - delta;
			int r2 = r1 - gapBetweenCompassPoints;

			// view vergrößert?
			if (mCompassRosePathX != centerX || mCompassRosePathY != centerY)
			{
				// alter Path erzwingen
				mCompassRosePath = null;
			}

			// Rose vorberechnen
			if (mCompassRosePath == null)
			{
				mCompassArrow = null;
				mCompassRosePath = new Path();
				mCompassRosePathX = centerX;
				mCompassRosePathY = centerY;

				// Each addArc result becomes the start of the next segment. Four passes alternate
				// a 10° arc on the inner radius r2 with a long arc on r1, inset 3° at each end.
				float pos = -gap;
				for (int i = 0; i < 4; i++)
				{
					pos = mCompassRosePath.addArc(
							centerX, centerY, r2, pos, pos + widthDeg);
					pos = mCompassRosePath.addArc(
							centerX, centerY, r1, pos + widthDegHalf, pos + size - widthDegHalf);
					pos = pos + widthDegHalf;
				}
				mCompassRosePath.closePath();

				// innerer kreis
				mCompassRosePath.moveTo(centerX + r0, centerY);
				mCompassRosePath.addArc(centerX, centerY, r0, 0, 180);
				mCompassRosePath.addArc(centerX, centerY, r0, 180, 360);
			}

			// Kompassrose

			{
				g.setColor(MapSymbols.COLOR_BLUE);
				mCompassRosePath.draw(g);
				mCompassRosePath.fill(g);
			}

			// Beschriftung
			g.setColor(0xffffff);
			g.setFont(GuiMaster.FONT_MEDIUM_BOLD);
			int deltaX = MIDlet.dpToPx(3);
			// On iPhone the labels are lowered by half a text height.
			int offsetY = Platform.Instance.isIphone() ? mTxtH / 2 : 0;
			g.drawString(Compass.getOrientationPoint(M.ORIENTATION_UP), centerX, centerY - r + mTxtH / 2 + offsetY, 80);
			g.drawString(Compass.getOrientationPoint(M.ORIENTATION_DOWN), centerX, centerY + r - mTxtH / 2 + offsetY, 80);
			g.drawString(Compass.getOrientationPoint(M.ORIENTATION_WEST), centerX - r + deltaX, centerY + offsetY, 64);
			g.drawString(Compass.getOrientationPoint(M.ORIENTATION_EAST), centerX + r - deltaX - mW, centerY + offsetY, 64);

			// Pointer
			g.setColor(MapSymbols.COLOR_BLUE);
			
			// fadenkreuz
			int offset = MapSymbols.POINTER.getXOffset();
			// Each axis line is drawn only when its coordinate is on screen. Each line stops at
			// the pointer offset so the center stays clear.
			if (centerX >= 0 && centerX <= mWidth)
			{
				g.drawLine(centerX, centerY - r2, centerX, centerY - offset);
				g.drawLine(centerX, centerY + offset, centerX, centerY + r2);
			}
			if (centerY >= 0 && centerY <= mHeight)
			{
				g.drawLine(centerX - r2, centerY, centerX - offset, centerY);
				g.drawLine(centerX + offset, centerY, centerX + r2, centerY);
			}

			// Compass Needle
			// auf Grund des Hauptzeigers vorberechnen
			if (mCompassArrow == null)
			{
				// seitenhalbierende gleichseitiger Dreieck, Seite = mTxtH
				int arrowDelta = (int)(mTxtH * 0.7f);
				// The needle has half-width 0.7 text heights and length 1.41 times that. For
				// example, mTxtH 20 gives arrowDelta 14 and length 19 after truncation.
				int length = (int)(arrowDelta * 1.41);
				mCompassArrow = new MapSymbols.TriangleWithBorder(r1 - length - MapSymbols.PEN / 2,
				                                                  0,
				                                                  -arrowDelta, 0,
				                                                  arrowDelta, length, 0);
			}

			int color = MapSymbols.COLOR_BLUE;
			// The colour changes only when the compass mode is at least 2 and the colour switch is
			// set. Geomagnetic data with zero speed gets a different fill from the pointer colour.
			if (mCompass >= 2 && mColorSwitch)
			{
				if (Compass.mGeomagnetic && Compass.mHasSpeed == 0)
				{
					color = unchecked((int)0xA0A0FF40);
				}
				else
					color = (unchecked((int)0xA0000000)) | MapSymbols.POINTER_COLOR;
			}

			// Pfeil
			mCompassArrow.draw(g, mXCenter, mYCenter, heading,
							   color, MapSymbols.POINTER_COLOR);

			GraphicsEx.setPenSize(g, 1);
		}

		public virtual void drawCompass(Graphics g, double heading)
		{
			// The radius comes from the shorter screen side, measured from the center with a 7 px
			// margin; for example, a 240x320 pane gives 120-7=113.
			int radius = mWidth < mHeight ? mXCenter - 7 : mYCenter - 7;
				drawCompassNew(g, radius, heading);
		}

		public virtual void drawCompassOld(Graphics g, int r, double heading)
		{
			//Entfernung im Pixel von der Mitte
			int dist = (r / 4) * 3 - 10;
			// getHandY works only from mYCenter, so mNavYOffset is added to every Y in this
			// method.
			int baseY = mYCenter + mNavYOffset;
			g.setFont(GuiMaster.FONT_MEDIUM_BOLD);

			GraphicsEx.setPenSize(g, 1);

			int x = mXCenter;
			int y = mYCenter + mNavYOffset;
			int offset = MapSymbols.POINTER.getXOffset();
			g.setColor(MapSymbols.COLOR_BLUE);
			if (x >= 0 && x <= mWidth)
			{
				g.drawLine(x, y - r, x, y - offset);
				g.drawLine(x, y + offset, x, y + r);
			}
			if (y >= 0 && y <= mHeight)
			{
				g.drawLine(x - r, y, x - offset, y);
				g.drawLine(x + offset, y, x + r, y);
			}
			
			if (mBg == null)
			{
				// Without a background image, each label gets a filled circle of diameter twice
				// mH; otherwise mBg is drawn at the four label positions.
				int d = mH * 2;
				g.setColor(unchecked((int)0xa0ffffff));
				g.fillArc(mXCenter - mH, baseY - dist - mH, d, d, 0, 360);
				g.fillArc(mXCenter - mH, baseY + dist - mH, d, d, 0, 360);
				g.fillArc(mXCenter - dist - mH, baseY - mH, d, d, 0, 360);
				g.fillArc(mXCenter + dist - mH, baseY - mH, d, d, 0, 360);
			}
			else
			{
				g.drawImage(mBg, mXCenter, baseY - dist, 48);
				g.drawImage(mBg, mXCenter, baseY + dist, 48);
				g.drawImage(mBg, mXCenter - dist, baseY, 48);
				g.drawImage(mBg, mXCenter + dist, baseY, 48);
			}
			g.setColor(GuiMaster.MENU_COLOR);
			g.drawString(Compass.getOrientationPoint(M.ORIENTATION_UP), mXCenter + 1, baseY - dist + mTxtH, 80);
			g.drawString(Compass.getOrientationPoint(M.ORIENTATION_DOWN), mXCenter + 1, baseY + dist + mTxtH, 80);
			g.drawString(Compass.getOrientationPoint(M.ORIENTATION_WEST), mXCenter - dist + 1, baseY + mTxtH, 80);

			g.drawString(Compass.getOrientationPoint(M.ORIENTATION_EAST), mXCenter + dist + 1, baseY + mTxtH, 80);

			g.drawArc(mXCenter - r, baseY - r, r * 2, r * 2, 0, 360);
			int len = r - 25;
			int len2 = r;

			// The two base corners lie 7° either side of the heading at r-25, and the tip lies at
			// the full radius r.
			int x1 = getHandX((heading - 7) % 360, len);
			int y1 = getHandY((heading - 7) % 360, len) + mNavYOffset;
			int x2 = getHandX((heading + 7) % 360, len);
			int y2 = getHandY((heading + 7) % 360, len) + mNavYOffset;
			int x3 = getHandX(heading, len2);
			int y3 = getHandY(heading, len2) + mNavYOffset;

			if (mCompass >= 2 && mColorSwitch)
			{
				if (Compass.mGeomagnetic && Compass.mHasSpeed == 0)
				{
					g.setColor(unchecked((int)0xA0A0FF40));
				}
				else
					g.setColor((unchecked((int)0xA0000000)) | MapSymbols.POINTER_COLOR);
			}
			else
			{
				g.setColor(MapSymbols.COLOR_BLUE);
			}
			g.fillTriangle(x1, y1, x2, y2, x3, y3);

			g.setColor(MapSymbols.POINTER_COLOR);
			GraphicsEx.setPenSize(g, MapSymbols.PEN);
			g.drawLine(x3, y3, x2, y2);
			g.drawLine(x1, y1, x3, y3);
		}

		public virtual bool drawTrackView(Graphics g)
		{
			// The central dot is suppressed for this one draw and then restored, so the stored
			// setting is unchanged.
			int oldCentralPoint = mCentralPoint;
			mCentralPoint = 0;
			draw(g);
			mCentralPoint = oldCentralPoint;
			return true;
		}

		/// Zeichnet das Fadenkreuz und das Stellgespann
		/// Ist der Kompass oder das Stellgespann enabled, die jeweilige Komponente.
		public override bool draw(Graphics g)
		{
			int centerX = mXCenter;
			int centerY = mYCenter + mNavYOffset;
			double heading = Compass.getOrientation();

			GraphicsEx.setAntiAlias(g, true);
			g.setColor(GuiMaster.MENU_COLOR);
			int offset = MapSymbols.POINTER.getXOffset();

			// With the compass off, the crosshair spans the whole pane instead of stopping at the
			// rose radius.
			if (mCompass == M.COMPASS_OFF)
			{
				//Falls Punkt außerhalb des Sichtbereichs, den Strich nur bis zum Visierpfeil zeichnen.
				if (centerX >= 0 && centerX <= mWidth)
				{
					g.drawLine(centerX, 0, centerX, centerY - offset);
					g.drawLine(centerX, centerY + offset, centerX, mHeight);
				}
				if (centerY >= 0 && centerY <= mHeight)
				{
					g.drawLine(0, centerY, centerX - offset, centerY);
					g.drawLine(centerX + offset, centerY, mWidth, centerY);
				}
			}

			// Nothing except the compass-off crosshair is drawn unless the center lies more than 7
			// px inside every edge.
			if (centerX > 7 && centerX < mWidth - 7 && centerY > 7 && centerY < mHeight - 7)
			{
				//Zentralpunkt ganz vorn gezeichnet
				if (mCentralPoint > 0 && MapComponentAdapter.mDistProPx < 16)
				{
					if (mColorSwitch || mCentralPoint == 1)
					{
						int r = MapSymbols.RP;
						g.setColor(MapSymbols.COLOR_CENTER_POINT);

						if (mBg == null)
						{
							g.fillArc(centerX - r, centerY - r, r * 2, r * 2, 0, 360);
						}
						else
						{
							MapSymbols.drawBlueDot(g, centerX, centerY);
						}

					}
				}
				// Farbe neue setzen für Fadenkreuz / Kompass
				g.setColor(GuiMaster.MENU_COLOR);

				// The pointer and the rose both need nav style and a compass. The course modes use
				// the compass reading, the geomagnetic modes use the geomagnetic reading, and
				// COMPASS_OFF matches no case.
				if (mNavStyle && Compass.hasCompass())
				{
					int course = getPointerCourse();
					if (course != -1)
					{
						MapSymbols.POINTER.draw(g, centerX, centerY, course);
					}
					switch (mCompass)
					{
						case M.COMPASS_COURSE:
							drawCompass(g, Compass.getCompass());
							break;
						case M.COMPASS_BOTH:
							drawCompass(g, Compass.getGeomagnetic());
							break;
						case M.COMPASS_DIRECTION:
							drawCompass(g, Compass.getCompass());
							break;
						case M.COMPASS_GEOMAGNETIC:
							drawCompass(g, Compass.getGeomagnetic());
							break;
					}
				}
			}
			GraphicsEx.setAntiAlias(g, false);
			// Set to true on every call, including when the center is near an edge and only the
			// crosshair is drawn.
			mIsShown = true;
			return true;
		}

		public int mPointerX;
		public int mPointerY;
		public override bool pointerPressed(int x, int y)
		{
			mPointerX = x;
			mPointerY = y;
			return false;
		}

		public override bool pointerReleased(int x, int y)
		{
			int diffX = (mPointerX - x);
			int diffY = (mPointerY - y);
			int distX = diffX * diffX;
			int distY = diffY * diffY;
			// A release counts as a tap when neither axis moved more than 5 px (5²=25). For
			// example, a press at (100,100) and a release at (105,97) give 25 and 9, so it is a
			// tap.
			if (distX < 26 && distY < 26)
			{
			    keyAction(1, 0);
			}
			return false;
		}

		public override int keyAction(int key, int key_code)
		{
			switch (key)
			{
				// Key 1 is the tap action and has no effect here.
				case 1:
					return 0;
				case 2:
				case 3:
				case 4:
				case 8:
					
					// Returns 3 when leaving map-move mode and -1 when entering it.
					if (mMapMove)
					{
						mMapMove = false;
						return 3;
					}
					else
					{
						mMapMove = true;
						return -1;
					}
				default:
					return 0;	//keine Auswirkung auf Bildschirm
			}
		}

		public virtual void setUserEnabled(bool en)
		{
			mUserEnabled = en;
		}

		public override void setEnabled(bool en)
		{
			base.setEnabled(en);
			// The compass hardware follows the pane's enabled state.
			Compass.enableCompass(en);
			// A non-zero navigation offset is cleared together with both anchor offsets.
			if (mNavYOffset != 0)
			{
				mXOffset = 0;
				mYOffset = 0;
				mNavYOffset = 0;
			}
		}

		/// <summary>
		/// Compass nur aktiv wenn enabled ist</summary>
		public override bool isEnabled()
		{
			return base.isEnabled();
		}

		public virtual void setNavStyle(bool en)
		{
			mNavStyle = en;
		}

		public override String getTxt()
		{
			return null;
		}

		public override System.String ToString()
		{
			return "ReticlePane";
		}

		public override bool useMapAnchor()
		{
			return true;
		}
	}
	
	public static class M
	{
		/// <summary>
		/// The orientation values select the cardinal letters from Compass.getOrientationPoint;
		/// ORIENTATION_NONE is the pane's starting value.
		/// </summary>
		public const int ORIENTATION_UP = 0;
		public const int ORIENTATION_EAST = 1;
		public const int ORIENTATION_DOWN = 2;
		public const int ORIENTATION_WEST = 3;
		public const int ORIENTATION_NONE = 4;

		/// <summary>
		/// These values match the mCompass cases used in draw; any other value draws no rose.
		/// </summary>
		public const int COMPASS_OFF = 0;
		public const int COMPASS_COURSE = 1;
		public const int COMPASS_BOTH = 2;
		public const int COMPASS_DIRECTION = 3;
		public const int COMPASS_GEOMAGNETIC = 4;
	}
}
