/*
 * Reads an ESRI shapefile from a byte buffer one record at a time. The constructor reads the main
 * header at once. Each readNextContent call then reads a record header, lets createContentRecord
 * pick the record class from its shape type, and has that class fill its body from the same
 * ByteBufferReader, passing each point through the coordinate converter if one is set. When a
 * dBase buffer is given, one attribute row is read per shape and attached to the record. A read
 * failure is logged and returns null, the same value as at end of buffer.
 */
using System;
using shared.valderen.map.overlay.importexport.shapefile;
using shared.valderen.io;
using shared.valderen.location;
using shared.valderen.log;
using ObjectJava = java.lang.ObjectJava;
using StringBuffer = java.lang.StringBuffer;
using StringJava = java.lang.StringJava;


namespace shared.valderen.map.overlay.importexport.shapefile {

/**
 *     ESRI Shapefile Technical Description
 * 
 *                    An ESRI White Paper - July, 1998
 */
public class ShapefileReader : ObjectJava {
	/**
	 *
	 *  Header {
	 *    int                 File Code (always hex value 0x0000270a)
	 *    int32               Unused; five uint32 unused fields
	 *                        File Length
	 *    int32               Version
	 *    int32               Shape Type
	 *    double              Bounding Box Xmin
	 *    double              Bounding Box Ymin
	 *    double              Bounding Box Xmax
	 *    double              Bounding Box Ymax
	 *    double[2]           Bounding Box: Z range
	 *    double[2]           Bounding Box: M range (optional)
	 *  }
	 *
	 */
	public Header mHeader;
	/// <summary>
	/// A single read cursor shared by the header and every record, so records can only be read in
	/// file order through readNextContent.
	/// </summary>
	public ByteBufferReader mByteReader;
	/// <summary>
	/// When null, coordinates stay as stored. Set it before reading records, since each point is
	/// converted while it is filled.
	/// </summary>
	public ICoordinateConverter mCoordinateConverter;
	/// <summary>
	/// Null when no dBase buffer was given; otherwise it advances one attribute row per shape
	/// record.
	/// </summary>
	public DbasefileReader mDbaseReader;
	private void initMembers() {
		mHeader = new Header();
	}




	/// <summary>
	/// Reads the 100-byte main header here, so the byte reader already sits at the first record
	/// before any readNextContent call.
	/// </summary>
	public ShapefileReader(IByteBuffer byteBuffer, IByteBuffer dBaseDataReader) {
		initMembers();
		mByteReader = new ByteBufferReader(byteBuffer);
		mHeader.read(mByteReader);
		if (dBaseDataReader != null) {
			mDbaseReader = new DbasefileReader(dBaseDataReader);
		}
	}

	public virtual AContentRecord readNextContent() {
		try {
			// Returns null at end of buffer; any failure further down also returns null, so
			// callers stop on either.
			if (mByteReader.isEndOfBuffer()) {
				return null;
			}
			ContentRecordHeader contentRecordHeader = new ContentRecordHeader();
			contentRecordHeader.read(mByteReader);
			// createContentRecord returns null for a shape type it does not handle; the fill call
			// then throws, and the outer catch logs the error and returns null.
			AContentRecord contentRecord = createContentRecord(contentRecordHeader);
			contentRecord.fill(mByteReader, mCoordinateConverter);
			if (mDbaseReader != null) {
				try {
					// Attributes are read in step with shapes: the n-th shape record gets the n-th
					// dBase row. A failure here only prints a warning, and the shape is still
					// returned without attributes.
					contentRecord.mAttributes = mDbaseReader.readNextRecord();
				}
				catch (Exception e) {
					SystemJava.out2.println("WARNING: " + ExceptionEx.getMessage(e));
					ExceptionEx.printStackTrace(e);
				}
			}
			return contentRecord;
		}
		catch (Exception e) {
			ValderenLogger.error("readNextRecord", e);
			return null;
		}
	}

