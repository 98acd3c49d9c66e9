/*
 * Turns a shapefile into overlays, one per readNext call. The constructor opens the .shp and an
 * optional .dbf beside it, and reads the attribute names for object name and style type from a
 * property file. Each readNext pulls a record from ShapefileReader, expands it through toOverlays
 * into mOverlaysOfCurrentShape, and hands the buffered overlays out one by one before reading the
 * next record. toOverlays maps polylines and polygons to one overlay per part and points to a
 * fixed-size ellipse, creating each through the inherited factory hooks.
 */
namespace pelvabex.map.overlay.importexport {

	using java=java;
	using pelvabex.map.overlay.importexport.shapefile;
	using pelvabex.map.overlay.style;

	/// <summary>
	/// Loads overlays from a shapefile (.shp) with optional .dbf attributes.
	/// </summary>
	
	public class ShpLoader : pelvabex.map.overlay.importexport.AOverlayReader
	{
		public pelvabex.map.overlay.style.IDrawingStyleDefinitions mStyleDefintions;
		public pelvabex.location.ICoordinateConverter mCoordinateConverter;
		public pelvabex.map.overlay.importexport.shapefile.ShapefileReader mShapefileReader;		
		
		/// <summary>
		/// Names of .dbf attributes; null when no property file was found, in which case overlays
		/// get no name and no line style.
		/// </summary>
		public string ObjectNameField;
		public string ObjectTypeField;
		/// <summary>
		/// Overlays built from the most recent record, with mOverlaysOfCurrentShapeIndex the
		/// position of the next one to return; when the index reaches the size the buffer is
		/// refilled.
		/// </summary>
		public shared.valderen.util.VectorNS<pelvabex.map.overlay.AOverlay> mOverlaysOfCurrentShape;
		public int mOverlaysOfCurrentShapeIndex;

		private void  initMembers()
		{
			ObjectNameField = null;
			ObjectTypeField = null;
			mOverlaysOfCurrentShape = new shared.valderen.util.VectorNS<pelvabex.map.overlay.AOverlay>();
			mOverlaysOfCurrentShapeIndex = 0;
		}

		public ShpLoader(pelvabex.map.overlay.style.IDrawingStyleDefinitions styles, string shpFile, pelvabex.location.ICoordinateConverter coordinateConverter)
		{
			initMembers();
			
			mStyleDefintions = styles;
			mCoordinateConverter = coordinateConverter;
			
			// The attribute file shares the .shp base name, e.g. roads.shp gives roads.dbf; when
			// it is absent the reader is given null instead.
			string dbfFile =  pelvabex.io.FileIo.removeExt(shpFile)  +  ".dbf";
			pelvabex.io.ByteBufferFromFile dbfBuf = null;
			if (pelvabex.io.FileIo.existsDirect(dbfFile))
			{
				dbfBuf = new pelvabex.io.ByteBufferFromFile(dbfFile);
			}
			
			mShapefileReader = new ShapefileReader(new pelvabex.io.ByteBufferFromFile(shpFile), dbfBuf);
			mShapefileReader.setCoordinateConverter(coordinateConverter);
			
			
			// A file-specific property file is preferred; otherwise global.prop.mf in the same
			// directory is tried, and if that is missing too both field names stay null.
			string propFile =  pelvabex.io.FileIo.removeExt(shpFile)  +  ".prop.mf";
			if (!pelvabex.io.FileIo.exists(propFile))
			{
				propFile =  pelvabex.io.FileIo.combinePath(pelvabex.io.FileIo.getDirectoryFromPath(shpFile), "global.prop.mf");
			}
			
			
			if (pelvabex.io.FileIo.existsDirect(propFile))
			{
				try
				{
					pelvabex.util.MyHashtable props = new pelvabex.util.MyHashtable();
					
					new PropertiesFileIo(propFile, props).process();
					
					ObjectNameField = props.getThrow("ObjectNameField");
					
					ObjectTypeField = props.getThrow("ObjectTypeField");
				}
				catch (System.Exception exception)
				{
					// Any failure loading the file or reading either key is rethrown with the
					// property file path appended to the message, so construction fails.
					throw new System.Exception(System.ExceptionEx.getMessage(exception) +  " in File \"" + propFile  +  "\"");
				}
			}
		}
		
