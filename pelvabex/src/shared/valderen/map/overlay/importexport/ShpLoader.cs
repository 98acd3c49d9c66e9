/*
 * Turns a shapefile into map overlays, one per call. The constructor opens the .shp file together
 * with an optional .dbf of the same base name. It also reads an optional properties file that
 * names the attribute fields used for an overlay's name and drawing style. readNext pulls records
 * from the ShapefileReader, hands each to toOverlays, and buffers the overlays one record
 * produced, so a multi-part shape comes out as several consecutive results. toOverlays makes one
 * LineOverlay or PolygonOverlay per part and one EllipseOverlay per point record, taking latitude
 * from Y and longitude from X.
 */
namespace shared.valderen.map.overlay.importexport
{
	using System;
	using MyHashtable = shared.valderen.util.MyHashtable;
	using ICoordinateConverter = shared.valderen.location.ICoordinateConverter;
	using OverlayCoordinate = shared.valderen.location.OverlayCoordinate;
	using ByteBufferFromFile = shared.valderen.io.ByteBufferFromFile;
	using FileIo = pelvabex.io.FileIo;
	using ShapefileReader = shared.valderen.map.overlay.importexport.shapefile.ShapefileReader;
	using IDrawingStyleDefinitions = shared.valderen.map.overlay.style.IDrawingStyleDefinitions;
	using DrawingStyleDefinitions = shared.valderen.map.overlay.style.DrawingStyleDefinitions;

	public class ShpLoader : AOverlayReader, IOverlayReader
	{
		/// <summary>
		/// Style set in which a record's type value is looked up to pick a line style.
		/// </summary>
		public IDrawingStyleDefinitions mStyleDefintions;
		public ICoordinateConverter mCoordinateConverter;
		public ShapefileReader mShapefileReader;
		/// <summary>
		/// Attribute field names read from the properties file; while one is null, overlays get no
		/// name or no style from attributes.
		/// </summary>
		public string ObjectNameField = null;
		public string ObjectTypeField = null;
		/// <summary>
		/// Overlays built from the most recent shape record, handed out in order by readNext; the
		/// index is the next one to return, so an index equal to the size means the buffer is
		/// spent.
		/// </summary>
		public shared.valderen.util.VectorNS<AOverlay> mOverlaysOfCurrentShape = null;
		public int mOverlaysOfCurrentShapeIndex = 0;

		/// <summary>
		/// Resets the per-file state; the buffer starts empty, so the first readNext call goes
		/// straight to reading a record.
		/// </summary>
		private void initMembers()
		{
			ObjectNameField = null;
			ObjectTypeField = null;
			mOverlaysOfCurrentShape = new shared.valderen.util.VectorNS<AOverlay>();
			mOverlaysOfCurrentShapeIndex = 0;
		}

		public ShpLoader(IDrawingStyleDefinitions styles, string shpFile, ICoordinateConverter coordinateConverter)
		{
			initMembers();
			mStyleDefintions = styles;
			mCoordinateConverter = coordinateConverter;
			// The attribute file is optional: roads.shp looks for roads.dbf, and with no such file
			// the reader gets null for it.
			string dbfFile = FileIo.removeExt(shpFile) + ".dbf";
			ByteBufferFromFile dbf = null;
			if (FileIo.existsDirect(dbfFile))
				dbf = new ByteBufferFromFile(dbfFile);
			mShapefileReader = new ShapefileReader(new ByteBufferFromFile(shpFile), dbf);
			mShapefileReader.setCoordinateConverter(coordinateConverter);
			// Per-file properties come first, e.g. roads.prop.mf; otherwise global.prop.mf in the
			// same directory is tried, and with neither the two field names stay null.
			string propFile = FileIo.removeExt(shpFile) + ".prop.mf";
			if (!FileIo.exists(propFile))
				propFile = FileIo.combinePath(FileIo.getDirectoryFromPath(shpFile), "global.prop.mf");
			if (FileIo.existsDirect(propFile))
			{
				try
				{
					MyHashtable props = new MyHashtable();
					(new PropertiesFileIo(propFile, props)).process();
					// Both keys are required once a properties file exists; a missing key or a
					// read failure becomes an exception whose message ends with the properties
					// path.
					ObjectNameField = props.getThrow("ObjectNameField");
					ObjectTypeField = props.getThrow("ObjectTypeField");
				}
				catch (Exception e)
				{
					throw new Exception(e.Message + " in File \"" + propFile + "\"");
				}
			}
		}

		/// <summary>
		/// FileIo subclass whose process override loads the received input stream into the table
		/// given to its constructor; the constructors differ only in the arguments passed on to
		/// FileIo.
		/// </summary>
		public class PropertiesFileIo : FileIo
		{
			private MyHashtable props;

