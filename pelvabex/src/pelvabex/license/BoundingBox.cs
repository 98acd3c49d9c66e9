/*
 * Holds a longitude/latitude rectangle as four floats. It converts the rectangle to and from a
 * binary stream, to and from a comma-separated text of thousandths of a degree, and to corner
 * coordinates. Containment and equality compare the stored floats directly. The text form loses
 * precision, because each value is cut to whole thousandths when written.
 */
using System;
using java.lang;
using System.JavaEmul;

namespace pelvabex.license {

    public class BoundingBox : java.lang.ObjectJava {
        public float mLonStart;
        public float mLatStart;
        public float mLonEnd;
        public float mLatEnd;

        public BoundingBox(float lonStart, float latStart,
                                         float lonEnd, float latEnd) {
            mLonStart = lonStart;
            mLatStart = latStart;
            mLonEnd = lonEnd;
            mLatEnd = latEnd;
        }

        /** Gibt den oberen linken Punkt der Box zurück. */
        public virtual pelvabex.location.Coordinate getTopLeft() {
            // Pairs the end latitude with the start longitude, so when start values are below end
            // values this is the north-west corner.
            return new pelvabex.location.Coordinate((double)mLatEnd, (double)mLonStart, 0f);
        }

        /** Gibt den unteren rechten Punkt der Box zurück. */
        public virtual pelvabex.location.Coordinate getBottomRight() {
            return new pelvabex.location.Coordinate((double)mLatStart, (double)mLonEnd, 0f);
        }

        public static BoundingBox NoBoundingBox = null;

        /** Dient zum erzeugen der BoundingBox aus einem serialized String */
        public BoundingBox(string serializedString) {
            // Parses at once, so a malformed string makes the constructor throw.
            serializeFromString(serializedString);
        }

        /** Null soll nicht angenommen werden, denn für Null in einer Box gibt es kaum sinnvolle Annahmen! */
        public virtual bool containsLocation(pelvabex.location.Coordinate loc) {
            double lat = loc.getLatitude();
            double lon = loc.getLongitude();
            // All four edges are inclusive. A box whose start exceeds its end on either axis
            // contains nothing. loc must not be null because its getters are called directly.
            return mLonStart <= lon && lon <= mLonEnd && mLatStart <= lat && lat <= mLatEnd;
        }

        public virtual bool equalsBox(BoundingBox other) {
            // Compares the floats exactly, so 1.0f and 0.99999f differ. other must not be null.
            return mLonStart == other.mLonStart && mLatStart == other.mLatStart && mLonEnd == other.mLonEnd && mLatEnd == other.mLatEnd;
        }

        public BoundingBox(java.io.DataInputStream dis) {
            // Reads the fields in the same order toStream writes them: lonStart, latStart, lonEnd,
            // latEnd.
            mLonStart = dis.readFloat();
            mLatStart = dis.readFloat();
            mLonEnd = dis.readFloat();
            mLatEnd = dis.readFloat();
        }

        public virtual void toStream(java.io.DataOutputStream dos) {
            dos.writeFloat(mLonStart);
            dos.writeFloat(mLatStart);
            dos.writeFloat(mLonEnd);
            dos.writeFloat(mLatEnd);
        }

        public static int toDegress1000(float degress) {
            // The int cast truncates toward zero: 12.3456 gives about 12345.6, which becomes
            // 12345, and -12.3456 becomes -12345.
            return (int)(degress * 1000f);
        }

        public static float fromDegress1000(int degress1000) {
            float a = degress1000;
            // a is a float, so the division is floating point: 12345 becomes 12.345.
            return a / 1000;
        }

        public override string ToString() {
            return mLonStart + "," + mLatStart + "," + mLonEnd + "," + mLatEnd;
        }

        public virtual string serializeToString() {
            java.lang.StringBuffer ret = new java.lang.StringBuffer();
            ret.append(toDegress1000(mLonStart)).append(",");
            ret.append(toDegress1000(mLatStart)).append(",");
            ret.append(toDegress1000(mLonEnd)).append(",");
            ret.append(toDegress1000(mLatEnd));

            return ret.ToString();

        }
        /** Liest die BoundingBox aus einem kompakten String mit Kommata als Separatoren. */
        public virtual void serializeFromString(string str) {
            // Fewer than four comma-separated fields throws. A field that is not an integer fails
            // inside valueOf.
            string[] comma = pelvabex.util.StringHelper.split(str, ',', 4);
            if (comma.Length < 4) {
                throw new System.Exception("BoundingBox: Invalid String \"" + str + "\"!");
            }
            mLonStart = fromDegress1000(IntegerEx.intValue(IntegerJava.valueOf(comma[0])));
            mLatStart = fromDegress1000(IntegerEx.intValue(IntegerJava.valueOf(comma[1])));
            mLonEnd = fromDegress1000(IntegerEx.intValue(IntegerJava.valueOf(comma[2])));
            mLatEnd = fromDegress1000(IntegerEx.intValue(IntegerJava.valueOf(comma[3])));
        }
    }
}