        ///<summary> Read next line overlay, going to next record line if current line overlay exausted.</summary> 
		public override AOverlay readNext()
		{
			// The buffer is used up: it is cleared and records are read until one produces at
			// least one overlay; null means the shapefile has no more records.
			if (mOverlaysOfCurrentShapeIndex >= mOverlaysOfCurrentShape.size())
			{
				mOverlaysOfCurrentShapeIndex = 0;
				mOverlaysOfCurrentShape.clear();
				
				pelvabex.map.overlay.importexport.shapefile.ShapefileReader.AContentRecord content = mShapefileReader.readNextContent();
				
				while (content != null)
				{
					toOverlays(content, mOverlaysOfCurrentShape);
					
					// A record that yields no overlays, such as a polyline with no parts, is
					// skipped and the next record is read.
					if (mOverlaysOfCurrentShape.size() > mOverlaysOfCurrentShapeIndex)
					{
						AOverlay ret = (AOverlay) mOverlaysOfCurrentShape.elementAt(mOverlaysOfCurrentShapeIndex);
						mOverlaysOfCurrentShapeIndex++;
						return ret;
					}
					content = mShapefileReader.readNextContent();
				}
				return null;
			}
			else
			{
				// Serves the next buffered overlay of the current record, e.g. the second part of
				// a two-part polyline, without reading from the file.
				AOverlay ret = (AOverlay) mOverlaysOfCurrentShape.elementAt(mOverlaysOfCurrentShapeIndex);
				mOverlaysOfCurrentShapeIndex++;
				return ret;
			}
		}
		
        ///<summary>
		///  Closes the reader; there is nothing to release.
		/// </summary>
		public override void close()
		{
		}
		
        ///<summary> Makes a list of overlays for all polylines or polygons in a record </summary>
        ///<param name="content"> a polyline, polygon or a point record </param>
        ///<param name="retOverlays"> a list of line or polygon overlays, or one point overlay </param>
        ///<returns> the given list </returns>
		public virtual shared.valderen.util.VectorNS<AOverlay> toOverlays(pelvabex.map.overlay.importexport.shapefile.ShapefileReader.AContentRecord content, shared.valderen.util.VectorNS<AOverlay> retOverlays)
		{
			// A null list is replaced by a new one; otherwise overlays are appended after whatever
			// the list already holds.
			if (retOverlays == null)
			{
				retOverlays = new shared.valderen.util.VectorNS<AOverlay>();
			}
			// Name and type come from the configured attributes when set; every overlay from the
			// record shares them and the full attribute text joined by newlines.
			string oname = ObjectNameField != null?content.getStringAttribute(ObjectNameField):null;
			string otype = ObjectTypeField != null?content.getStringAttribute(ObjectTypeField):null;
			string allDbfFields = content.getAllFieldValues("\n");
			
			if (content is ShapefileReader.PolyLineRecord)
			{
				ShapefileReader.PolyLineRecord polyline = (ShapefileReader.PolyLineRecord) content;
				
				for (int p = 0; p < polyline.mParts.Length; p++)
				{
					// mParts holds the first point index of each part; a part ends where the next
					// begins, and the last part ends at the end of mPoints. For mParts {0, 3} and
					// 5 points, part 0 takes points 0 to 2 and part 1 takes 3 to 4.
					int startPtIdx = polyline.mParts[p];
					int endPtIdx = (p < polyline.mParts.Length - 1)?polyline.mParts[p + 1]:polyline.mPoints.Length;
					
					int numPts = endPtIdx - startPtIdx;
					
					// A factory registered for LineOverlay must return a LineOverlay, or this cast
					// throws.
					LineOverlay line = (LineOverlay) createOverlay((java.lang.Class) typeof(LineOverlay), mDefaultLineFactory, polyline);
					line.mPoints = new OverlayCoordinate[numPts];
					for (int i = startPtIdx; i < endPtIdx; i++)
					{
						// Shapefile Y is passed as latitude and X as longitude, with altitude 0.
						double latOrY = polyline.mPoints[i].mY;
						double lonOrX = polyline.mPoints[i].mX;
						
						int ptIdx = i - startPtIdx;
						// True only for the part's final point, e.g. index 4 in the 3 to 4 part
						// above.
						bool isLast = (endPtIdx - i == 1);
						
						line.mPoints[ptIdx] = createOverlayCoordinate(line, ptIdx, isLast, latOrY, lonOrX, 0);
					}
					line.mName = oname;
					line.mInfo = allDbfFields;
					if (otype != null)
					{
						// With a type attribute configured, the style named by its value is looked
						// up in mStyleDefintions.
						line.mLineStyle = DrawingStyleDefinitions.getLineStyleThrow(mStyleDefintions, otype);
					}
					retOverlays.addElement(line);
				}
				return retOverlays;
			}
			else if (content is ShapefileReader.PointRecord)
			{
				ShapefileReader.PointRecord point = (ShapefileReader.PointRecord) content;
				double latOrY = point.mPoint.mY;
				double lonOrX = point.mPoint.mX;
				
				// A point becomes a single-coordinate ellipse of width and height 20, its only
				// coordinate marked as the last point.
				EllipseOverlay ellipse = (EllipseOverlay) createOverlay((java.lang.Class) typeof(EllipseOverlay), mDefaultEllipseFactory, point);
				ellipse.mPoints = new OverlayCoordinate[1];
				ellipse.mPoints[0] = createOverlayCoordinate(ellipse, 0, true, latOrY, lonOrX, 0);
				ellipse.mWidth = 20;
				ellipse.mHeight = 20;
				ellipse.mName = oname;
				ellipse.mInfo = allDbfFields;
				if (otype != null)
				{
					ellipse.mLineStyle = DrawingStyleDefinitions.getLineStyleThrow(mStyleDefintions, otype);
				}
				retOverlays.addElement(ellipse);
				return retOverlays;
			}
			else if (content is ShapefileReader.PolygonRecord)
			{
				ShapefileReader.PolygonRecord polygon = (ShapefileReader.PolygonRecord) content;
				
				for (int p = 0; p < polygon.mParts.Length; p++)
				{
					int startPtIdx = polygon.mParts[p];
					// Parts are split exactly as for polylines, giving one PolygonOverlay per
					// part.
					int endPtIdx = (p < polygon.mParts.Length - 1)?polygon.mParts[p + 1]:polygon.mPoints.Length;
					
					int numPts = endPtIdx - startPtIdx;
					
					PolygonOverlay poly = (PolygonOverlay) createOverlay((java.lang.Class) typeof(PolygonOverlay), mDefaultPolygonFactory, polygon);
					poly.mPoints = new OverlayCoordinate[numPts];
					for (int i = startPtIdx; i < endPtIdx; i++)
					{
						double latOrY = polygon.mPoints[i].mY;
						double lonOrX = polygon.mPoints[i].mX;
						
						int ptIdx = i - startPtIdx;
						bool isLast = (endPtIdx - i == 1);
						
						poly.mPoints[ptIdx] = createOverlayCoordinate(poly, ptIdx, isLast, latOrY, lonOrX, 0);
					}
					poly.mName = oname;
					poly.mInfo = allDbfFields;
					if (otype != null)
					{
						poly.mLineStyle = DrawingStyleDefinitions.getLineStyleThrow(mStyleDefintions, otype);
					}
					retOverlays.addElement(poly);
				}
				return retOverlays;
			}
			else
			{
				// Any other record type aborts reading with an exception, which propagates out of
				// readNext.
				throw new System.Exception("Unsupported shape \"" + content.getClass().getName());
			}
		}

