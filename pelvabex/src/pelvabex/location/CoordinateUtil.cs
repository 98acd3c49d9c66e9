/*
 * Formats Coordinate values as text, either in the style set by Coordinate.STD_COORDINATE_FORMAT
 * or by an explicit type, and compares coordinates within a tolerance. In the methods that read
 * the global setting, 5 and 7 go to TransversalMercatorProjection and 6 goes to Ch1903Projection.
 * Any other value formats latitude and longitude separately through Coordinate.convert, with
 * labels from StringTable. An invalid coordinate yields an empty string, an empty array or
 * "Undefined", depending on the method.
 */
namespace pelvabex.location {
using java.lang;
using System;
using shared.valderen.location;
using shared.valderen.lang;
using shared.valderen.util;

public class CoordinateUtil : ObjectJava {
	  /// <summary>
	  /// Builds a multi-line block, using '\n' as the separator for projection output. The default
	  /// branch puts latitude after the Width label and longitude after the Length label, on
	  /// separate lines.
	  /// </summary>
	  public static string toTab(global::shared.valderen.location.Coordinate coordinate) {
	    StringBuffer buf = new StringBuffer();
	    if (coordinate.isValid()) {
	      if (Coordinate.STD_COORDINATE_FORMAT == 5) {
	        buf.append(global::pelvabex.location.TransversalMercatorProjection.ll2utmString(coordinate.getLatitude(), coordinate.getLongitude(), '\n'));
	      } else if (Coordinate.STD_COORDINATE_FORMAT == 7) {
	        buf.append(global::pelvabex.location.TransversalMercatorProjection.ll2utmrefString(coordinate.getLatitude(), coordinate.getLongitude(), true, '\n'));
	      }
	       else if (Coordinate.STD_COORDINATE_FORMAT == 6) {
	        buf.append(global::pelvabex.location.Ch1903Projection.ll2ch1903String(coordinate.getLatitude(), coordinate.getLongitude(), '\n'));
	      } else {
	        buf.append(global::shared.valderen.lang.StringTable.mTrackStatistic_Width);
	        buf.append(" ");
	        buf.append(global::shared.valderen.location.Coordinate.convert(coordinate.getLatitude(), Coordinate.STD_COORDINATE_FORMAT));
	        buf.append("\n");
	        buf.append(global::shared.valderen.lang.StringTable.mTrackStatistic_Length);
	        buf.append(" ");
	        buf.append(global::shared.valderen.location.Coordinate.convert(coordinate.getLongitude(), Coordinate.STD_COORDINATE_FORMAT));
	      }
	      // Altitude is truncated to an int and left out when that gives 0, so 0.7 is not shown
	      // but -3.2 shows as -3.
	      int ele = (int) coordinate.getAltitude();
	      if (ele != 0) {
	        buf.append("\n");
	        buf.append(global::shared.valderen.lang.StringTable.mTrackStatistic_Height);
	        buf.append(" ");
	        buf.append(StringJava.valueOf(ele));
	      }
	    }
	    return buf.ToString();
	  }

	  /// <summary>
	  /// Returns label and value pairs for display. The default branch puts longitude first, so
	  /// indexes 0 and 1 hold the Length label and value, and 2 and 3 the Width label and value. An
	  /// invalid coordinate gives a zero-length array.
	  /// </summary>
	  public static string[] toStringSegments(global::shared.valderen.location.Coordinate coordinate) {
	    if (coordinate.isValid()) {
	      if (Coordinate.STD_COORDINATE_FORMAT == 5) {
	        return TransversalMercatorProjection.ll2utmStringSegments(coordinate.getLatitude(), coordinate.getLongitude());
	      } else if (Coordinate.STD_COORDINATE_FORMAT == 7) {
	        return TransversalMercatorProjection.ll2utmrefStringSegments(coordinate.getLatitude(), coordinate.getLongitude());
	      } else if (Coordinate.STD_COORDINATE_FORMAT == 6) {
	        return global::pelvabex.location.Ch1903Projection.ll2ch1903StringSegments(coordinate.getLatitude(), coordinate.getLongitude());
	      } else {
	        string[] segments = new string[4];
	        segments[0] = global::shared.valderen.lang.StringTable.mTrackStatistic_Length;  
	        segments[1] = global::shared.valderen.location.Coordinate.convert(coordinate.getLongitude(), Coordinate.STD_COORDINATE_FORMAT);  
	        segments[2] = global::shared.valderen.lang.StringTable.mTrackStatistic_Width;  
	        segments[3] = global::shared.valderen.location.Coordinate.convert(coordinate.getLatitude(), Coordinate.STD_COORDINATE_FORMAT);
	        return segments;
	      }
	    }
	    return new string[0];
	  }