	public virtual void setCoordinateConverter(ICoordinateConverter converter) {
		mCoordinateConverter = converter;
	}

	/// <summary>
	/// Rejects negative counts and bodies that would not fit the record's content length. fixedSize
	/// covers the shape type, box and count fields; each part index adds 4 bytes and each point 16.
	/// The long arithmetic keeps large counts from overflowing int. Example: 2 parts and 10 points
	/// with fixedSize 44 need 44 + 8 + 160 = 212 bytes. Because this runs before any array is
	/// allocated, a bad count fails here instead of sizing an array.
	/// </summary>
	private static void checkRecordSize(ContentRecordHeader header, int fixedSize, int numParts, int numPoints) {
		if (numParts < 0 || numPoints < 0 || fixedSize + 4L * numParts + 16L * numPoints > header.mContentLength) {
			throw new InvalidOperationException("Record size exceeds content length: " + header);
		}
	}

	/// <summary>
	/// Each part start must lie between 0 and numPoints inclusive, because ToString uses these
	/// values as point indices.
	/// </summary>
	private static void checkPartIndices(int[] parts, int numPoints) {
		for (int i = 0; i < parts.Length; i++) {
			if (parts[i] < 0 || parts[i] > numPoints) {
				throw new InvalidOperationException("Part index out of range: " + parts[i]);
			}
		}
	}

	/// <summary>
	/// Maps the record's shape type to a record class; types 0, 1, 3, 5 and 8 are handled, and any
	/// other returns null.
	/// </summary>
	public static AContentRecord createContentRecord(ContentRecordHeader contentRecordHeader)
	{
		switch (contentRecordHeader.mShapeType)
		{
			case NullShape.TypeJava:
				return new NullShape(contentRecordHeader);
			case PointRecord.TypeJava:
				return new PointRecord(contentRecordHeader);
			case PolyLineRecord.TypeJava:
				return new PolyLineRecord(contentRecordHeader);
			case PolygonRecord.TypeJava:
				return new PolygonRecord(contentRecordHeader);
			case MultiPointRecord.TypeJava:
				return new MultiPointRecord(contentRecordHeader);
		}
		return null;
	}

	/// <summary>
	/// The base of all record kinds: it holds the record header and, when a dBase file was given,
	/// the matching attribute row that readNextContent sets after fill.
	/// </summary>
	public abstract class AContentRecord : ObjectJava {
		public ContentRecordHeader mHeader;
		public DbasefileReader.Record mAttributes;

		public abstract void fill(ByteBufferReader byteReader, ICoordinateConverter converter);
		protected AContentRecord(ContentRecordHeader contentRecordHeader) {
			mHeader = contentRecordHeader;
		}
		/// <summary>
		/// Uses the first attribute column as the id, and "-1" when there are no attributes.
		/// </summary>
		public virtual String getObjectId() {
			if (mAttributes != null) {
				return mAttributes.getString(0);
			}
			return "-1";
		}

		public virtual String getAllFieldValues(String sep) {
			if (mAttributes != null) {
				return mAttributes.getAllFieldValues(sep);
			}
			return null;
		}


		/// <summary>
		/// Looks up the column index by field name through getFieldIndexThrow, then reads that
		/// column.
		/// </summary>
		public virtual String getStringAttribute(String fieldName) {
			if (mAttributes != null) {
				return mAttributes.getString(mAttributes.getFieldIndexThrow(fieldName));
			}
			return null;
		}

		/// <summary>
		/// Without attributes the typed getters return null, -1 or -1.0, which look the same as a
		/// stored -1.
		/// </summary>
		public virtual int getIntegerAttribute(String fieldName) {
			if (mAttributes != null) {
				return mAttributes.getInteger(mAttributes.getFieldIndexThrow(fieldName));
			}
			return -1;
		}
		public virtual double getDoubleAttribute(String fieldName) {
			if (mAttributes != null) {
				return mAttributes.getDouble(mAttributes.getFieldIndexThrow(fieldName));
			}
			return -1;
		}
	}