			public PropertiesFileIo(string path, MyHashtable props) : base(path)
			{
				this.props = props;
			}

			public PropertiesFileIo(string path, int mode, MyHashtable props) : base(path, mode)
			{
				this.props = props;
			}

			public PropertiesFileIo(string path, int mode, int option, MyHashtable props) : base(path, mode, option)
			{
				this.props = props;
			}

			public PropertiesFileIo(string path, int mode, object option, MyHashtable props) : base(path, mode, option)
			{
				this.props = props;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream os, object context)
			{
				props.load(istream);
			}
		}

		/// <summary>
		/// Behaves the same as PropertiesFileIo.
		/// </summary>
		public class PropertiesFileIo2 : FileIo
		{
			private MyHashtable props;

			public PropertiesFileIo2(string path, MyHashtable props) : base(path)
			{
				this.props = props;
			}

			public PropertiesFileIo2(string path, int mode, MyHashtable props) : base(path, mode)
			{
				this.props = props;
			}

			public PropertiesFileIo2(string path, int mode, int option, MyHashtable props) : base(path, mode, option)
			{
				this.props = props;
			}

			public PropertiesFileIo2(string path, int mode, object option, MyHashtable props) : base(path, mode, option)
			{
				this.props = props;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream os, object context)
			{
				props.load(istream);
			}
		}

		public override AOverlay readNext()
		{
			if (mOverlaysOfCurrentShapeIndex >= mOverlaysOfCurrentShape.size())
			{
				mOverlaysOfCurrentShapeIndex = 0;
				mOverlaysOfCurrentShape.clear();
				ShapefileReader.AContentRecord content = mShapefileReader.readNextContent();
				// A record that yields no overlays, such as a polyline with no parts, is skipped.
				while (content != null)
				{
					toOverlays(content, mOverlaysOfCurrentShape);
					if (mOverlaysOfCurrentShape.size() > mOverlaysOfCurrentShapeIndex)
					{
						AOverlay overlay = mOverlaysOfCurrentShape.elementAt(mOverlaysOfCurrentShapeIndex);
						mOverlaysOfCurrentShapeIndex++;
						return overlay;
					}
					content = mShapefileReader.readNextContent();
				}
				return null;
			}
			else
			{
				AOverlay overlay = mOverlaysOfCurrentShape.elementAt(mOverlaysOfCurrentShapeIndex);
				mOverlaysOfCurrentShapeIndex++;
				return overlay;
			}
		}

		public override void close()
		{
		}

		/// <summary>
		/// Default factories passed to createOverlay along with the target type and the source
		/// record; each createOverlay call on them builds a new, empty overlay.
		/// </summary>
		public static IOverlayFactory mDefaultLineFactory = new LineOverlayFactory();

		public class LineOverlayFactory : IOverlayFactory
		{
			public LineOverlayFactory()
			{
			}

			public virtual AOverlay createOverlay(object originator)
			{
				return new LineOverlay();
			}
		}

		public static IOverlayFactory mDefaultPolygonFactory = new PolygonOverlayFactory();

		public class PolygonOverlayFactory : IOverlayFactory
		{
			public PolygonOverlayFactory()
			{
			}

			public virtual AOverlay createOverlay(object originator)
			{
				return new PolygonOverlay();
			}
		}

		/// <summary>
		/// Rejects a part whose bounds fall outside the point array or run backwards. Example:
		/// parts {0, 4} with 3 points give part 0..4, and 4 &gt; 3 throws; a part whose begin
		/// equals its end passes and yields an overlay with no points.
		/// </summary>
		private static void checkPartRange(int beginIdx, int endIdx, int pointCount)
		{
			if (beginIdx < 0 || endIdx < beginIdx || endIdx > pointCount)
				throw new Exception("Invalid part range " + beginIdx + ".." + endIdx + " of " + pointCount + " points");
		}

		public static IOverlayFactory mDefaultEllipseFactory = new EllipseOverlayFactory();

		public class EllipseOverlayFactory : IOverlayFactory
		{
			public EllipseOverlayFactory()
			{
			}

			public virtual AOverlay createOverlay(object originator)
			{
				return new EllipseOverlay();
			}
		}