		/// <summary>
		/// Shared default factories, used by toOverlays whenever setOverlayFactory has not
		/// registered one for that overlay type.
		/// </summary>
		public static IOverlayFactory mDefaultLineFactory = new LineOverlayFactory();
		
		public static IOverlayFactory mDefaultPolygonFactory = new PolygonOverlayFactory();
		
		public static IOverlayFactory mDefaultEllipseFactory = new EllipseOverlayFactory();
		/// <summary>
		/// Loads a properties file into the table given at construction; the constructor above
		/// calls process() and then reads keys from that table.
		/// </summary>
		public class PropertiesFileIo : pelvabex.io.FileIo {

			private pelvabex.util.MyHashtable props;
			public PropertiesFileIo(string p0, pelvabex.util.MyHashtable props) : base(p0) {
				this.props = props;
				}

			public PropertiesFileIo(string p0, int p1, pelvabex.util.MyHashtable props) : base(p0, p1) {
				this.props = props;
				}

			public PropertiesFileIo(string p0, int p1, int p2, pelvabex.util.MyHashtable props) : base(p0, p1, p2) {
				this.props = props;
				}

			public PropertiesFileIo(string p0, int p1, object p2, pelvabex.util.MyHashtable props) : base(p0, p1, p2) {
				this.props = props;
				}

			/// <summary>
			/// Loads the key/value pairs from the input stream into props; the output stream and
			/// context are not used.
			/// </summary>
			public override void process(java.io.InputStream istream, java.io.OutputStream os, object context) {
					props.load(istream);
				}
		}
		public class FileIo__2 : pelvabex.io.FileIo {

			private pelvabex.util.MyHashtable props;
			public FileIo__2(string p0, pelvabex.util.MyHashtable props) : base(p0) {
				this.props = props;
				}

			public FileIo__2(string p0, int p1, pelvabex.util.MyHashtable props) : base(p0, p1) {
				this.props = props;
				}

			public FileIo__2(string p0, int p1, int p2, pelvabex.util.MyHashtable props) : base(p0, p1, p2) {
				this.props = props;
				}

			public FileIo__2(string p0, int p1, object p2, pelvabex.util.MyHashtable props) : base(p0, p1, p2) {
				this.props = props;
				}

			public override void process(java.io.InputStream istream, java.io.OutputStream os, object context) {
					props.load(istream);
				}
		}
		/// <summary>
		/// Each default factory ignores originator and returns a new, empty overlay of its type.
		/// </summary>
		public class LineOverlayFactory : IOverlayFactory {
			public LineOverlayFactory() {
				}

			public virtual AOverlay createOverlay(object originator) {
							return new LineOverlay();
						}
		}
		public class PolygonOverlayFactory : IOverlayFactory {
			public PolygonOverlayFactory() {
				}

			public virtual AOverlay createOverlay(object originator) {
							return new PolygonOverlay();
						}
		}
		public class EllipseOverlayFactory : IOverlayFactory {
			public EllipseOverlayFactory() {
				}

			public virtual AOverlay createOverlay(object originator) {
							return new EllipseOverlay();
						}
		}
	}
}
