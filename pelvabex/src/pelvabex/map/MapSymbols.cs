using System;
using javax.microedition.lcdui;
using valderen.gui;
using pelvabex.gui;

namespace pelvabex.map
{
	/// <summary>
	/// The symbols drawn on the map: the own position (blue dot, position and navigation
	/// pointer), track points, the compass needle, the course arrow and the rotation cross, with
	/// their colours and pen sizes. init() sizes them for the display (one of the
	/// MAP_SYMBOLS_SIZE_MODE_* of the platform); before that they have the large size.
	/// </summary>
	public class MapSymbols : java.lang.ObjectJava
	{
		public const int SIZE_MODE_MIDDLE = 0;
		public const int SIZE_MODE_LARGE = 1;
		public const int SIZE_MODE_VERY_LARGE = 2;

		public static int COLOR_BLUE = 0x1060D0;
		public static int COLOR_CENTER_POINT = 0xE00000;
		public static int POINTER_COLOR = 0xE00000;
		public const int COLOR_RED = 0xE00000;
		public const int COLOR_WHITE = 0xFFFFFF;

		/// <summary>Colours of the recorded trace, of opened tracks and of the course line.</summary>
		public static int[] TRACE_COLOR_REFERENCE = new int[] { 0xE00000, 0xC000C0, 0xE07000 };
		public static int[] TRACK_COLOR_REFERENCE = new int[] { 0x0000E0, 0x008000, 0x8000E0 };
		public static int[] COURSE_COLOR_REFERENCE = new int[] { unchecked((int) 0xC01060D0), unchecked((int) 0xC0E00000) };

		public static int mSizeMode = -1;
		public static int PEN = 3;
		public static int TRACK_PEN_SIZE = 6;
		/// <summary>Radius of the centre point and of the blue dot.</summary>
		public static int RP = 5;
		/// <summary>Width of the compass ring.</summary>
		public static int CIRCLE_SIZE = 14;
		public static int mPointSize = 14;

		public static Image POINT_RED;
		public static Image POINT_BLUE;
		public static Pointer POINTER = new Pointer(14, POINTER_COLOR);
		public static Pointer POINTER_NAV;
		public static RotationCross ROT_CROSS = new RotationCross();

		/// <summary>
		/// Sizes all symbols for the display; a second call with the same mode keeps them.
		/// </summary>
		public static void init(int size_mode)
		{
			if (size_mode == mSizeMode && POINT_RED != null)
			{
				return;
			}
			mSizeMode = size_mode;
			switch (size_mode)
			{
				case SIZE_MODE_MIDDLE:
					PEN = 2;
					TRACK_PEN_SIZE = 4;
					RP = 3;
					CIRCLE_SIZE = 10;
					mPointSize = 10;
					break;
				case SIZE_MODE_VERY_LARGE:
					PEN = 4;
					TRACK_PEN_SIZE = 8;
					RP = 7;
					CIRCLE_SIZE = 20;
					mPointSize = 20;
					break;
				default:
					PEN = 3;
					TRACK_PEN_SIZE = 6;
					RP = 5;
					CIRCLE_SIZE = 14;
					mPointSize = 14;
					break;
			}
			POINT_RED = createPoint(mPointSize, COLOR_RED);
			POINT_BLUE = createPoint(mPointSize, COLOR_BLUE);
			POINTER = new Pointer(mPointSize, POINTER_COLOR);
			POINTER_NAV = new Pointer(mPointSize * 3 / 2, TRACE_COLOR_REFERENCE[0]);
		}

		public static int getPointSize()
		{
			return mPointSize;
		}

		/// <summary>A filled disc of the colour with a white rim on a transparent square.</summary>
		public static Image createPoint(int size, int color)
		{
			int[] argb = new int[size * size];
			double r = size / 2.0;
			double rim = r - System.Math.Max(1, size / 7);
			for (int y = 0; y < size; y++)
			{
				for (int x = 0; x < size; x++)
				{
					double dx = x + 0.5 - r;
					double dy = y + 0.5 - r;
					double d = System.Math.Sqrt(dx * dx + dy * dy);
					int c = 0;
					if (d <= rim)
					{
						c = unchecked((int) 0xFF000000) | color;
					}
					else if (d <= r)
					{
						c = unchecked((int) 0xFF000000) | COLOR_WHITE;
					}
					argb[y * size + x] = c;
				}
			}
			return Image.createRGBImage(argb, size, size, true);
		}