	/**
	 *
	 *  {@code  NullShape) Record {
	 *
	 *  }
	 */
	public class NullShape : AContentRecord {
		public const int TypeJava = 0;

		public NullShape(ContentRecordHeader contentRecordHeader)
			:base(contentRecordHeader)
		{
		}
		/// <summary>
		/// A null shape has no body after its shape type, so nothing is read.
		/// </summary>
		public override void fill(ByteBufferReader byteReader, ICoordinateConverter converter) {
		}
	}

	/**
	 *  {@code  (PointShape) Record {
	 *    int32         Shape Type = 1
	 *    double        X
	 *    double        Y
	 *  }

	 */
	public class PointRecord : AContentRecord {
		public const int TypeJava = 1;
		public Point mPoint;
		private void initMembers() {
			mPoint = new Point();
		}

		public PointRecord(ContentRecordHeader contentRecordHeader)
			:base(contentRecordHeader)
		{
			initMembers();
		}
		public override void fill(ByteBufferReader byteReader, ICoordinateConverter converter) {
			mPoint.fill(byteReader, converter);
		}
	}

	/**
	 *
	 * (PolyLineShape) Record {
	 *    int   Shape Type = 3;
	 *    double[4]                 // Bounding Box
	 *    int         NumParts      // Number of Parts
	 *    int         NumPoints     // Total Number of Points
	 *    int[NumParts]             // Index to First Point in Part
	 *    Point[NumPoints]          // Points for All Parts
	 *  }
	 */
	public class PolyLineRecord : AContentRecord {
		public const int TypeJava = 3;
		public int[] mParts; // Index to first point of each part
		public Point[] mPoints;

		public PolyLineRecord(ContentRecordHeader contentRecordHeader)
			:base(contentRecordHeader)
		{
		}
		public override void fill(ByteBufferReader byteReader, ICoordinateConverter converter) {
			// Skips the 32-byte box, so the record's own bounds are not kept.
			byteReader.skip(32); // double[4] Bounding Box
			int numParts = byteReader.readInt(ByteBufferReader.LittleEndian);
			int numPoints = byteReader.readInt(ByteBufferReader.LittleEndian);
			// 44 bytes = 4 shape type + 32 box + 4 NumParts + 4 NumPoints. ContentRecordHeader has
			// already read the shape type, but it still counts toward the content length.
			checkRecordSize(mHeader, 44, numParts, numPoints);
			mParts = new int[numParts];
			for (int i = 0; i < numParts; i++) {
				mParts[i] = byteReader.readInt(ByteBufferReader.LittleEndian);
			}
			checkPartIndices(mParts, numPoints);
			// Holds the points of all parts in one array; part i runs from mParts[i] up to the
			// next part's start.
			mPoints = new Point[numPoints];
			for (int i = 0; i < numPoints; i++) {
				mPoints[i] = new Point();
				mPoints[i].fill(byteReader, converter);
			}
		}
		public override String ToString() {
			StringBuffer sb = new StringBuffer();
			sb.append("(" + getObjectId() + ")" + "PolyLineRecord,");

			for (int i = 0; i < mParts.Length; i++) {
				// The last part runs to the end of the points. Example: parts {0, 3} with 5 points
				// print #0,3 with points 0 to 2, then #3,2 with points 3 and 4.
				int nextPartIndex = (i < mParts.Length - 1) ? mParts[i + 1] : mPoints.Length;
				sb.append("#"); sb.append(mParts[i]).append(",");
				sb.append(StringJava.valueOf(nextPartIndex - mParts[i]));
				for (int j = mParts[i]; j < nextPartIndex; j++) {
					sb.append(mPoints[j].ToString());
				}
			}
			return sb.ToString();
		}
	}

