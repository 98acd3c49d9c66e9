/*
 * Writes overlays as an OVL file in the INI layout that OvlLoader reads: an [Overlay] section with
 * the symbol count, then one [Symbol n] section per overlay. storeOverlays picks a section writer
 * by overlay type. Each writer puts out a common header through writeSectionHeader, then its
 * shape-specific keys, then its points through writeSectionPoints. Sizes and directions carry the
 * loader's offset of 100, and mColor supplies the colour when an overlay has no style of its own.
 * The section-reading helpers at the end read points back without coordinate conversion.
 */
using System;
using shared.valderen.location;
using shared.valderen.util;
using shared.valderen.map.overlay.style;

using java.lang;
using java.io;
using java.util;

namespace shared.valderen.map.overlay.importexport
{
	public class OvlWriter : BufferedOverlayWriter
	{
		public const int OvlType_Unknown = 0;
		public const int OvlType_Text = 2;
		public const int OvlType_Line = 3;
		public const int OvlType_Polygon = 4;
		public const int OvlType_Rectangle = 5;
		public const int OvlType_Circle = 6;

		public static bool UseFillStyle = true;
		public static bool UseLineStyle = false;

		/// <summary>
		/// Default Col value for overlays without their own colour; it is set through
		/// setDefaultColor and reset to 1 by the constructor.
		/// </summary>
		public int mColor = 1;

		private void initMembers()
		{
			mColor = 1;
		}
		  
		public override void setDefaultColor(int color)
		{
			mColor = color;
		}
		
		public  override void storeOverlays(OutputStream ostream, VectorNS< AOverlay > overlays)
		{
			try
			{
				// Encodes as ISO-8859-1 with autoflush on; the Symbols count and the [Symbol i+1]
				// numbering both follow the vector's order, matching the loader's 1-based section
				// names.
				PrintStream ps = new PrintStream(ostream, true, "ISO-8859-1");
				ps.println("[Overlay]");
				ps.println("Symbols=" + overlays.size());
				ps.println("");
				for (int i = 0; i < overlays.size(); i++)
				{
					AOverlay o = overlays.elementAt(i);
					int col = mColor;
					
					if (o is LineOverlay)
					{
						writeOverlaySection(ps, i, col, (LineOverlay)o);
					}
					if (o is PolygonOverlay)
					{
						writeOverlaySection(ps, i, col, (PolygonOverlay)o);
					}
					if (o is RectangleOverlay)
					{
						writeOverlaySection(ps, i, col, (RectangleOverlay)o);
					}
					if (o is EllipseOverlay)
					{
						writeOverlaySection(ps, i, col, (EllipseOverlay)o);
					}
					if (o is TextOverlay)
					{
						writeOverlaySection(ps, i, col, (TextOverlay)o);
					}
				}
			} catch (System.Exception e)
			{
				// Any failure, including an unsupported encoding, is rethrown as a
				// RuntimeException whose message starts with storeOverlays.
				throw new RuntimeException("storeOverlays " + e.getMessage(), e);
			}
		}
		
		public virtual void writeOverlaySection(PrintStream ps, int nr, int color, LineOverlay ovl)
		{
			// Without a line style, the default colour and width 3 are written, giving Size=103,
			// which the loader reads back as width 3.
			int lineWidth = 3;
			if (ovl.mLineStyle != null)
			{
				color = ovl.mLineStyle.mLineColor;
				lineWidth = ovl.mLineStyle.mLineWidth;
			}
			writeSectionHeader(ps, nr, OvlType_Line, color, lineWidth, ovl);
			writeSectionPoints(ps, ovl);
		}
		public virtual void writeOverlaySection(PrintStream ps, int nr, int color, PolygonOverlay ovl)
		{
			int lineWidth = 3;
			if (ovl.mLineStyle != null)
			{
				color = ovl.mLineStyle.mLineColor;
				lineWidth = ovl.mLineStyle.mLineWidth;
			}
			writeSectionHeader(ps, nr, OvlType_Polygon, color, lineWidth, ovl);
			// Area=2 marks a filled polygon and Area=1 an unfilled one, the two values
			// OvlLoader.getFillStyle accepts without recording an error.
			ps.println("Area=" + (ovl.mFillStyle != null ? "2" : "1"));
			writeSectionPoints(ps, ovl);
		}
		public virtual void writeOverlaySection(PrintStream ps, int nr, int color, RectangleOverlay ovl)
		{
			int lineWidth = 3;
			if (ovl.mLineStyle != null)
			{
				color = ovl.mLineStyle.mLineColor;
				lineWidth = ovl.mLineStyle.mLineWidth;
			}
			writeSectionHeader(ps, nr, OvlType_Rectangle, color, lineWidth, ovl);
			ps.println("Width=" + ovl.mWidth );
			ps.println("Height=" + ovl.mHeight );
			// Dir=100 is the loader's offset for an angle of 0.
			ps.println("Dir=100");
			ps.println("Area=" + (ovl.mFillStyle != null ? "2" : "1"));
			writeSectionPoints(ps, ovl);
		}

