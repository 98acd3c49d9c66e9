/*
 * Parses one alias entry from a key/value string into a name, an optional description, an optional
 * open location and a bounding box, and writes the same keys back out with serialize.
 * getOpenLocation falls back to the box centre when no open location was given.
 */
using shared.valderen.location;
using shared.valderen.util;
using StringEx = System.StringEx;
using java.lang;
using pelvabex.util;

namespace pelvabex.map.descriptor
{
    public class Alias : ObjectJava
    {
        public string mName;
        public string mDescription;
        public Coordinate mOpenLocation;
        public BoundingBox mBoundingBox;
        public int mIdx;

        /// <summary>
        /// The string must carry a bbox value with at least four comma-separated numbers, or
        /// indexing the split pieces throws.
        /// </summary>
        public Alias(int idx, string aliasStr)
        {
            this.mIdx = idx;
            ParameterHash pharse = new ParameterHash(aliasStr);
            this.mName = pharse.getString("name");
            this.mDescription = pharse.getString("description");
            string pos = pharse.getString("openlocation");
            if (pos != null && pos.Length > 0)
            {
                // The text holds longitude first, as serialize writes it, so piece 1 becomes the
                // first Coordinate argument and piece 0 the second; fewer than two pieces throws.
                string[] separatedPieces = StringEx.split(pos, ",");
                this.mOpenLocation = new Coordinate(DoubleJava.valueOf(separatedPieces[1]), DoubleJava.valueOf(separatedPieces[0]), 0);
            }

            var bboxPieces = StringEx.split(pharse.getString("bbox"), ",");
            this.mBoundingBox =
                new BoundingBox(
                    DoubleJava.valueOf(bboxPieces[0]),
                    DoubleJava.valueOf(bboxPieces[1]),
                    DoubleJava.valueOf(bboxPieces[2]),
                    DoubleJava.valueOf(bboxPieces[3])
                );
        }

        public virtual string getName()
        {
            return this.mName;
        }


        public virtual string getDescription()
        {
            return this.mDescription;
        }

        public virtual string getId()
        {
            // Built from the index alone, so index 3 gives "alias3" and two aliases with equal
            // indexes share an id.
            return "alias" + this.mIdx;
        }

        public virtual Coordinate getOpenLocation()
        {
            if (this.mOpenLocation != null)
                return this.mOpenLocation;
            return this.getBoundingBox().getCenter();
        }

        public virtual BoundingBox getBoundingBox()
        {
            return this.mBoundingBox;
        }


        /// <summary>
        /// Description and open location are written only when set, and bbox always comes last with
        /// no trailing semicolon, in the same order the constructor reads its four pieces.
        /// </summary>
        public virtual StringBuffer serialize(StringBuffer sb)
        {
            sb.append("name=").append(this.mName);
            sb.append(";");
            if (this.mDescription != null)
            {
                sb.append("description=").append(this.mDescription);
                sb.append(";");
            }
            if (this.mOpenLocation != null)
            {
                sb.append("openlocation=").append(
                    "" + this.mOpenLocation.getLongitude() + "," + this.mOpenLocation.getLatitude());
                sb.append(";");
            }
            sb.append("bbox=");
            sb.append(this.mBoundingBox.getLonStart()).append(",");
            sb.append(this.mBoundingBox.getLatStart()).append(",");
            sb.append(this.mBoundingBox.getLonEnd()).append(",");
            sb.append(this.mBoundingBox.getLatEnd());
            return sb;
        }
    }
}
