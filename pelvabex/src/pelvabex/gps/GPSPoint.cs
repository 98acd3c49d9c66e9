/*
 * Holds one position fix with its quality figures, either left at defaults or parsed from a text
 * line whose key=value pairs follow a "LOC" marker. ToString writes the same keys in the same
 * semicolon-separated form, so its output parses back once text containing "LOC" and one separator
 * character is put in front of it.
 */
using System;
using java.lang;
using pelvabex.location;
using pelvabex.util;
using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.gps {
    public class GPSPoint : ObjectJava {
        public Coordinate mCoord = null;

        public float mAccuracy = 0;

        public float mVerticalAccuracy = 0;

        public float mCourse = 0;

        public float mSpeed = 0;

        public int mSatellites = 0;

        public int mState = 0;

        private void initMembers() {
            mCoord = new Coordinate(true);
        }

        public GPSPoint() {
            initMembers();
        }

        /// <summary>
        /// Fields missing from the line keep their defaults, and a line without "LOC" leaves the
        /// whole point at defaults.
        /// </summary>
        public GPSPoint(String line) {
            initMembers();
            int pos = line.indexOf("LOC");
            if (pos != -1) {
                // pos + 4 skips "LOC" and one following character, so "LOC:lat=1.5;speed=2" yields
                // the tokens "lat=1.5" and "speed=2".
                shared.valderen.util.StringTokenizer t = new shared.valderen.util.StringTokenizer(line.substring(pos + 4), ";");
                try {
                    while (t.hasMoreTokens()) {
                        String s = t.nextToken().trim();
                        int idx = s.indexOf("=");
                        // Tokens without "=" are skipped, and keys that match none of the prefixes
                        // below are ignored.
                        if (idx != -1) {
                            String valueStr = s.substring(idx + 1);
                            // Keys are matched by prefix, so "latitude=" also sets latitude, and
                            // "vertical_accuracy" does not start with "accuracy", so those two
                            // keys never collide.
                            if (s.startsWith("lat")) {
                                mCoord.setLatitude(DoubleJava.parseDouble(valueStr));
                            } else if (s.startsWith("lon")) {
                                mCoord.setLongitude(DoubleJava.parseDouble(valueStr));
                            } else if (s.startsWith("alt")) {
                                mCoord.setAltitude(FloatJava.parseFloat(valueStr));
                            } else if (s.startsWith("accuracy")) {
                                mAccuracy = FloatJava.parseFloat(valueStr);
                            } else if (s.startsWith("course")) {
                                mCourse = FloatJava.parseFloat(valueStr);
                            } else if (s.startsWith("speed")) {
                                mSpeed = FloatJava.parseFloat(valueStr);
                            } else if (s.startsWith("satellites")) {
                                mSatellites = IntegerJava.parseInt(valueStr);
                            } else if (s.startsWith("state")) {
                                mState = IntegerJava.parseInt(valueStr);
                            } else if (s.startsWith("vertical_accuracy")) {
                                mVerticalAccuracy = FloatJava.parseFloat(valueStr);
                            }
                        }
                    }
                } catch (System.Exception e) {
                    // A value that fails to parse ends the loop and is only logged, and fields set
                    // from earlier tokens are kept.
                    Log.logErrorNoUi("Location Read Error " + e);
                }
            }
        }

        public override String ToString() {
            return "lat=" + mCoord.getLatitude() + ";lon=" + mCoord.getLongitude() + ";alt=" + mCoord.getAltitude() + ";accuracy=" + mAccuracy + ";course=" + mCourse + ";speed=" + mSpeed + ";satellites=" + mSatellites + ";state=" + mState + ";vertical_accuracy=" + mVerticalAccuracy;
        }
    }
}
