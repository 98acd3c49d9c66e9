/*
 * Requests a route from a web routing service and turns the JSON answer into a Track. getRoute
 * builds the request URL from the first and last coordinate, the language and the travel mode,
 * then lets RouteResponseIo read the response. RouteResponseIo first decodes the compressed route
 * shape into track points and then adds a navigation POI for each maneuver whose turn type maps to
 * a NavCommandType. TurnType maps the service's numeric turn codes to these command types. The
 * track is filled in place and returned.
 */
using System;
using org.json;
using valderen.mapobject;
using valderen.mapobject.importer;
using pelvabex.io;
using pelvabex.location;
using pelvabex.util;
using shared.valderen.util;
using java.lang;
using java.io;
using shared.valderen.location;
using shared.valderen.services;
using shared.valderen.track;
using shared.valderen.mapobject;
using shared.valderen.mapobject.importer;
using shared.valderen.nav;
using Exception = System.Exception;
using Math = System.Math;
using String = System.String;
using StringBuffer = java.lang.StringBuffer;
namespace pelvabex.track {
	public class RoutingMapQuest : ObjectJava, IRoutingService {
		
		/// <summary>
		/// Repeats the options that are already part of UrlPart1. getRoute appends to UrlPart1
		/// only.
		/// </summary>
		public const String FixOptions = "&outFormat=json&narrativeType=none&shapeFormat=cmp&generalize=0";
		public const String UrlPart1 = "http://lic.routing.example/route?&outFormat=json&narrativeType=none&shapeFormat=cmp&generalize=0";
		
		/// <summary>
		/// One instance per numeric turn code from 0 to 18. Only codes that carry a NavCommandType
		/// produce navigation points.
		/// </summary>
		public class TurnType : ObjectJava {
			//turn Bezeichnungen
			//0-18
			//NORMAL_RIGHT=2
			//VERY_RIGHT=3
			//NORMAL_LEFT=6
			//VERY_LEFT=5
			public int value;
			public NavCommandType navCommandType;
			
			/// <summary>
			/// A null command type marks a turn that loadNavPoints skips.
			/// </summary>
			public static NavCommandType NotUsed = null;
			/// <summary>
			/// Declared before the instances, because static initializers run in textual order and
			/// each constructor adds itself to this list.
			/// </summary>
			public static shared.valderen.util.VectorNS<TurnType> All = new VectorNS<TurnType>();
			public static TurnType Straight    = new TurnType(0, NotUsed);
			public static TurnType SlightRight = new TurnType(1, NotUsed);
			public static TurnType Right       = new TurnType(2, pelvabex.nav.NavCommandTypeDefinitions.TurnRight);
			public static TurnType SharpRight  = new TurnType(3, pelvabex.nav.NavCommandTypeDefinitions.TurnRight);
			public static TurnType Reverse     = new TurnType(4, NotUsed);
			public static TurnType SharpLeft   = new TurnType(5, pelvabex.nav.NavCommandTypeDefinitions.TurnLeft);
			public static TurnType Left        = new TurnType(6, pelvabex.nav.NavCommandTypeDefinitions.TurnLeft);
			public static TurnType SlightLeft  = new TurnType(7, NotUsed);
			public static TurnType RightUturn  = new TurnType(8, NotUsed);
			public static TurnType LeftUturn   = new TurnType(9, NotUsed);
			public static TurnType RightMerge  = new TurnType(10, NotUsed);
			public static TurnType LeftMerge   = new TurnType(11, NotUsed);
			public static TurnType RightOnRamp = new TurnType(12, pelvabex.nav.NavCommandTypeDefinitions.TurnRight);
			public static TurnType LeftOnRamp  = new TurnType(13, pelvabex.nav.NavCommandTypeDefinitions.TurnLeft);
			public static TurnType RightOffRamp= new TurnType(14, pelvabex.nav.NavCommandTypeDefinitions.TurnRight);
			public static TurnType LeftOffRamp = new TurnType(15, pelvabex.nav.NavCommandTypeDefinitions.TurnLeft);
			public static TurnType RightFork   = new TurnType(16, NotUsed);
			public static TurnType LeftFork    = new TurnType(17, NotUsed);
			public static TurnType StraightFork= new TurnType(18, NotUsed);
			