	/**
	 *
	 *(PolygonShape) Record {
	 *  int   Shape Type = 5;
	 *    double[4]             Box
	 *    int                   NumParts      // Number of Parts
	 *    int                   NumPoints     // Total Number of Points
	 *    int[NumParts]         Parts         // Index to First Point in Part
	 *    Point[NumPoints]      Points        // Points for All Parts
	 *  }
	 *  Z and M interfaces omitted
	 */
	public class PolygonRecord : AContentRecord {
		public const int TypeJava = 5;
		public int[] mParts; // Index to first point of each part

		public Point[] mPoints;

		public PolygonRecord(ContentRecordHeader contentRecordHeader)
			:base(contentRecordHeader)
		{
		}

		/// <summary>
		/// Uses the same byte layout and checks as PolyLineRecord.fill.
		/// </summary>
		public override void fill(ByteBufferReader byteReader, ICoordinateConverter converter) {
			byteReader.skip(32); // double[4] Bounding Box
			int numParts = byteReader.readInt(ByteBufferReader.LittleEndian);
			int numPoints = byteReader.readInt(ByteBufferReader.LittleEndian);
			checkRecordSize(mHeader, 44, numParts, numPoints);
			mParts = new int[numParts];
			for (int i = 0; i < numParts; i++) {
				mParts[i] = byteReader.readInt(ByteBufferReader.LittleEndian);
			}
			checkPartIndices(mParts, numPoints);
			mPoints = new Point[numPoints];
			for (int i = 0; i < numPoints; i++) {
				mPoints[i] = new Point();
				mPoints[i].fill(byteReader, converter);
			}
		}

		public override String ToString() {
			StringBuffer sb = new StringBuffer();
			sb.append("(" + getObjectId() + ")" + "PolygonRecord,");
			for (int i = 0; i < mParts.Length; i++) {
				// Walks the parts the same way as PolyLineRecord.ToString.
				int nextPartIndex = (i < mParts.Length - 1) ? mParts[i + 1] : mPoints.Length;
				sb.append("#"); sb.append(mParts[i]).append(",");
				sb.append(StringJava.valueOf(nextPartIndex - mParts[i]));
				for (int j = mParts[i]; j < nextPartIndex; j++) {
					sb.append(mPoints[j].ToString());
				}
			}
			return sb.ToString();
		}
	}

	/**
	 *
	 * {@code (MultiPoint) Record {
	 *  Header
	 *    int                Shape Type = 8
	 *    double[4]          Box
	 *    int                NumPoints
	 *    Point[NumPoints]   Points
	 *  }
	 *  Z and M interfaces omitted
	 */
	public class MultiPointRecord : AContentRecord {
		public const int TypeJava = 8;
		public Point[] mPoints;

		public MultiPointRecord(ContentRecordHeader contentRecordHeader)
			:base(contentRecordHeader)
		{
		}

		public override void fill(ByteBufferReader byteReader, ICoordinateConverter converter) {
			// Skips the 32-byte box; this shape has no parts array.
			byteReader.skip(32);
			int numPoints = byteReader.readInt(ByteBufferReader.LittleEndian);
			// 40 bytes = 4 shape type + 32 box + 4 NumPoints, with zero parts.
			checkRecordSize(mHeader, 40, 0, numPoints);
			mPoints = new Point[numPoints];
			for (int i = 0; i < numPoints; i++) {
				mPoints[i] = new Point();
				mPoints[i].fill(byteReader, converter);
			}
		}

		public override String ToString() {
			StringBuffer sb = new StringBuffer();
			sb.append("MultiPoint,");
			for (int i = 0; i < mPoints.Length; i++) {
				sb.append(mPoints[i].ToString());
			}
			return sb.ToString();
		}
	}

	/**
	 *
	 *  {@code (Point) {
	 *    double      X
	 *    double      Y
	 *  }
	 */

	public class Point : ObjectJava {
		public double mX;
		public double mY;