		/// <summary>
		/// Appends the overlays for one record to retOverlays, or to a new list when it is null,
		/// and returns that list. Every overlay from one record shares its name, info text and
		/// style; the info lists each attribute as "name: value" on its own line.
		/// </summary>
		public virtual shared.valderen.util.VectorNS<AOverlay> toOverlays(ShapefileReader.AContentRecord content, shared.valderen.util.VectorNS<AOverlay> retOverlays)
		{
			if (retOverlays == null)
				retOverlays = new shared.valderen.util.VectorNS<AOverlay>();
			string objName = (ObjectNameField != null ? content.getStringAttribute(ObjectNameField) : null);
			string objType = (ObjectTypeField != null ? content.getStringAttribute(ObjectTypeField) : null);
			string info = content.getAllFieldValues("\n");
			if (content is ShapefileReader.PolyLineRecord)
			{
				ShapefileReader.PolyLineRecord polyLine = (ShapefileReader.PolyLineRecord) content;
				for (int i = 0; i < polyLine.mParts.Length; i++)
				{
					int beginIdx = polyLine.mParts[i];
					// A part runs from its start index to the next part's start, and the last part
					// runs to the end of the points. Example: parts {0, 3} with 5 points give
					// parts 0..3 (3 points) and 3..5 (2 points).
					int endIdx = i < polyLine.mParts.Length - 1 ? polyLine.mParts[i + 1] : polyLine.mPoints.Length;
					checkPartRange(beginIdx, endIdx, polyLine.mPoints.Length);
					int partPoints = endIdx - beginIdx;
					LineOverlay overlay = (LineOverlay) createOverlay(typeof(LineOverlay), mDefaultLineFactory, polyLine);
					overlay.mPoints = new OverlayCoordinate[partPoints];
					for (int j = beginIdx; j < endIdx; j++)
					{
						double latitude = polyLine.mPoints[j].mY;
						double longitude = polyLine.mPoints[j].mX;
						int idx = j - beginIdx;
						// isLast marks the final point of this part, not of the whole record.
						bool isLast = endIdx - j == 1;
						overlay.mPoints[idx] = createOverlayCoordinate(overlay, idx, isLast, latitude, longitude, 0.0);
					}
					overlay.mName = objName;
					overlay.mInfo = info;
					// With a type field configured, the style comes from getLineStyleThrow using
					// the record's type value.
					if (objType != null)
						overlay.mLineStyle = DrawingStyleDefinitions.getLineStyleThrow(mStyleDefintions, objType);
					retOverlays.addElement(overlay);
				}
				return retOverlays;
			}
			else
			{
				if (content is ShapefileReader.PointRecord)
				{
					ShapefileReader.PointRecord pointRecord = (ShapefileReader.PointRecord) content;
					double latitude = pointRecord.mPoint.mY;
					double longitude = pointRecord.mPoint.mX;
					EllipseOverlay overlay = (EllipseOverlay) createOverlay(typeof(EllipseOverlay), mDefaultEllipseFactory, pointRecord);
					overlay.mPoints = new OverlayCoordinate[1];
					overlay.mPoints[0] = createOverlayCoordinate(overlay, 0, true, latitude, longitude, 0.0);
					// A point record becomes a single-coordinate ellipse with a fixed size of 20
					// by 20.
					overlay.mWidth = 20;
					overlay.mHeight = 20;
					overlay.mName = objName;
					overlay.mInfo = info;
					if (objType != null)
						overlay.mLineStyle = DrawingStyleDefinitions.getLineStyleThrow(mStyleDefintions, objType);
					retOverlays.addElement(overlay);
					return retOverlays;
				}
				else
				{
					if (content is ShapefileReader.PolygonRecord)
					{
						ShapefileReader.PolygonRecord polygonRecord = (ShapefileReader.PolygonRecord) content;
						for (int i = 0; i < polygonRecord.mParts.Length; i++)
						{
							int beginIdx = polygonRecord.mParts[i];
							// Rings are split the same way as polyline parts, and each ring
							// becomes its own PolygonOverlay.
							int endIdx = i < polygonRecord.mParts.Length - 1 ? polygonRecord.mParts[i + 1] : polygonRecord.mPoints.Length;
							checkPartRange(beginIdx, endIdx, polygonRecord.mPoints.Length);
							int partPoints = endIdx - beginIdx;
							PolygonOverlay ret = (PolygonOverlay) createOverlay(typeof(PolygonOverlay), mDefaultPolygonFactory, polygonRecord);
							{
								ret.mPoints = new OverlayCoordinate[partPoints];
								for (int j = beginIdx; j < endIdx; j++)
								{
									double latitude = polygonRecord.mPoints[j].mY;
									double longitude = polygonRecord.mPoints[j].mX;
									int idx = j - beginIdx;
									bool isLast = endIdx - j == 1;
									ret.mPoints[idx] = createOverlayCoordinate(ret, idx, isLast, latitude, longitude, 0.0);
								}
								ret.mName = objName;
								ret.mInfo = info;
								if (objType != null)
									ret.mLineStyle = DrawingStyleDefinitions.getLineStyleThrow(mStyleDefintions, objType);
								retOverlays.addElement(ret);
							}
						}
						return retOverlays;
					}
					else
					{
						// Any record type other than polyline, point and polygon stops reading
						// with an exception.
						throw new Exception("Unsupported shape \"" + content.GetType().FullName);
					}
				}
			}
		}
	}
}
