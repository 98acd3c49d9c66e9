/*
 * Writes buffered overlays as an INI-style text file: an [Overlay] header with the symbol count,
 * then one numbered [Symbol n] section per overlay. storeOverlays chooses a section writer by the
 * overlay's runtime type. Each writer emits the common header through writeSectionHeader, then any
 * shape-specific keys, then coordinates through writeSectionPoints. Every symbol gets the same
 * colour, mColor, which setDefaultColor replaces. getCoordinates, getCoordinate and
 * createFromSectionLine work the other way, turning a parsed INI section back into coordinates or
 * a line overlay.
 */
using System;
using pelvabex.track;
using java.io;
using pelvabex.util;
using pelvabex.location;
using pelvabex.map.overlay.style;
namespace pelvabex.map.overlay.importexport
{
	public class OvlWriter : BufferedOverlayWriter
	{
		public const int		OvlType_Unknown		=0	; /* Unknown */
		public const int		OvlType_Text		= 2	;/* Text */
		public const int		OvlType_Line		= 3	;/* Line */
		public const int		OvlType_Polygon		= 4	;/* Polygon */
		public const int		OvlType_Rectangle	= 5	;/* Rectangle */
		public const int		OvlType_Circle		= 6	;/* Circle */

		public static bool		UseFillStyle=true;
		public static bool UseLineStyle=false;
  
		public int				mColor;

		void initMembers()
		{
			// Colour written for every symbol until setDefaultColor replaces it.
			mColor=1;
		}
		
		public override void setDefaultColor(int color)
		{
			mColor=color;
		}


		/**
		 * @see IOverlayWriter#storeOverlays(java.io.OutputStream, VectorNS)
		 */
		public override void storeOverlays(OutputStream ostream, VectorNS<AOverlay> overlays)
		{
			PrintStream	ps=new PrintStream(ostream);
			ps.println("[Overlay]");
			// The count is the list size and is written before any section.
			ps.println("Symbols="+overlays.size());
			ps.println("");

			// Section numbers follow list position. Each type check is a separate if, so an
			// overlay matching several of these types is written once per match, under the same
			// number.
			for(int x=0;x<overlays.size();x++)
			{
				AOverlay ovl= overlays.elementAt(x);
				int color=mColor;
				if (ovl is LineOverlay)
					writeOverlaySection(ps, x, color, (LineOverlay)ovl);
				if (ovl is PolygonOverlay)
					writeOverlaySection(ps, x, color, (PolygonOverlay)ovl);
				if (ovl is RectangleOverlay)
					writeOverlaySection(ps, x, color, (RectangleOverlay)ovl);
				if (ovl is EllipseOverlay)
					writeOverlaySection(ps, x, color, (EllipseOverlay)ovl);
				if (ovl is TextOverlay)
					writeOverlaySection(ps, x, color, (TextOverlay) ovl);
			}
		}
		
		public virtual void writeOverlaySection(PrintStream ps, int nr, int color, LineOverlay ovl)
		{
			writeSectionHeader(ps, nr, OvlType_Line, color);
			writeSectionPoints(ps, ovl);
		}