		/// <summary>The own position: a blue disc of radius RP with a white rim.</summary>
		public static void drawBlueDot(Graphics g, int x, int y)
		{
			int c = g.getColor();
			int r = RP + PEN / 2 + 1;
			g.setColor(COLOR_WHITE);
			g.fillArc(x - r, y - r, r * 2, r * 2, 0, 360);
			g.setColor(COLOR_BLUE);
			g.fillArc(x - RP, y - RP, RP * 2, RP * 2, 0, 360);
			g.setColor(c);
		}

		/// <summary>A line in the current colour with the given pen; the pen is restored.</summary>
		public static void drawLine(Graphics g, int x1, int y1, int x2, int y2, int pen_size)
		{
			int old = GraphicsEx.setPenSize(g, pen_size < 1 ? 1 : pen_size);
			g.drawLine(x1, y1, x2, y2);
			GraphicsEx.setPenSize(g, old);
		}

		/// <summary>
		/// A polyline through point_count points given as x,y pairs, in the colour (with alpha)
		/// and pen size; colour and pen are restored.
		/// </summary>
		public static void drawPath(Graphics g, int[] points, int point_count, int color, int pen_size)
		{
			int c = g.getColor();
			int old = GraphicsEx.setPenSize(g, pen_size < 1 ? 1 : pen_size);
			g.setColor(color);
			for (int i = 1; i < point_count; i++)
			{
				g.drawLine(points[(i - 1) * 2], points[(i - 1) * 2 + 1], points[i * 2], points[i * 2 + 1]);
			}
			GraphicsEx.setPenSize(g, old);
			g.setColor(c);
		}

		/// <summary>The ring that marks the current point on a track.</summary>
		public static void drawKringel(Graphics g, int x, int y)
		{
			int c = g.getColor();
			int r = mPointSize;
			int old = GraphicsEx.setPenSize(g, PEN);
			g.setColor(COLOR_WHITE);
			g.drawArc(x - r - 1, y - r - 1, r * 2 + 2, r * 2 + 2, 0, 360);
			g.setColor(POINTER_COLOR);
			g.drawArc(x - r, y - r, r * 2, r * 2, 0, 360);
			GraphicsEx.setPenSize(g, old);
			g.setColor(c);
		}

		/// <summary>Rotates (along, across) by the heading in degrees, clockwise from up.</summary>
		public static void rotate(double heading, double along, double across, int cx, int cy, int[] xy)
		{
			double rad = heading * System.Math.PI / 180;
			double sin = System.Math.Sin(rad);
			double cos = System.Math.Cos(rad);
			// "along" points up at heading 0, "across" to the right.
			xy[0] = cx + (int) System.Math.Round(along * sin + across * cos);
			xy[1] = cy + (int) System.Math.Round(-along * cos + across * sin);
		}

		/// <summary>
		/// A triangle given by three points in (along, across) coordinates, pushed out by offset
		/// along the heading, then turned by the heading around the centre: filled in one colour,
		/// outlined in another.
		/// </summary>
		public class TriangleWithBorder : java.lang.ObjectJava
		{
			public int mOffset;
			public int[] mAlong = new int[3];
			public int[] mAcross = new int[3];
			private int[] mXY = new int[2];

			public TriangleWithBorder(int offset, int along1, int across1, int along2, int across2, int along3, int across3)
			{
				mOffset = offset;
				mAlong[0] = along1;
				mAcross[0] = across1;
				mAlong[1] = along2;
				mAcross[1] = across2;
				mAlong[2] = along3;
				mAcross[2] = across3;
			}

			public virtual void draw(Graphics g, int cx, int cy, double heading, int fill_color, int border_color)
			{
				int[] x = new int[3];
				int[] y = new int[3];
				for (int i = 0; i < 3; i++)
				{
					rotate(heading, mOffset + mAlong[i], mAcross[i], cx, cy, mXY);
					x[i] = mXY[0];
					y[i] = mXY[1];
				}
				g.setColor(fill_color);
				g.fillTriangle(x[0], y[0], x[1], y[1], x[2], y[2]);
				g.setColor(border_color);
				int old = GraphicsEx.setPenSize(g, PEN);
				g.drawLine(x[0], y[0], x[1], y[1]);
				g.drawLine(x[1], y[1], x[2], y[2]);
				g.drawLine(x[2], y[2], x[0], y[0]);
				GraphicsEx.setPenSize(g, old);
			}
		}