			/// <summary>
			/// Registers every instance in All, which is how fromInt finds it.
			/// </summary>
			internal TurnType(int value, NavCommandType navCommandType){
				this.value = value;
				this.navCommandType = navCommandType;
				All.addElement(this);
			}
			
			/// <summary>
			/// Linear search through All that returns null for a code with no instance, such as 19.
			/// </summary>
			public static TurnType fromInt(int value){
				foreach ( TurnType commandType in All ){
					if ( commandType.getValue() == value)
						return commandType;
				}
				return null;
			}
			
			public virtual int getValue() {
				return value;
			}
			
			public virtual NavCommandType getNavCommandType() {
				return navCommandType;
			}
			
			public override string ToString() {
				return "Turntype: " + getValue();
			}
		}
		
		public class RouteResponseIo : FileIo {
			private Track loadedTrack;
			private RoutingMapQuest owner;
			
			public RouteResponseIo(string requestUrl, Track loadedTrack, RoutingMapQuest owner) : base(requestUrl) {
				this.loadedTrack = loadedTrack;
				this.owner = owner;
			}
			
			/// <summary>
			/// Parses the whole response as one JSON object. The shape is decoded before the
			/// maneuvers, so the track points exist even if loading the nav points fails.
			/// </summary>
			public override void process(InputStream istream, OutputStream ostream, object context) {
				JSONObject jobj;
				// In debug mode the response is buffered so that its raw text can be kept in
				// DebugResultString. Parsing then reads from the copy, because the input stream
				// has already been used up.
				if (owner.Debug) { //debug use only!!!
					ByteArrayOutputStream bout = new ByteArrayOutputStream();
					copyStreamContent(istream, bout);
					owner.DebugResultString = StringJava.createString(bout.toByteArray());
					jobj = new JSONObject(new JSONTokener(new ByteArrayInputStream(bout.toByteArray())));
				} else
					jobj = new JSONObject(new JSONTokener(istream));

				// The shape string uses 5 decimal digits of precision, i.e. integer values times
				// 1e-5 degrees.
				decompressMapquestShapeComp(jobj.getJSONObject("route").getJSONObject("shape").getString("shapePoints"), 5, loadedTrack);

				loadNavPoints(jobj, loadedTrack);
			}
		}
		
		public bool Debug = false;
		public string DebugResultString;
		
		/// <summary>
		/// Only positions[0] and the last position are sent, so any points in between are ignored.
		/// </summary>
		public virtual Track getRoute(Coordinate[] positions, string langCode, RoutingMode routingMode) {
			
			// A new unfiltered track that the response handler fills.
			Track loadedTrack = new Track(TrackParameterFactory.getInstance().getParameters(false, false), "file://c:/dev/pelvabex/web/routeapp/mk33.trk");
			loadedTrack.setFilter(false);
			
			StringBuffer url = new StringBuffer();
			url.append(UrlPart1);
			
			// langs: en_US, de_DE, fr_FR
			if (langCode != null) {
				String mqOption = null;
				// Only "en", "de" and "fr" are mapped to a locale. Any other code sends no locale
				// parameter.
				if (langCode.Equals("en")) {
					mqOption = "en_US";
				} else if (langCode.Equals("de")) {
					mqOption = "de_DE";
				} else if (langCode.Equals("fr")) {
					mqOption = "fr_FR";
				}
				
				if (mqOption != null) {
					url.append("&locale=").append(mqOption);
				}
			}

			// Fewer than two positions throws before any request is made.
			if (positions.Length < 2) {
				throw new System.Exception("We need atleast 2 positions to generate a route.");
			}
			
			Coordinate currentCoordinate = positions[0];
			Coordinate targetCoordinate = positions[positions.Length - 1];
			url.append("&from=").append(StringJava.valueOf(currentCoordinate.getLatitude())).append(",").append(StringJava.valueOf(currentCoordinate.getLongitude()));
			url.append("&to=").append(StringJava.valueOf(targetCoordinate.getLatitude())).append(",").append(StringJava.valueOf(targetCoordinate.getLongitude()));

			// A mode other than Foot, Bike or Car adds no route type, which leaves the choice to
			// the service.
			if( routingMode == RoutingMode.Foot ){ 
				url.append("&routeType=pedestrian");
			}else if( routingMode == RoutingMode.Bike ){ 
				url.append("&routeType=bicycle");
			}else if( routingMode == RoutingMode.Car ){ 
				url.append("&routeType=fastest");
			}
			
			String requestUrl = url.ToString();
			
			// Runs the request and fills loadedTrack through RouteResponseIo before the track is
			// returned.
			new RouteResponseIo(requestUrl, loadedTrack, this).process();

			return loadedTrack;
		}

