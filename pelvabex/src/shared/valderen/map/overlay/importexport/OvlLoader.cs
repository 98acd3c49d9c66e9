/*
 * Builds overlay objects from an OVL file, an INI-style text file. Its [Overlay] section gives a
 * symbol count, and its sections [Symbol 1] to [Symbol N] each describe one shape. The constructor
 * parses the whole file up front and sends each section, by its Typ value, to a per-shape factory
 * that reads coordinates and line and fill styles. Colours are resolved through the combined style
 * definitions, and unsupported style values are tallied in Errors. The finished overlays are kept
 * in Overlays and handed out one at a time through readNext.
 */
using System;

using shared.valderen.util;
using shared.valderen.map.overlay.style;
using shared.valderen.location;
using shared.valderen.log;
using java.util;

namespace shared.valderen.map.overlay.importexport
{
	public class OvlLoader : AOverlayReader, IOverlayReader
	{
		public static bool UseFillStyle = true;
		/// <summary>
		/// Static initialisers run in textual order, so this negates the already-set true value and
		/// is false; the two flags are passed as the useFillStyle argument of
		/// convertOvlColorIdToColor.
		/// </summary>
		public static bool UseLineStyle = !UseFillStyle;

		public const int OvlType_Unknown = 0;
		public const int OvlType_Text = 2;
		public const int OvlType_Line = 3;
		public const int OvlType_Polygon = 4;
		public const int OvlType_Rectangle = 5;
		public const int OvlType_Circle = 6;
		public const int OvlType_Ellipse = 7;


		/// <summary>
		/// Maps each message recorded by doError to an Integer count of how often it occurred.
		/// </summary>
		public Hashtable Errors;
		public VectorNS< AOverlay > Overlays;
		/// <summary>
		/// Created on the first readNext call, over Overlays.
		/// </summary>
		public Enumeration< AOverlay > mCurrentEnumeration = null;
		public IDrawingStyleDefinitions mStyleDefintions = null;
		
		public ICoordinateConverter mCoordinateConverter;

		public static LineStyle color2LineStyle(int color)
		{
			return new LineStyle{ mLineColor=color, mLineWidth = 1 };
		}

		private void initMembers()
		{
			Errors = new Hashtable();
		}
		
		public OvlLoader( IDrawingStyleDefinitions styles, string ovlFile, ICoordinateConverter coordinateConverter )
		{
			initMembers();
			mCoordinateConverter = coordinateConverter;
			// Wraps the caller's styles together with the built-in Color1 to Color9 set; every
			// later colour and style lookup goes through this combined object.
			mStyleDefintions = new MultiDrawingStyleDefinitions( new IDrawingStyleDefinitions[]{ styles, getDefaultStyles() } ) ;
			
			Overlays = new VectorNS<AOverlay>();
			
			
			// start parsing the OVL file
			long start = System.SystemJava.currentTimeMillis();
			
			InifileParser ovl = new InifileParser( ovlFile );

			long anz = System.SystemJava.currentTimeMillis() - start;
			
			start = System.SystemJava.currentTimeMillis();
			
			InifileParser.IniSection overlay = ovl.getSection( "Overlay" );
			if (overlay == null)
			{
				throw new System.Exception("Section \"Overlay\" not found!");
			}
			// A missing Symbols key gives zero, so the loop is skipped and the loader yields no
			// overlays.
			int anzSymbols = overlay.getValueInt("Symbols", 0 );
			
			for (int i=0;i<anzSymbols;i++)
			{
				// Sections are numbered from 1, so i = 0 reads [Symbol 1]; a gap in the numbering
				// throws rather than being skipped.
				String sectionName = "Symbol " + (i+1);
				InifileParser.IniSection section = ovl.getSection(sectionName);
				if (section == null)
				{
					throw new System.Exception( "Symbol section not found \"" + sectionName + "\"!" );
				}
				var overlayObject = createFromSection(section);
				// A null result means an unsupported Typ that was already logged; the section is
				// dropped but still uses up its number.
				if (overlayObject != null)
				{
					overlayObject.mName = sectionName;
					var id = section.getValue( "id", null );
					// An empty id is treated like a missing one and leaves mId as the overlay was
					// created; requestAddIds can fill it in later.
					if (id != null && id.Length > 0)
					{
						overlayObject.mId = id;
					}
					overlayObject.mInfo = sectionName;
					Overlays.addElement(overlayObject);
				}
			}
			
			long end = System.SystemJava.currentTimeMillis();

		}
		