		/// <summary>
		/// The arrow of the own position, pointing along the course: a long tip and a notched
		/// tail around the position.
		/// </summary>
		public class Pointer : java.lang.ObjectJava
		{
			public int mSize;
			public int mColor;
			private TriangleWithBorder mLeft;
			private TriangleWithBorder mRight;

			public Pointer(int size, int color)
			{
				mSize = size;
				mColor = color;
				int half = size / 2;
				mLeft = new TriangleWithBorder(0, size, 0, -half, -half, -half / 2, 0);
				mRight = new TriangleWithBorder(0, size, 0, -half / 2, 0, -half, half);
			}

			/// <summary>How far the crosshair keeps off the position, so the arrow stays free.</summary>
			public virtual int getXOffset()
			{
				return mSize + PEN;
			}

			public virtual void draw(Graphics g, int x, int y, int course)
			{
				draw(g, x, y, course, true, mColor);
			}

			/// <summary>The arrow in the colour; with border a white outline keeps it visible on any map.</summary>
			public virtual void draw(Graphics g, int x, int y, int course, bool border, int color)
			{
				int c = g.getColor();
				int fill = unchecked((int) 0xFF000000) | color;
				int line = border ? COLOR_WHITE : fill;
				mLeft.draw(g, x, y, course, fill, line);
				mRight.draw(g, x, y, course, fill, line);
				g.setColor(c);
			}
		}

		/// <summary>
		/// Shown when the map is turned by key: a cross with its north arm marked turns from the
		/// old orientation to the new one; at its end the new orientation is set and the map
		/// drawn again. Orientations 4 to 7 are the map turned by 0, 90, 180 and 270 degrees.
		/// </summary>
		public class RotationCross : Animation
		{
			public const int DURATION_MS = 400;
			public int mFrom;
			public int mTo;
			public MapBase mMap;

			public RotationCross() : base(0, 0, 0, 0, 40)
			{
			}

			public virtual void init(int from_orientation, int to_orientation, MapBase map)
			{
				mFrom = from_orientation;
				mTo = to_orientation;
				mMap = map;
				int size = System.Math.Min(MapComponentAdapter.mWidth, MapComponentAdapter.mHeight) / 3;
				mWidth = size;
				mHeight = size;
				mX = MapComponentAdapter.mWidth / 2 - size / 2;
				mY = MapComponentAdapter.mHeight / 2 - size / 2;
				mBorder = PEN;
				mStopRendering = false;
				mOnce = false;
				setDuration(DURATION_MS, 2);
				mAlive = true;
			}

			public static int toAngle(int orientation)
			{
				return ((orientation - 4) & 3) * 90;
			}

			public override void draw(Graphics g)
			{
				base.draw(g);
				if (g == null)
				{
					return;
				}
				int from = toAngle(mFrom);
				int to = toAngle(mTo);
				// Turns the short way round.
				int delta = ((to - from + 540) % 360) - 180;
				double angle = from + delta * getProgressCos();
				int cx = mX + mWidth / 2;
				int cy = mY + mHeight / 2;
				int r = mWidth / 2;
				int[] a = new int[2];
				int[] b = new int[2];
				int old = GraphicsEx.setPenSize(g, PEN);
				g.setColor(COLOR_BLUE);
				rotate(angle, -r, 0, cx, cy, a);
				rotate(angle, r, 0, cx, cy, b);
				g.drawLine(a[0], a[1], b[0], b[1]);
				rotate(angle, 0, -r, cx, cy, a);
				rotate(angle, 0, r, cx, cy, b);
				g.drawLine(a[0], a[1], b[0], b[1]);
				int[] t1 = new int[2];
				int[] t2 = new int[2];
				rotate(angle, r, 0, cx, cy, a);
				rotate(angle, r - r / 4, -r / 6, cx, cy, t1);
				rotate(angle, r - r / 4, r / 6, cx, cy, t2);
				g.setColor(POINTER_COLOR);
				g.fillTriangle(a[0], a[1], t1[0], t1[1], t2[0], t2[1]);
				GraphicsEx.setPenSize(g, old);
			}

			public override java.lang.Runnable release()
			{
				if (mMap != null)
				{
					pelvabex.location.Compass.setOrientation(mTo);
					mMap.refresh();
					mMap = null;
				}
				return base.release();
			}
		}
	}
}