		/// <summary>
		/// Walks every maneuver of every leg and adds a POI at its start point when the turn type
		/// has a command.
		/// </summary>
		public static void loadNavPoints(org.json.JSONObject jobj, Track loadedTrack) {
			try {
				JSONArray waypArray = jobj.getJSONObject("route").getJSONArray("legs");
				for (int i = 0; i < waypArray.Length(); i++) {
					JSONObject waypArrayPart = (JSONObject) waypArray.get(i);
					JSONArray maneuvers = waypArrayPart.getJSONArray("maneuvers");
					for (int j = 0; j < maneuvers.Length(); j++) {
						JSONObject maneuver = (JSONObject)maneuvers.get(j);
						// Codes that TurnType does not know give null and are skipped below.
						TurnType turntype = TurnType.fromInt(maneuver.getInt("turnType"));

						// Only the eight right, left and ramp turn types carry a command, so
						// slight turns, forks, merges and U-turns create no POI.
						if( turntype!=null && turntype.getNavCommandType() != null ) {
							double lat = maneuver.getJSONObject("startPoint").getDouble("lat");
							double lon = maneuver.getJSONObject("startPoint").getDouble("lng");
							Coordinate coord = new Coordinate(lat, lon, 0f);
							System.SystemJava.out2.println("turnType: "+turntype.getValue()+" / "+coord);
							Poi poi = new Poi("", OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory(), coord);
							poi.setNavCommandType(turntype.getNavCommandType());
							loadedTrack.addOrUpdatePoi(poi);
						}
					}
				}
			} catch (Exception e) {
				// Any parse error is logged and ends the loop, but the POIs added so far stay on
				// the track.
				shared.valderen.util.Log.logErrorNoUi("loadNavPoint failed "+e.getMessage(), e);
			}
		}
		
		public virtual string getRoutingServiceId() {
			return "#MapQuest";
		}
		
		/// <summary>
		/// Decodes an encoded-polyline string. Each number is split into 5-bit chunks, each chunk
		/// is shifted by +63 into a printable character, and 0x20 marks that another chunk follows.
		/// Values are deltas from the previous point, so lat and lng accumulate. For example, "A@"
		/// gives 'A' - 63 = 2, so result 2 and dlat +1, and '@' - 63 = 1, so result 1 and dlng ~0 =
		/// -1, which yields the point (0.00001, -0.00001).
		/// </summary>
		public static void decompressMapquestShapeComp(string encoded, int precisionDigits, Track track) {
            double factor = Math.Pow(10, -precisionDigits);
            int len = encoded.Length;
            int index = 0;
            double lat = 0;
            double lng = 0;
            while (index < len) {
                byte b;
                int shift = 0;
                int result = 0;
                do {
                    // Each character contributes its low 5 bits at the next 5-bit position.
                    b = (byte)(encoded[index++] - 63);
                    result |= (b & 0x1f) << shift;
                    shift += 5;
                } while (b >= 0x20);
                // The low bit holds the sign: an odd result r gives ~(r >> 1), which is negative,
                // and an even one gives r >> 1.
                double dlat = ((result & 1) != 0 ? ~(result >> 1) : (result >> 1));
                lat += dlat;

                shift = 0;
                result = 0;
                do {
                    b = (byte)(encoded[index++] - 63);
                    result |= (b & 0x1f) << shift;
                    shift += 5;
                } while (b >= 0x20);
                double dlng = ((result & 1) != 0 ? ~(result >> 1) : (result >> 1));
                lng += dlng;
                
                // The accumulated integers are turned into degrees only at this point, so rounding
                // errors do not add up along the line.
                var lt = lat * factor;
                var ln = lng * factor;
                track.addQualifiedPoint(new TrackPoint(new Coordinate(lt, ln, 0f), null, null, 0));
            }
		}
	}
}