		/// <summary>
		/// Reads 16 bytes, X then Y, as little-endian doubles; a converter replaces both with the
		/// first two entries of its result.
		/// </summary>
		public virtual void fill(ByteBufferReader byteReader, ICoordinateConverter converter) {
			this.mX = byteReader.readDouble(ByteBufferReader.LittleEndian);
			this.mY = byteReader.readDouble(ByteBufferReader.LittleEndian);
			if (converter != null) {
				double[] converted = converter.convertCoordinate(mX, mY);
				mX = converted[0];
				mY = converted[1];
			}
		}

		public override String ToString() {
			return "(" + mX + ", " + mY + ")";
		}
	}

	public class ContentRecordHeader : ObjectJava {
		public int mRecordNumber;
		public int mContentLength; // in Bytes!
		public int mShapeType;

		/// <summary>
		/// Record number and content length are big-endian and the shape type is little-endian,
		/// because the format mixes byte orders. Content length is stored in 16-bit words, and
		/// doubling gives bytes, e.g. 48 words = 96 bytes. The shape type is the first field of the
		/// record body, so afterwards the reader sits on the type-specific data.
		/// </summary>
		public virtual void read(ByteBufferReader byteReader) {
			this.mRecordNumber = byteReader.readInt(ByteBufferReader.BigEndian);
			this.mContentLength = byteReader.readInt(ByteBufferReader.BigEndian) * 2;
			this.mShapeType = byteReader.readInt(ByteBufferReader.LittleEndian);
		}
		public virtual void show() {
			SystemJava.out2.println("mRecordNumber    : " + this.mRecordNumber);
			SystemJava.out2.println("mContentLength   : " + this.mContentLength);
			SystemJava.out2.println("mShapeType       : " + this.mShapeType);
		}

		public override String ToString() {
			return "Nr." + mRecordNumber + ", " + mContentLength + ", t: " + mShapeType + "";
		}
	}

	public class Header : ObjectJava {
		public int mVersion;
		public int mFileLength;
		public int mShapeType;
		// Bounding Box (4 Doubles)
		public double mMinX;
		public double mMinY;
		public double mMaxX;
		public double mMaxY;

		/// <summary>
		/// Reads exactly 100 bytes: 4 file code + 20 unused + 4 length + 4 version + 4 type + 32
		/// box + 32 Z/M ranges. The file code is read but not checked.
		/// </summary>
		public virtual void read(ByteBufferReader byteReader) {
			byteReader.readInt(ByteBufferReader.BigEndian); // ignore magic
			byteReader.skip(20); // 5 unused integers, 0
			// The stored length counts 16-bit words, so doubling gives bytes.
			this.mFileLength = byteReader.readInt(ByteBufferReader.BigEndian) * 2; // in 16bit words!
			this.mVersion = byteReader.readInt(ByteBufferReader.LittleEndian);
			this.mShapeType = byteReader.readInt(ByteBufferReader.LittleEndian);
			this.mMinX = byteReader.readDouble(ByteBufferReader.LittleEndian);
			this.mMinY = byteReader.readDouble(ByteBufferReader.LittleEndian);
			this.mMaxX = byteReader.readDouble(ByteBufferReader.LittleEndian);
			this.mMaxY = byteReader.readDouble(ByteBufferReader.LittleEndian);
			byteReader.skip(32); // unused doubles z and m coordinates and boundaries
		}

		public virtual void show() {
			SystemJava.out2.println("mVersion    : " + this.mVersion);
			SystemJava.out2.println("mFileLength : " + this.mFileLength);
			SystemJava.out2.println("mShapeType  : " + this.mShapeType);
			SystemJava.out2.println("mMinX       : " + this.mMinX);
			SystemJava.out2.println("mMinY       : " + this.mMinY);
			SystemJava.out2.println("mMaxX       : " + this.mMaxX);
			SystemJava.out2.println("mMaxY       : " + this.mMaxY);
		}
	}

}
}