        /// <summary>
        /// Gives every overlay with a null or empty id a new one from createId and returns how many
        /// ids were assigned. For example, with three overlays where only the second has an id, ids
        /// starting with 0_ and 2_ are set and 2 is returned.
        /// </summary>
        public static int requestAddIds (VectorNS<AOverlay> overlays)
        {
            int count = 0;
            for (int i = 0; i < overlays.size(); i++)
            {
                AOverlay overlay = overlays.elementAt(i);
                if (overlay.mId == null || overlay.mId.Length == 0)
                {
                    overlay.mId = createId(i);
                    count++;
                }
            }
            return count;
        }

        public static String createId(int idx)
        {
            return (idx + "_" + (java.util.UUID.randomUUID()));
        }

        /// <summary>
        /// Returns overlays in the order they were parsed, then null once they are exhausted, which
        /// is the end signal OverlayReaderUtil loops on. The enumeration is never reset, so later
        /// calls keep returning null.
        /// </summary>
        public override AOverlay readNext()
        {
            if (mCurrentEnumeration == null)
            {
                mCurrentEnumeration = Overlays.elements();
            }
            if (mCurrentEnumeration.hasMoreElements())
            {
                return mCurrentEnumeration.nextElement();
            }

            return null;
        }

        public override void close()
        {
        }

        /// <summary>
        /// Reads the multi-point form: Punkte gives the count, and XKoord0/YKoord0, XKoord1/YKoord1
        /// and so on give the points. The loop stops at the first index where both keys are absent,
        /// so Punkte=3 with only indexes 0 and 1 present yields two points. If only one key of a
        /// pair is absent, that value reads as 0.0.
        /// </summary>
        public virtual OverlayCoordinate [] getCoordinates(InifileParser.IniSection section)
		{
			int numPoints = section.getValueInt("Punkte", 0);
            VectorNS<OverlayCoordinate> points = new VectorNS<OverlayCoordinate>();
			
			for (int i=0; i<numPoints; i++)
			{
				if (section.getValue("XKoord" + i, null) == null && section.getValue("YKoord" + i, null) == null)
				{
					break;
				}
				double x = section.getValueDouble("XKoord" + i, 0.0);
				double y = section.getValueDouble("YKoord" + i, 0.0);
				
				// The optional converter maps the raw file values before they are stored.
				if (mCoordinateConverter != null)
				{
					double[] convertedCoordinates = mCoordinateConverter.convertCoordinate( x, y );
					x = convertedCoordinates[0];
					y = convertedCoordinates[1];
				}
				
				// YKoord is passed first, which matches OvlWriter writing latitude as YKoord and
				// longitude as XKoord.
				points.addElement(new OverlayCoordinate(new Coordinate(y, x)));
			}
			
			OverlayCoordinate[] ret = new OverlayCoordinate[points.size()];
			for (int i = 0; i < ret.Length; i++)
			{
				ret[i] = points.elementAt(i);
			}
			
			return ret;
		}

        /// <summary>
        /// Single-point form used by text, rectangle and ellipse sections: unindexed XKoord and
        /// YKoord, each 0.0 when absent, with no coordinate conversion.
        /// </summary>
        public static OverlayCoordinate[] getCoordinate(InifileParser.IniSection section)
		{
			double x = section.getValueDouble("XKoord", 0.0);
			double y = section.getValueDouble("YKoord", 0.0);

			return new OverlayCoordinate[]  { new OverlayCoordinate(new Coordinate(y, x)) };
		}
		

