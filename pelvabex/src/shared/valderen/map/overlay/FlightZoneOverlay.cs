/*
 * Airspace zone overlay: a polygon plus a vertical band, with the limits kept as text and as
 * meters. setPolygon stores the polygon and rebuilds mPoints from its vertices, and containsPoint
 * delegates to that polygon. setLow and setHigh keep the raw notation and the value parsed by
 * toHeight. doesMatchForAltitude tests that band inclusively. Equality, hash and ToString all use
 * the getInfo text built from ac, description, low and high. Two zones with identical text are
 * therefore equal even if their polygons differ.
 */
using shared.valderen.geometry;
using shared.valderen.location;
using shared.valderen.util;
using Point2d = valderen.clustering.Point2d;

namespace shared.valderen.map.overlay
{
    public class FlightZoneOverlay : PolygonOverlay
    {
        public Polygon2d polygon2d;
        public string low;
        public string high;
        public string ac;
        public string description;
        public int altitudeLow;
        public int altitudeHigh;

        public virtual void setPolygon(Polygon2d polygon2d)
        {
            this.polygon2d = polygon2d;
            VectorNS<OverlayCoordinate> coords = new VectorNS<OverlayCoordinate>();
            foreach (Point2d ki in polygon2d.getPoints())
            {
                // The vertex's y becomes latitude and x becomes longitude, at altitude 0.
                coords.add(new OverlayCoordinate(new Coordinate(ki.y, ki.x, 0)));
            }
            // Replaces any earlier points entirely.
            mPoints = coords.toArray<OverlayCoordinate>(new OverlayCoordinate[coords.size()]);
        }

        public virtual bool containsPoint(Point2d pt)
        {
            return polygon2d.contains(pt);
        }

        public virtual string getLow()
        {
            return low;
        }

        public virtual void setLow(string low)
        {
            // toHeight runs before low is assigned, so an unknown notation throws and leaves both
            // fields unchanged.
            altitudeLow = toHeight(low);
            this.low = low;
        }

        public virtual string getHigh()
        {
            return high;
        }

        public virtual void setHigh(string high)
        {
            this.high = high;
            // Here the text is assigned first, so if toHeight throws, high holds the new text
            // while altitudeHigh keeps its old value.
            altitudeHigh = toHeight(high);
        }

        public virtual string getAc()
        {
            return ac;
        }

        public virtual void setAc(string ac)
        {
            this.ac = ac;
        }

        public virtual string getDescription()
        {
            return description;
        }

        public virtual void setDescription(string description)
        {
            this.description = description;
        }

        public virtual int getAltitudeLow()
        {
            return altitudeLow;
        }

        public virtual int getAltitudeHigh()
        {
            return altitudeHigh;
        }

        /// <summary>
        /// Converts an airspace height notation (FL, msl, agl, UNLTD) to meters.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static int toHeight(string p)
        {
            if (System.StringEx.charAt(p, 0) == 'F' && System.StringEx.charAt(p, 1) == 'L')
            {
                // Skips the first three characters, e.g. "FL 95" gives 95 * 100 = 9500 feet, which
                // toMeter turns into 2850.
                return toMeter((int)java.lang.IntegerJava.valueOf(System.StringEx.substring(p, 3)) * 100);
            }
            else if (System.StringEx.equalsIgnoreCase(p, "msl"))
            {
                // A bare "msl" means sea level, 0 meters.
                return 0;
            }
            else if (System.StringEx.endsWith(p, "msl"))
            {
                // E.g. "3000 msl" gives "3000" and then 900 meters. A trailing "fl" is cut off
                // before parsing.
                string number = System.StringEx.trim(System.StringEx.substring(p, 0, System.StringEx.Length(p) - 3));
                if (System.StringEx.endsWith(number, "fl"))
                {
                    number = System.StringEx.substring(number, 0, System.StringEx.Length(number) - 2);
                }

                int sub;
                try
                {
                    sub = toMeter((int)java.lang.IntegerJava.valueOf(number));
                }
                catch (System.Exception)
                {
                    // An unparseable number yields 0 instead of an exception.
                    sub = 0;
                }
                return sub;
            }
            else if (System.StringEx.endsWith(p, "agl"))
            {
                // Any "agl" value maps to 0, and its number is ignored.
                return 0;
            }
            else if (p.Equals("UNLTD"))
            {
                // The "UNLTD" match is case-sensitive and stands for 1,000,000 meters.
                return 1000000;
            }
            // Any other notation throws, so setters must only get known forms.
            throw new java.lang.RuntimeException("Unknown Height '" + p + "'");
        }

        public virtual string getInfo()
        {
            // C# concatenation turns null fields into empty text, so an unset zone gives "  /".
            return ac + " " + description + " " + low + "/" + high;
        }

        public override int hashCode()
        {
            return System.ObjectEx.hashCode(getInfo());
        }

        public override int GetHashCode()
        {
            return hashCode();
        }

        public override bool Equals(object other)
        {
            return other is FlightZoneOverlay && getInfo().Equals(((FlightZoneOverlay)other).getInfo());
        }

        public static int toMeter(int feet)
        {
            // Integer approximation of 0.3048 that truncates, e.g. 1000 feet gives 300 and 95 feet
            // gives 28.
            return feet * 3 / 10;
        }

        public override string ToString()
        {
            return getInfo();
        }

        public virtual bool doesMatchForAltitude(float altitude)
        {
            // Both ends are inclusive and in meters, so callers must pass meters. With both limits
            // unset (0), only 0 matches.
            return (altitudeLow <= altitude) && (altitude <= altitudeHigh);
        }
    }
}