		public virtual void writeOverlaySection(PrintStream ps, int nr, int color, EllipseOverlay ovl)
		{
			int lineWidth = 3;
			if (ovl.mLineStyle != null)
			{
				color = ovl.mLineStyle.mLineColor;
				lineWidth = ovl.mLineStyle.mLineWidth;
			}
			// Ellipses are written with the Circle type code 6; the loader turns both 6 and 7 back
			// into an EllipseOverlay.
			writeSectionHeader(ps, nr, OvlType_Circle, color, lineWidth, ovl);
			ps.println("Width=" + ovl.mWidth );
			ps.println("Height=" + ovl.mHeight );
			ps.println("Dir=100");
			ps.println("Area=" + (ovl.mFillStyle != null ? "2" : "1"));
			writeSectionPoints(ps, ovl);
		}
		
		public virtual void writeOverlaySection(PrintStream ps, int nr, int color, TextOverlay ovl)
		{
			// A colour of 0 counts as unset, so the default colour is kept.
			if (ovl.mColor != 0)
			{
				color = ovl.mColor;
			}
			 
			writeSectionHeader(ps, nr, OvlType_Text, color, 3, ovl);
			writeSectionPoints(ps, ovl);
			ps.println("Area=1");
			ps.println("Zoom=1");
			// Text size gets the same offset of 100 the loader subtracts, so a size of 40 writes
			// Size=140.
			ps.println("Size=" + (int)(ovl.mTextSize + 100));
			ps.println("Font=1");
			ps.println("Dir=100");
			ps.println("Text="+ovl.mText);
        }

		/// <summary>
		/// The id line is written only when the overlay has an id; the loader then leaves such
		/// overlays without one. Size is the given width plus 100.
		/// </summary>
		public virtual void writeSectionHeader(PrintStream ps, int nr, int type, int color, int size, AOverlay ovl)
		{
			ps.println("[Symbol " + (nr + 1) + "]");
			if (ovl != null && ovl.mId != null)
			{
				ps.println( "id=" + ovl.mId );
			}
			ps.println("Typ=" + type);
			ps.println("Group=1");
			ps.println("Col=" + color);
			ps.println("Zoom=1");
			ps.println("Size=" + (100 + size));
			ps.println("Art=1");
		}

		/// <summary>
		/// A single point uses the unindexed XKoord/YKoord keys that OvlLoader.getCoordinate reads.
		/// Any other count writes Punkte and indexed keys from 0, which getCoordinates reads.
		/// Longitude goes to XKoord and latitude to YKoord.
		/// </summary>
		public virtual void writeSectionPoints(PrintStream ps, AOverlay ovl)
		{
			OverlayCoordinate[] points = ovl.mPoints;
			if (points.Length == 1)
			{
				var c = points[0].mWorldPos;
				ps.println("XKoord=" + ToString(c.getLongitude()));
				ps.println("YKoord=" + ToString(c.getLatitude()));
				
			}
			else
			{
				ps.println("Punkte=" + points.Length );
				for (int i = 0; i < points.Length; i++)
				{
					var c = points[i].mWorldPos;
					ps.println("XKoord" + i + "=" + ToString(c.getLongitude()));
					ps.println("YKoord" + i + "=" + ToString(c.getLatitude()));
				}
			}
		}

        /// <summary>
        /// Replaces any comma in the formatted number with a dot, so the written value contains no
        /// comma.
        /// </summary>
        public static string ToString(double value)
        {
            return System.StringEx.replace(StringJava.valueOf(value), ',', '.');
        }
		
		public static LineStyle color2LineStyle(int color)
		{
            return new LineStyle { mLineColor = color, mLineWidth = 1 };
		}

		public OvlWriter(string filename) : base(filename)
		{
			initMembers();
		}

        /// <summary>
        /// Same indexed point reading as OvlLoader.getCoordinates, but with no coordinate
        /// conversion step.
        /// </summary>
        public virtual OverlayCoordinate[] getCoordinates(InifileParser.IniSection section)
		{
            int numPoints = section.getValueInt("Punkte", 0);
            VectorNS<OverlayCoordinate> points = new VectorNS<OverlayCoordinate>();

			for (int i = 0; i < numPoints; i++)
			{
				if (section.getValue("XKoord" + i, null) == null && section.getValue("YKoord" + i, null) == null)
				{
					break;
				}
				double x = section.getValueDouble("XKoord" + i, 0.0);
				double y = section.getValueDouble("YKoord" + i, 0.0);

				points.addElement(new OverlayCoordinate(new Coordinate(y, x)));
			}

			OverlayCoordinate[] ret = new OverlayCoordinate[points.size()];
			for (int i = 0; i < ret.Length; i++)
			{
				ret[i] = points.elementAt(i);
			}

			return ret;
		}

        public static OverlayCoordinate[] getCoordinate(InifileParser.IniSection section)
		{
			double x = section.getValueDouble("XKoord", 0.0);
			double y = section.getValueDouble("YKoord", 0.0);

            return new OverlayCoordinate[] { new OverlayCoordinate(new Coordinate(y, x)) };
		}

        /// <summary>
        /// Discards every message; nothing is counted here.
        /// </summary>
        public virtual void doError(string err)
        {
        }

        /// <summary>
        /// Builds a line from the section's points only; no line style is read.
        /// </summary>
        public virtual LineOverlay createFromSectionLine(InifileParser.IniSection section)
        {
            return new LineOverlay { mPoints = getCoordinates(section) };
        }
    }

}
