/*
 * Reads a shapefile's main file from a byte buffer one shape record at a time, and can pair each
 * record with the next row of a dBase attribute buffer. The constructor consumes the 100-byte file
 * header. Each readNextContent call then reads a record header, picks a record class by shape type
 * through createContentRecord, lets that record parse its own geometry, and finally attaches
 * attributes. Geometry records check their part and point counts against the record's content
 * length before allocating arrays. An optional coordinate converter, shared by every point read
 * after it is set, transforms each x/y pair as it is parsed.
 */
namespace pelvabex.map.overlay.importexport.shapefile {
public class ShapefileReader : java.lang.ObjectJava {
    /// <summary>
    /// Filled once by the constructor; later reads never touch it.
    /// </summary>
    public ShapefileReader.Header mHeader;
    /// <summary>
    /// One cursor is shared by the header and every record, and each read advances it, so records
    /// can only be read strictly in file order.
    /// </summary>
    public pelvabex.io.ByteBufferReader mByteReader;
    /// <summary>
    /// Null until setCoordinateConverter is called; while null, points keep the raw file
    /// coordinates.
    /// </summary>
    public pelvabex.location.ICoordinateConverter mCoordinateConverter;
    /// <summary>
    /// Null when no attribute buffer was given. Otherwise it advances by one row per shape record,
    /// so the two buffers stay aligned only if every record is read through readNextContent.
    /// </summary>
    public DbasefileReader mDbaseReader;
    private void initMembers() {
        mHeader = new ShapefileReader.Header();
    }
    /// <summary>
    /// The header is read here, so the byte cursor already sits at the first record when the
    /// constructor returns.
    /// </summary>
    public ShapefileReader(pelvabex.io.IByteBuffer byteBuffer, pelvabex.io.IByteBuffer dBaseDataReader) {
        initMembers();
        mByteReader = new pelvabex.io.ByteBufferReader(byteBuffer);
        mHeader.read(mByteReader);
        if (dBaseDataReader != null) {
            mDbaseReader = new DbasefileReader(dBaseDataReader);
        }
    }
    /// <summary>
    /// Returns null both at the end of the buffer and when any read fails, so a caller cannot tell
    /// a bad record from the normal end. An unlisted shape type makes createContentRecord return
    /// null; the fill call then throws, and the outer catch turns that into a null result as well.
    /// </summary>
    public virtual ShapefileReader.AContentRecord readNextContent() {
        try {
            if (mByteReader.isEndOfBuffer()) {
                return null;
            }
            ShapefileReader.ContentRecordHeader recordHeader = new ShapefileReader.ContentRecordHeader();
            recordHeader.read(mByteReader);
            ShapefileReader.AContentRecord record = createContentRecord(recordHeader);
            record.fill(mByteReader, mCoordinateConverter);
            // A failed attribute read only prints a warning; the geometry is still returned, with
            // mAttributes left null.
            if (mDbaseReader != null) {
                try {
                    record.mAttributes = mDbaseReader.readNextRecord();
                } catch (System.Exception attributeError) {
                    System.SystemJava.out2.println("WARNING: " + System.ExceptionEx.getMessage(attributeError));
                    System.ExceptionEx.printStackTrace(attributeError);
                }
            }
            return record;
        } catch (System.Exception readError) {
            pelvabex.util.Log.logErrorNoUi("readNextRecord", readError);
            return null;
        }
    }
    public virtual void setCoordinateConverter(pelvabex.location.ICoordinateConverter converter) {
        mCoordinateConverter = converter;
    }
    /// <summary>
    /// fixedLength is the byte count of the content before the part indices; each part index takes
    /// 4 bytes and each point 16 (two doubles). Example: a polygon with 2 parts and 10 points needs
    /// 44 + 8 + 160 = 212 bytes, so a content length of 200 is rejected before any array is
    /// allocated.
    /// </summary>
    private static void checkCounts(ShapefileReader.ContentRecordHeader header, long fixedLength, int numParts, int numPoints) {
        if (numParts < 0 || numPoints < 0) {
            throw new System.FormatException("Invalid part or point count in record " + header.mRecordNumber);
        }
        // The sum is computed in long so that large counts cannot overflow it.
        long required = fixedLength + 4L * numParts + 16L * numPoints;
        // The content length is compared as an unsigned 32-bit value.
        if (required > (long)(uint)header.mContentLength) {
            throw new System.FormatException("Part or point count exceeds content length in record " + header.mRecordNumber);
        }
    }
    /// <summary>
    /// Part indices must be non-decreasing and no greater than the point count; ToString relies on
    /// this to slice mPoints. Example with 10 points: {0, 4} passes, while {4, 2} and {0, 11}
    /// throw.
    /// </summary>
    private static void checkParts(ShapefileReader.ContentRecordHeader header, int[] parts, int numPoints) {
        int previous = 0;
        for (int i = 0; i < parts.Length; i++) {
            if (parts[i] < previous || parts[i] > numPoints) {
                throw new System.FormatException("Invalid part index in record " + header.mRecordNumber);
            }
            previous = parts[i];
        }
    }
    /// <summary>
    /// Maps the listed shape type codes to record classes; any other code returns null.
    /// </summary>
    public static ShapefileReader.AContentRecord createContentRecord(ShapefileReader.ContentRecordHeader contentRecordHeader) {
        switch (contentRecordHeader.mShapeType) {
        case 0:
            return new ShapefileReader.NullShape(contentRecordHeader);
        case 1:
            return new ShapefileReader.PointRecord(contentRecordHeader);
        case 3:
            return new ShapefileReader.PolyLineRecord(contentRecordHeader);
        case 5:
            return new ShapefileReader.PolygonRecord(contentRecordHeader);
        case 8:
            return new ShapefileReader.MultiPointRecord(contentRecordHeader);
        default:
            return null;
        }
    }
    /// <summary>
    /// Base class for one parsed shape record: the record header plus the matching dBase row, if
    /// one was read.
    /// </summary>
    public abstract class AContentRecord : java.lang.ObjectJava {
        public ShapefileReader.ContentRecordHeader mHeader;
        public DbasefileReader.Record mAttributes;
        public abstract void fill(pelvabex.io.ByteBufferReader byteReader, pelvabex.location.ICoordinateConverter converter);
        protected AContentRecord(ShapefileReader.ContentRecordHeader contentRecordHeader) {
            mHeader = contentRecordHeader;
        }
        /// <summary>
        /// Uses the first dBase field as the object id, and "-1" when no attributes were attached.
        /// </summary>
        public virtual string getObjectId() {
            if (mAttributes != null) {
                return mAttributes.getString(0);
            }
            return "-1";
        }
        public virtual string getAllFieldValues(string sep) {
            if (mAttributes != null) {
                return mAttributes.getAllFieldValues(sep);
            }
            return null;
        }
        /// <summary>
        /// These lookups resolve the field index by name on every call. Without attributes they
        /// return null, -1 or -1, so a missing row cannot be told apart from a stored -1.
        /// </summary>
        public virtual string getStringAttribute(string fieldName) {
            if (mAttributes != null) {
                return mAttributes.getString(mAttributes.getFieldIndexThrow(fieldName));
            }
            return null;
        }
        public virtual int getIntegerAttribute(string fieldName) {
            if (mAttributes != null) {
                return mAttributes.getInteger(mAttributes.getFieldIndexThrow(fieldName));
            }
            return -1;
        }
        public virtual double getDoubleAttribute(string fieldName) {
            if (mAttributes != null) {
                return mAttributes.getDouble(mAttributes.getFieldIndexThrow(fieldName));
            }
            return -1d;
        }
    }
    /// <summary>
    /// A type 0 record has no content after the shape type, so fill reads nothing.
    /// </summary>
    public class NullShape : ShapefileReader.AContentRecord {
        public const int TypeJava = 0;
        public NullShape(ShapefileReader.ContentRecordHeader contentRecordHeader) : base(contentRecordHeader) {
        }
        public override void fill(pelvabex.io.ByteBufferReader byteReader, pelvabex.location.ICoordinateConverter converter) {
        }
    }
    public class PointRecord : ShapefileReader.AContentRecord {
        public const int TypeJava = 1;
        public ShapefileReader.Point mPoint;
        private void initMembers() {
            mPoint = new ShapefileReader.Point();
        }
        public PointRecord(ShapefileReader.ContentRecordHeader contentRecordHeader) : base(contentRecordHeader) {
            initMembers();
        }
        /// <summary>
        /// Reads exactly one x/y pair; no count check is needed because the size is fixed.
        /// </summary>
        public override void fill(pelvabex.io.ByteBufferReader byteReader, pelvabex.location.ICoordinateConverter converter) {
            mPoint.fill(byteReader, converter);
        }
    }
    public class PolyLineRecord : ShapefileReader.AContentRecord {
        public const int TypeJava = 3;
        public int[] mParts;
        public ShapefileReader.Point[] mPoints;
        public PolyLineRecord(ShapefileReader.ContentRecordHeader contentRecordHeader) : base(contentRecordHeader) {
        }
        /// <summary>
        /// Layout after the shape type: a 32-byte bounding box (skipped), the part count, the point
        /// count, the part start indices, then the points.
        /// </summary>
        public override void fill(pelvabex.io.ByteBufferReader byteReader, pelvabex.location.ICoordinateConverter converter) {
            byteReader.skip(32L);
            int numParts = byteReader.readInt(pelvabex.io.ByteBufferReader.LittleEndian);
            int numPoints = byteReader.readInt(pelvabex.io.ByteBufferReader.LittleEndian);
            // 44 = 4 (shape type) + 32 (box) + 4 + 4 (the two counts); the check runs before any
            // array is sized from the counts.
            checkCounts(mHeader, 44L, numParts, numPoints);
            mParts = new int[numParts];
            for (int i = 0; i < numParts; i++) {
                mParts[i] = byteReader.readInt(pelvabex.io.ByteBufferReader.LittleEndian);
            }
            checkParts(mHeader, mParts, numPoints);
            mPoints = new ShapefileReader.Point[numPoints];
            for (int i = 0; i < numPoints; i++) {
                mPoints[i] = new ShapefileReader.Point();
                mPoints[i].fill(byteReader, converter);
            }
        }
        /// <summary>
        /// Each part runs from its start index to the next part's start, and the last part runs to
        /// the end of mPoints. Example: parts {0, 3} with 5 points print "#0,3" and points 0-2,
        /// then "#3,2" and points 3-4. Needs fill to have run first, since mParts is null before
        /// that.
        /// </summary>
        public override string ToString() {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            sb.append("(" + getObjectId() + ")PolyLineRecord,");
            for (int part = 0; part < mParts.Length; part++) {
                int end = part < mParts.Length - 1 ? mParts[part + 1] : mPoints.Length;
                sb.append("#");
                sb.append(mParts[part]).append(",");
                sb.append(java.lang.StringJava.valueOf(end - mParts[part]));
                for (int i = mParts[part]; i < end; i++) {
                    sb.append(mPoints[i].ToString());
                }
            }
            return sb.ToString();
        }
    }
    public class PolygonRecord : ShapefileReader.AContentRecord {
        public const int TypeJava = 5;
        public int[] mParts;
        public ShapefileReader.Point[] mPoints;
        public PolygonRecord(ShapefileReader.ContentRecordHeader contentRecordHeader) : base(contentRecordHeader) {
        }
        /// <summary>
        /// Same layout and checks as PolyLineRecord.fill.
        /// </summary>
        public override void fill(pelvabex.io.ByteBufferReader byteReader, pelvabex.location.ICoordinateConverter converter) {
            byteReader.skip(32L);
            int numParts = byteReader.readInt(pelvabex.io.ByteBufferReader.LittleEndian);
            int numPoints = byteReader.readInt(pelvabex.io.ByteBufferReader.LittleEndian);
            checkCounts(mHeader, 44L, numParts, numPoints);
            mParts = new int[numParts];
            for (int i = 0; i < numParts; i++) {
                mParts[i] = byteReader.readInt(pelvabex.io.ByteBufferReader.LittleEndian);
            }
            checkParts(mHeader, mParts, numPoints);
            mPoints = new ShapefileReader.Point[numPoints];
            for (int i = 0; i < numPoints; i++) {
                mPoints[i] = new ShapefileReader.Point();
                mPoints[i].fill(byteReader, converter);
            }
        }
        public override string ToString() {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            sb.append("(" + getObjectId() + ")PolygonRecord,");
            for (int part = 0; part < mParts.Length; part++) {
                // Same slicing by part start indices as PolyLineRecord.ToString.
                int end = part < mParts.Length - 1 ? mParts[part + 1] : mPoints.Length;
                sb.append("#");
                sb.append(mParts[part]).append(",");
                sb.append(java.lang.StringJava.valueOf(end - mParts[part]));
                for (int i = mParts[part]; i < end; i++) {
                    sb.append(mPoints[i].ToString());
                }
            }
            return sb.ToString();
        }
    }
    public class MultiPointRecord : ShapefileReader.AContentRecord {
        public const int TypeJava = 8;
        public ShapefileReader.Point[] mPoints;
        public MultiPointRecord(ShapefileReader.ContentRecordHeader contentRecordHeader) : base(contentRecordHeader) {
        }
        /// <summary>
        /// Multipoint content has no part table: a 32-byte box, a point count, then the points.
        /// Hence the fixed length is 40 = 4 + 32 + 4 and the part count is zero.
        /// </summary>
        public override void fill(pelvabex.io.ByteBufferReader byteReader, pelvabex.location.ICoordinateConverter converter) {
            byteReader.skip(32L);
            int numPoints = byteReader.readInt(pelvabex.io.ByteBufferReader.LittleEndian);
            checkCounts(mHeader, 40L, 0, numPoints);
            mPoints = new ShapefileReader.Point[numPoints];
            for (int i = 0; i < numPoints; i++) {
                mPoints[i] = new ShapefileReader.Point();
                mPoints[i].fill(byteReader, converter);
            }
        }
        public override string ToString() {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            sb.append("MultiPoint,");
            for (int i = 0; i < mPoints.Length; i++) {
                sb.append(mPoints[i].ToString());
            }
            return sb.ToString();
        }
    }
    public class Point : java.lang.ObjectJava {
        public double mX;
        public double mY;
        /// <summary>
        /// Both coordinates are read before conversion, so the converter always gets the raw pair.
        /// It has to return at least two values, with x first.
        /// </summary>
        public virtual void fill(pelvabex.io.ByteBufferReader byteReader, pelvabex.location.ICoordinateConverter converter) {
            mX = byteReader.readDouble(pelvabex.io.ByteBufferReader.LittleEndian);
            mY = byteReader.readDouble(pelvabex.io.ByteBufferReader.LittleEndian);
            if (converter != null) {
                double[] converted = converter.convertCoordinate(mX, mY);
                mX = converted[0];
                mY = converted[1];
            }
        }
        public override string ToString() {
            return string.Concat(new object[]{"(", mX, ", ", mY, ")"});
        }
    }
    /// <summary>
    /// Holds the 8-byte record header plus the record's shape type, which is the first field of the
    /// content itself.
    /// </summary>
    public class ContentRecordHeader : java.lang.ObjectJava {
        public int mRecordNumber;
        public int mContentLength;
        public int mShapeType;
        public virtual void read(pelvabex.io.ByteBufferReader byteReader) {
            mRecordNumber = byteReader.readInt(pelvabex.io.ByteBufferReader.BigEndian);
            // The file stores lengths in 16-bit words, so doubling gives bytes. The value includes
            // the shape type, which is why the fixed lengths in checkCounts count those 4 bytes.
            mContentLength = byteReader.readInt(pelvabex.io.ByteBufferReader.BigEndian) * 2;
            // Unlike the two fields before it, the shape type is little-endian.
            mShapeType = byteReader.readInt(pelvabex.io.ByteBufferReader.LittleEndian);
        }
        public virtual void show() {
            System.SystemJava.out2.println(string.Concat((object)"mRecordNumber    : ", (object)mRecordNumber));
            System.SystemJava.out2.println(string.Concat((object)"mContentLength   : ", (object)mContentLength));
            System.SystemJava.out2.println(string.Concat((object)"mShapeType       : ", (object)mShapeType));
        }
        public override string ToString() {
            return string.Concat(new object[]{"Nr.", mRecordNumber, ", ", mContentLength, ", t: ", mShapeType});
        }
    }
    public class Header : java.lang.ObjectJava {
        public int mVersion;
        public int mFileLength;
        public int mShapeType;
        public double mMinX;
        public double mMinY;
        public double mMaxX;
        public double mMaxY;
        /// <summary>
        /// Consumes exactly 100 bytes: 4 + 20 + 4 + 4 + 4 + 4 × 8 + 32.
        /// </summary>
        public virtual void read(pelvabex.io.ByteBufferReader byteReader) {
            // The leading big-endian value is read only to advance the cursor and is then
            // discarded.
            byteReader.readInt(pelvabex.io.ByteBufferReader.BigEndian);
            byteReader.skip(20L);
            mFileLength = byteReader.readInt(pelvabex.io.ByteBufferReader.BigEndian) * 2;
            mVersion = byteReader.readInt(pelvabex.io.ByteBufferReader.LittleEndian);
            mShapeType = byteReader.readInt(pelvabex.io.ByteBufferReader.LittleEndian);
            mMinX = byteReader.readDouble(pelvabex.io.ByteBufferReader.LittleEndian);
            mMinY = byteReader.readDouble(pelvabex.io.ByteBufferReader.LittleEndian);
            mMaxX = byteReader.readDouble(pelvabex.io.ByteBufferReader.LittleEndian);
            mMaxY = byteReader.readDouble(pelvabex.io.ByteBufferReader.LittleEndian);
            // The last 32 bytes hold further ranges that this reader ignores.
            byteReader.skip(32L);
        }
        public virtual void show() {
            System.SystemJava.out2.println(string.Concat((object)"mVersion    : ", (object)mVersion));
            System.SystemJava.out2.println(string.Concat((object)"mFileLength : ", (object)mFileLength));
            System.SystemJava.out2.println(string.Concat((object)"mShapeType  : ", (object)mShapeType));
            System.SystemJava.out2.println(string.Concat((object)"mMinX       : ", (object)mMinX));
            System.SystemJava.out2.println(string.Concat((object)"mMinY       : ", (object)mMinY));
            System.SystemJava.out2.println(string.Concat((object)"mMaxX       : ", (object)mMaxX));
            System.SystemJava.out2.println(string.Concat((object)"mMaxY       : ", (object)mMaxY));
        }
    }
}
}