		public virtual void writeOverlaySection(PrintStream ps, int nr, int color, 
			PolygonOverlay ovl)
		{
			writeSectionHeader(ps, nr, OvlType_Polygon, color);
			writeSectionPoints(ps, ovl);
		}
		public virtual void writeOverlaySection(PrintStream ps, int nr, int color, 
			RectangleOverlay ovl)
		{
			writeSectionHeader(ps, nr, OvlType_Rectangle, color);
			ps.println("Width="+ovl.mWidth);
			ps.println("Height="+ovl.mHeight);
			// Dir and Area are fixed values written for every rectangle and, below, every ellipse.
			ps.println("Dir=100");
			ps.println("Area=2");
			writeSectionPoints(ps, ovl);
		}
		public virtual void writeOverlaySection(PrintStream ps, int nr, int color, 
			EllipseOverlay ovl)
		{
			writeSectionHeader(ps, nr, OvlType_Circle, color);
			ps.println("Width="+ovl.mWidth);
			ps.println("Height="+ovl.mHeight);
			ps.println("Dir=100");
			ps.println("Area=2");
			writeSectionPoints(ps, ovl);
		}
		public virtual void writeOverlaySection(PrintStream ps, int nr, int color, 
			TextOverlay ovl)
		{
			writeSectionHeader(ps, nr, OvlType_Text, color);
			writeSectionPoints(ps, ovl);
		}
		
		
		public virtual void writeSectionHeader(PrintStream ps, int nr, int type, int color)
		{
			// Sections are numbered from 1, so nr=0 gives [Symbol 1].
			ps.println("[Symbol "+(nr+1)+"]");
			ps.println("Typ="+type);
			ps.println("Group=1");
			ps.println("Col="+color);
			ps.println("Zoom=1");
			ps.println("Size=103");
			ps.println("Art=1");
		}

		public virtual void writeSectionPoints(PrintStream ps, AOverlay ovl)
		{
			OverlayCoordinate[] pts=ovl.mPoints;
			// One point is written as unnumbered XKoord/YKoord. Any other count writes Punkte and
			// then keys numbered from 0: two points give XKoord0, YKoord0, XKoord1, YKoord1. An
			// empty array writes Punkte=0 and no keys. X carries longitude and Y latitude.
			if (pts.Length==1)
			{
				Coordinate c=pts[0].mWorldPos;
				ps.println("XKoord="+c.getLongitude());
				ps.println("YKoord="+c.getLatitude());
			}
			else
			{
				ps.println("Punkte="+pts.Length);
				for(int i=0;i<pts.Length;i++)
				{
					Coordinate c = pts[i].mWorldPos;
					ps.println("XKoord"+i+"="+c.getLongitude());
					ps.println("YKoord"+i+"="+c.getLatitude());
				}
			}
			// A blank line separates this section from the next one.
			ps.println("");
		}


		/// <summary>
		/// Wraps a colour in a new LineStyle with line width 1.
		/// </summary>
		public static LineStyle color2LineStyle(int color)
		{
			LineStyle stle=new LineStyle();
			stle.mLineColor=color;
			stle.mLineWidth=1;
			return stle;
		}


		public OvlWriter(String filename): base(filename)
		{
			initMembers();
		}
		public virtual OverlayCoordinate[] getCoordinates(InifileParser.IniSection section)
		{
			VectorNS pts=new VectorNS();
			// A missing Punkte key gives 0 and an empty array. Missing coordinate keys read as 0.
			// YKoord is passed first and XKoord second, with altitude 0.
			int points=section.getValueInt("Punkte", 0);
			OverlayCoordinate[] res=new OverlayCoordinate[points];
			for(int i=0; i<points; i++)
			{
				double x=section.getValueDouble("XKoord"+i, 0);
				double y=section.getValueDouble("YKoord"+i, 0);
				res[i]=new OverlayCoordinate(new Coordinate(y,x,0));
			}
			return res;
		}
		/// <summary>
		/// Reads the unnumbered single-point form that writeSectionPoints uses into a one-element
		/// array; missing keys read as 0.
		/// </summary>
		public static OverlayCoordinate[] getCoordinate(InifileParser.IniSection section)
		{
			double x=section.getValueDouble("XKoord", 0);
			double y=section.getValueDouble("YKoord", 0);
			OverlayCoordinate[] res=new OverlayCoordinate[]{ new OverlayCoordinate(new Coordinate(y,x,0))};
			return res;
		}

		public virtual void doError(String err)
		{
		}

		/// <summary>
		/// Only the numbered point list is read; colour and the other section keys are not applied.
		/// </summary>
		public virtual LineOverlay createFromSectionLine(InifileParser.IniSection section)
		{
			LineOverlay refOvl=new LineOverlay();
			refOvl.mPoints=getCoordinates(section);
			return refOvl;
		}
	}
}