		/// <summary>
		/// Tallies how often each message occurs instead of failing; for example, three sections
		/// with Art=2 leave Errors mapping "StrichArt: 2" to 3.
		/// </summary>
		public virtual void doError(String errorInfo)
		{
			java.lang.Integer count = (java.lang.Integer)Errors.get(errorInfo);
			int icount = count != null ? count.intValue() : 0;
			icount++;
			Errors.put(errorInfo, new java.lang.Integer(icount));
		}
		
        public virtual LineStyle getLineStyle(InifileParser.IniSection section)
		{
			LineStyle l = new LineStyle();
			
			l.mLineColor = convertOvlColorIdToColor(section.getValueInt("Col", 1), UseLineStyle);
			// Size is stored offset by 100, so the default 103 gives width 3 and Size=105 gives 5;
			// OvlWriter adds the same 100 back.
			l.mLineWidth = (section.getValueInt("Size", 103) - 100);
			// The style definitions may adjust the style after the values from the file are set.
			mStyleDefintions.modifyLineStyle(l);

			int art = section.getValueInt("Art", 1);
			
			// Only Art=1 is supported; any other value is recorded and the style is still
			// returned.
			if (art != 1)
			{
				doError("StrichArt: " + art);
			}

			return l;
		}

		public virtual FillStyle getFillStyle(InifileParser.IniSection section)
		{
			FillStyle f = new FillStyle();
			
			f.mFillColor = convertOvlColorIdToColor(section.getValueInt("Col", 1), UseFillStyle);
			mStyleDefintions.modifyFillStyle(f);

			int area = section.getValueInt("Area", 1);
			
			// Area=1 means no fill and returns null, even though the fill was built and modified;
			// Area=2 returns the fill, and any other value is recorded and still returns the fill.
			if (area == 1)
			{
				return null;
			}
			else if (area == 2)
			{
				return f;
			}
			
			doError("Art: " + area);
			
			return f;
		}

		public virtual TextOverlay createFromSectionText(InifileParser.IniSection section)
		{
			TextOverlay t = new TextOverlay();
			t.mPoints = getCoordinate(section);
			// UseLineStyle is false, so the named style's line colour is preferred for text.
			t.mColor = convertOvlColorIdToColor(section.getValueInt("Col", 1), UseLineStyle);
			t.mText = section.getValue("Text", "");
			// The default 140 gives a size of 40; a stored Size below 100 would go negative and is
			// replaced by 40.
			t.mTextSize = section.getValueInt("Size", 140 ) - 100.0;
			if (t.mTextSize < 0.0)
			{
				t.mTextSize = 40.0;
			} 
			// Dir is also offset by 100, so the default gives an angle of 0.
			t.mAngle = section.getValueInt("Dir", 100 ) - 100;
			
			return t;
		}

		public virtual LineOverlay createFromSectionLine(InifileParser.IniSection section)
		{
			var o = new LineOverlay();

			o.mPoints = getCoordinates(section);
			o.mLineStyle = getLineStyle(section);
			
			return o;
		}

		public virtual PolygonOverlay createFromSectionPolygon(InifileParser.IniSection section)
		{
			var o = new PolygonOverlay();

			o.mPoints = getCoordinates(section);
			o.mLineStyle = getLineStyle(section);
			o.mFillStyle = getFillStyle(section);

			return o;
		}

		public virtual RectangleOverlay createFromSectionRectangle(InifileParser.IniSection section)
		{
			var o = new RectangleOverlay();

			o.mPoints = getCoordinate(section);
			o.mLineStyle = getLineStyle(section);
			o.mFillStyle = getFillStyle(section);
			o.mWidth = section.getValueInt("Width", 20 );
			o.mHeight = section.getValueInt("Height", 20 );

			return o;
		}