	  /// <summary>
	  /// Gives a single-line form; the default branch yields "B" plus latitude, a space, then "L"
	  /// plus longitude.
	  /// </summary>
	  public static string ToString(global::shared.valderen.location.Coordinate coordinate) {
	    if (coordinate.isValid()) {
	      if (Coordinate.STD_COORDINATE_FORMAT == 5) {
	        return global::pelvabex.location.TransversalMercatorProjection.ll2utmString(coordinate.getLatitude(), coordinate.getLongitude(), ' ');
	      } else if (Coordinate.STD_COORDINATE_FORMAT == 7) {
	        return global::pelvabex.location.TransversalMercatorProjection.ll2utmrefString(coordinate.getLatitude(), coordinate.getLongitude(), true, '\n');
	      } else if (Coordinate.STD_COORDINATE_FORMAT == 6) {
	        return global::pelvabex.location.Ch1903Projection.ll2ch1903String(coordinate.getLatitude(), coordinate.getLongitude(), ' ');
	      } else {
	        StringBuffer buf = new StringBuffer(32);
	        buf.append("B");
	        buf.append(global::shared.valderen.location.Coordinate.convert(coordinate.getLatitude(), Coordinate.STD_COORDINATE_FORMAT));
	        buf.append(" L");
	        buf.append(global::shared.valderen.location.Coordinate.convert(coordinate.getLongitude(), Coordinate.STD_COORDINATE_FORMAT));
	        return buf.ToString();
	      }
	    }
	    // This literal also serves as the invalid marker that toStringWithAltitude checks for.
	    return "Undefined";
	  }

	  public static string toStringWithAltitude(global::shared.valderen.location.Coordinate coordinate) {
	    string revar = ToString(coordinate);
	    // Only a positive truncated altitude is appended, as " H" plus the value, so 0.9 or any
	    // negative altitude adds nothing.
	    if (!"Undefined".Equals(revar)) {
	      int ele = (int) coordinate.getAltitude();
	      if (ele > 0) {
	        return (revar) + " H" + StringJava.valueOf(ele);
	      }
	    }
	    return revar;
	  }

	  /// <summary>
	  /// Formats by the given type instead of the global setting, with a comma between the parts.
	  /// For 5 and 6, element 1 of the projection array is written before element 0, each truncated
	  /// to an int. Other types pass straight to Coordinate.convert.
	  /// </summary>
	  public static string ToString(int type, global::shared.valderen.location.Coordinate coordinate) {
	    StringBuffer buf = new StringBuffer();
	    try {
	      if (type == 5) {
	        double[] ut = TransversalMercatorProjection.ll2utm(coordinate.getLatitude(), coordinate.getLongitude());
	        buf.append(StringJava.valueOf((int) (ut[1])));
	        buf.append(",");
	        buf.append(StringJava.valueOf((int) (ut[0])));
	      } else if (type == 6) {
	        double[] ch = Ch1903Projection.ll2ch1903(coordinate.getLatitude(), coordinate.getLongitude());
	        buf.append(StringJava.valueOf((int) (ch[1])));
	        buf.append(",");
	        buf.append(StringJava.valueOf((int) (ch[0])));
	      } else {
	        buf.append(Coordinate.convert(coordinate.getLatitude(), type));
	        buf.append(",");
	        buf.append(Coordinate.convert(coordinate.getLongitude(), type));
	      }
	    } catch (System.Exception ex) {
	      // An exception is logged and whatever was already appended is returned, so the result
	      // can be partial or empty.
	      Log.logErrorNoUi("Format Err", ex);
	    }
	    return buf.ToString();
	  }

	  /// <summary>
	  /// True only when both latitude and longitude match within epsilon under MathUtil.Equals.
	  /// Latitude is checked first, and a mismatch there returns without checking longitude.
	  /// </summary>
	  public static bool isEqualLatLon(global::shared.valderen.location.Coordinate p1, global::shared.valderen.location.Coordinate p2, double epsilon) {
	    if (!MathUtil.Equals(p1.getLatitude(), p2.getLatitude(), epsilon)) {
	      return false;
	    }
	    if (!MathUtil.Equals(p1.getLongitude(), p2.getLongitude(), epsilon)) {
	      return false;
	    }
	    return true;
	  }
	}
}