		public virtual EllipseOverlay createFromSectionCircle(InifileParser.IniSection section)
		{
			var o = new EllipseOverlay();

			o.mPoints = getCoordinate(section);
			o.mLineStyle = getLineStyle(section);
			o.mFillStyle = getFillStyle(section);
			o.mWidth = section.getValueInt("Width", 20 );
			o.mHeight = section.getValueInt("Height", 20 );

			return o;
		}
		
        public virtual AOverlay createFromSection(InifileParser.IniSection section)
		{
			// A missing Typ gives Unknown, which matches no case and falls through to the log
			// line; Circle (6) and Ellipse (7) both become an EllipseOverlay.
			int typ = section.getValueInt("Typ", OvlType_Unknown );
			switch (typ)
			{
				case OvlType_Text:
					return createFromSectionText(section);
				case OvlType_Line:
					return createFromSectionLine(section);
				case OvlType_Polygon:
					return createFromSectionPolygon(section);
				case OvlType_Rectangle:
					return createFromSectionRectangle(section);
				case OvlType_Circle:
					return createFromSectionCircle(section);
				case OvlType_Ellipse:
					return createFromSectionCircle(section);
			}

			// Returns null after logging instead of throwing, so the constructor skips the
			// section.
			ValderenLogger.error("OvlLoader: Unsupported type \"" + typ + "\"!" );
			return null;
		}

		/// <summary>
		/// Ids 1 to 9 are looked up as styles Color1 to Color9, and a missing style throws; any
		/// value outside that range is returned as a colour unchanged. With useFillStyle false the
		/// line colour is preferred, with true the fill colour; either request then falls back to
		/// the line colour, and finally to 0. The built-in entries have no fill style, so a fill
		/// request that resolves to the built-in Color3 ends at its line colour 0x0000ff.
		/// </summary>
		public virtual int convertOvlColorIdToColor(int ovlColorId, bool useFillStyle)
		{
            if (ovlColorId < 1 || ovlColorId > 9)
            {
                return ovlColorId;
            }

			String colorName = "Color" + ovlColorId;
			IDrawingStyle s = mStyleDefintions.getStyleByName(colorName);
			if (s == null)
			{
				throw new System.Exception("No drawing style found \"" + colorName + "\"!");
			}
			
			LineStyle ls = s.getLineStyle();
			if (!useFillStyle && ls != null)
			{
				return ls.mLineColor;
			}
			
			FillStyle f = s.getFillStyle();
			if (useFillStyle && f != null)
			{
				return f.mFillColor;
			}

			if (ls != null)
			{
				return ls.mLineColor;
			}
			
			return 0;
		}

		/// <summary>
		/// Built-in styles for colour ids 1 to 9, each a one-pixel line style with no fill style.
		/// </summary>
		public static DrawingStyleDefinitions getDefaultStyles()
		{
            DrawingStyleDefinitions defaultStyles = new DrawingStyleDefinitions();
			
			defaultStyles.addStyle("Color1", color2LineStyle(0xff0000), null );
			defaultStyles.addStyle("Color2", color2LineStyle(0x00ff00), null );
			defaultStyles.addStyle("Color3", color2LineStyle(0x0000ff), null );
			defaultStyles.addStyle("Color4", color2LineStyle(0xffff00), null );
			defaultStyles.addStyle("Color5", color2LineStyle(0x000000), null );
			defaultStyles.addStyle("Color6", color2LineStyle(0xffffff), null );
			defaultStyles.addStyle("Color7", color2LineStyle(0x000000), null );
			defaultStyles.addStyle("Color8", color2LineStyle(0xff00ff), null );
			defaultStyles.addStyle("Color9", color2LineStyle(0x00ffff), null );
			
			return defaultStyles;
		}


		public static int count = 0;
		
	}

}
