/*
 * Requests a route from a Graphhopper server and turns the JSON answer into a track with turn
 * points. getRoute builds the query URL from the configured routing address, the end positions, a
 * locale and a vehicle, then hands it with an empty track to a RouteResponseReader. Its process
 * override buffers the response and stores the text in DebugResultString. It then decodes the
 * first path's compressed points into the track and a parallel coordinate list. Last it calls
 * loadNavPoints, which uses that list's indices to place a navigation POI at each turn. TurnType
 * maps instruction signs to command types.
 */
using System;
using java.io;
using java.lang;
using org.json;
using shared.valderen.location;
using shared.valderen.track;
using shared.valderen.util;

namespace pelvabex.track
{

	/// <summary>
	/// Routing service using Graphhopper
	/// </summary>
	public class RoutingGraphhopper:java.lang.ObjectJava, shared.valderen.services.IRoutingService
	{
        public bool Debug;
        public string DebugResultString;

        public virtual Track getRoute(Coordinate[] positions, string langCode, shared.valderen.services.RoutingMode routingMode)
        {
            Track loadedTrack = new Track(TrackParameterFactory.getInstance().getParameters(), "file://c:/dev/pelvabex/web/ape@map/mk33.trk");
			loadedTrack.setFilter(false);

            StringBuffer urlBuf = new StringBuffer();
            urlBuf.append(shared.valderen.io.ServerUrlManager.getInstance().getUrl(shared.valderen.io.ServerUrlManager.Routing));

            // Only the first and last positions are sent, so any positions between them are
            // ignored. Fewer than two throws a plain exception before any request is made.
            if (positions.Length < 2)
            {
                throw new System.Exception("We need atleast 2 positions to generate a route.");
            }

            Coordinate start = positions[0];
            Coordinate dest = positions[positions.Length - 1];


            // The base URL is appended to directly, so it must already end where a query parameter
            // can start. Each point is latitude, an encoded comma (%2C), then longitude.
            urlBuf.append("point=").append(java.lang.StringJava.valueOf(start.getLatitude())).append("%2C").append(java.lang.StringJava.valueOf(start.getLongitude()));
            urlBuf.append("&point=").append(java.lang.StringJava.valueOf(dest.getLatitude())).append("%2C").append(java.lang.StringJava.valueOf(dest.getLongitude()));

			// A null code sends no locale. The comparison is exact, so EN, DE and IT pass through
			// unchanged, while anything else, lowercase de included, is sent as EN.
			if (langCode != null)
			{
				if (langCode.Equals("EN") || langCode.Equals("DE") || langCode.Equals("IT"))
				{
					urlBuf.append("&locale=").append(langCode);
				}
				else
				{
					urlBuf.append("&locale=").append("EN");
				}
			}

          // Routing modes other than these three add no vehicle parameter.
          if (routingMode == shared.valderen.services.RoutingMode.Foot)
            {
                urlBuf.append("&vehicle=foot");
            }
          else if (routingMode == shared.valderen.services.RoutingMode.Bike)
            {
                urlBuf.append("&vehicle=bike");
            }
          else if (routingMode == shared.valderen.services.RoutingMode.Car)
            {
                urlBuf.append("&vehicle=car");
            }

			// The reader adds points and POIs to loadedTrack itself, and getRoute returns that
			// same object.
			new RouteResponseReader(urlBuf.ToString(), loadedTrack, this).process();
			
			return loadedTrack;
		}

		/// <summary>
		/// Maps a Graphhopper instruction sign to a navigation command type.
		/// </summary>
		public class TurnType:java.lang.ObjectJava
		{
			
			public int value;
			public shared.valderen.nav.NavCommandType navCommandType;
	
			/// <summary>
			/// Each instance adds itself to All when it is built, which is how fromInt finds it. A
			/// second instance with an existing value would never be returned, because fromInt
			/// stops at the first match.
			/// </summary>
			internal TurnType(int value, shared.valderen.nav.NavCommandType navCommandType)
			{
				this.value = value;
				this.navCommandType = navCommandType;
				All.addElement(this);
			}
	
			/// <summary>
			/// Linear search over All. Any sign outside the seven values 0, ±1, ±2 and ±3 yields
			/// null, and loadNavPoints then skips that instruction.
			/// </summary>
			public static TurnType fromInt(int value)
			{
				foreach (TurnType tt in All)
				{
					if (tt.getValue() == value)
						return tt;
				}
				
				return null;
			}
	
			public virtual int getValue()
			{
				return value;
			}
	
			public virtual shared.valderen.nav.NavCommandType getNavCommandType()
			{
				return navCommandType;
			}
			
			public static shared.valderen.nav.NavCommandType NotUsed = null;
			
			/// <summary>
			/// All must stay declared above the instances. Static initializers run in text order,
			/// and each TurnType constructor adds to All, which would still be null if it were
			/// declared later.
			/// </summary>
			public static VectorNS<TurnType> All = new VectorNS<TurnType>();
			public static TurnType Straight = new TurnType(0, pelvabex.nav.NavCommandTypeDefinitions.None);
			public static TurnType SlightRight = new TurnType(1, pelvabex.nav.NavCommandTypeDefinitions.TurnSlightRight);
			public static TurnType Right = new TurnType(2, pelvabex.nav.NavCommandTypeDefinitions.TurnRight);
			public static TurnType SharpRight = new TurnType(3, pelvabex.nav.NavCommandTypeDefinitions.TurnSharpRight);
			public static TurnType SlightLeft = new TurnType(- 1, pelvabex.nav.NavCommandTypeDefinitions.TurnSlightLeft);
			public static TurnType Left = new TurnType(- 2, pelvabex.nav.NavCommandTypeDefinitions.TurnLeft);
			public static TurnType SharpLeft = new TurnType(- 3, pelvabex.nav.NavCommandTypeDefinitions.TurnSharpLeft);
			
			public override System.String ToString()
			{
				return "Turntype: " + getValue();
			}
		}

		
		public class RouteResponseReader:pelvabex.io.FileIo
		{
			/// <summary>
			/// Each constructor passes its leading arguments unchanged to the FileIo base. It also
			/// keeps the track to fill and the owning RoutingGraphhopper, whose DebugResultString
			/// process sets.
			/// </summary>
			public  RouteResponseReader(System.String p0, Track loadedTrack, RoutingGraphhopper This_xx_RoutingGraphhopper_0):base(p0)
			{
				this.loadedTrack = loadedTrack;
				this.This_xx_RoutingGraphhopper_0 = This_xx_RoutingGraphhopper_0;
			}
			public RouteResponseReader(System.String p0, int p1, Track loadedTrack, RoutingGraphhopper This_xx_RoutingGraphhopper_0):base(p0, p1)
			{
				this.loadedTrack = loadedTrack;
				this.This_xx_RoutingGraphhopper_0 = This_xx_RoutingGraphhopper_0;
			}
			public RouteResponseReader(System.String p0, int p1, int p2, Track loadedTrack, RoutingGraphhopper This_xx_RoutingGraphhopper_0):base(p0, p1, p2)
			{
				this.loadedTrack = loadedTrack;
				this.This_xx_RoutingGraphhopper_0 = This_xx_RoutingGraphhopper_0;
			}
			public RouteResponseReader(System.String p0, int p1, System.Object p2, Track loadedTrack, RoutingGraphhopper This_xx_RoutingGraphhopper_0):base(p0, p1, p2)
			{
				this.loadedTrack = loadedTrack;
				this.This_xx_RoutingGraphhopper_0 = This_xx_RoutingGraphhopper_0;
			}
            private Track loadedTrack;
			private RoutingGraphhopper This_xx_RoutingGraphhopper_0;
            public override void process(java.io.InputStream istream, java.io.OutputStream ostream, System.Object context)
            {
				// The whole response is buffered because its bytes are read twice: once as text
				// for DebugResultString and once by the JSON tokener.
				java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
				pelvabex.io.FileIo.copyStreamContent(istream, baos);
				This_xx_RoutingGraphhopper_0.DebugResultString = java.lang.StringJava.createString(baos.toByteArray());
				
                JSONObject jobj = new JSONObject(new JSONTokener(new java.io.ByteArrayInputStream(baos.toByteArray())));

                VectorNS<Coordinate> trackPointCoordinates = new VectorNS<Coordinate>();

                // Only the first path is read. Five precision digits scale each decoded integer
                // total by 0.00001, so a running latitude total of 4750000 becomes 47.5.
                decompressGraphhopperPoints(jobj.getJSONArray("paths").getJSONObject(0).getString("points"), 5, loadedTrack, trackPointCoordinates);

                // This must run after decoding, because instruction intervals are indices into
                // trackPointCoordinates.
                loadNavPoints(jobj, loadedTrack, trackPointCoordinates);
            }


        }

        /// <summary>
        /// Has the same fields and process steps as RouteResponseReader, though getRoute only ever
        /// builds RouteResponseReader.
        /// </summary>
        public class FileIo__2:pelvabex.io.FileIo
        {
        	public FileIo__2(System.String p0, Track loadedTrack, RoutingGraphhopper This_xx_RoutingGraphhopper_0):base(p0)
        	{
        		this.loadedTrack = loadedTrack;
        		this.This_xx_RoutingGraphhopper_0 = This_xx_RoutingGraphhopper_0;
        	}
        	public FileIo__2(System.String p0, int p1, Track loadedTrack, RoutingGraphhopper This_xx_RoutingGraphhopper_0):base(p0, p1)
        	{
        		this.loadedTrack = loadedTrack;
        		this.This_xx_RoutingGraphhopper_0 = This_xx_RoutingGraphhopper_0;
        	}
        	public FileIo__2(System.String p0, int p1, int p2, Track loadedTrack, RoutingGraphhopper This_xx_RoutingGraphhopper_0):base(p0, p1, p2)
        	{
        		this.loadedTrack = loadedTrack;
        		this.This_xx_RoutingGraphhopper_0 = This_xx_RoutingGraphhopper_0;
        	}
        	public FileIo__2(System.String p0, int p1, System.Object p2, Track loadedTrack, RoutingGraphhopper This_xx_RoutingGraphhopper_0):base(p0, p1, p2)
        	{
        		this.loadedTrack = loadedTrack;
        		this.This_xx_RoutingGraphhopper_0 = This_xx_RoutingGraphhopper_0;
        	}
            private Track loadedTrack;
			private RoutingGraphhopper This_xx_RoutingGraphhopper_0;
            public override void process(java.io.InputStream istream, java.io.OutputStream ostream, System.Object context)
            {
				java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
				pelvabex.io.FileIo.copyStreamContent(istream, baos);
				This_xx_RoutingGraphhopper_0.DebugResultString = java.lang.StringJava.createString(baos.toByteArray());
				
                JSONObject jobj = new JSONObject(new JSONTokener(new java.io.ByteArrayInputStream(baos.toByteArray())));

                VectorNS<Coordinate> trackPointCoordinates = new VectorNS<Coordinate>();

                decompressGraphhopperPoints(jobj.getJSONArray("paths").getJSONObject(0).getString("points"), 5, loadedTrack, trackPointCoordinates);

                loadNavPoints(jobj, loadedTrack, trackPointCoordinates);
            }


		}

        /// <summary>
        /// Any exception, such as a missing key or a non-object array entry, ends the loop and is
        /// logged. POIs added before it stay on the track.
        /// </summary>
        public static void loadNavPoints(JSONObject jobj, Track loadedTrack,
                VectorNS<Coordinate> trackPointCoordinates)
            {
                try
                {

                    JSONArray instructionList = jobj.getJSONArray("paths").getJSONObject(0).getJSONArray("instructions");
					
                    for (int ii = 0; ii < instructionList.Length(); ii++)
                    {
                        JSONObject instruction = (JSONObject) instructionList.get(ii);

                        TurnType turnType = TurnType.fromInt(instruction.getInt("sign"));

                        // The first interval entry is the index of the instruction's starting
                        // point in the decoded coordinate list.
                        int idxOfTrackpoint = instruction.getJSONArray("interval").getInt(0);

                        if (turnType != null)
                        {
                          	if (turnType.getNavCommandType() != null) 
                            {
	                            // Instructions starting at the final point get no POI. With 10
	                            // decoded points, index 9 fails the size - 1 test.
	                            if (turnType != TurnType.Straight && idxOfTrackpoint < trackPointCoordinates.size() - 1)
	                            {
	                                Coordinate turnPoint = trackPointCoordinates.elementAt(idxOfTrackpoint);
	
									shared.valderen.mapobject.Poi poi = new shared.valderen.mapobject.Poi("", shared.valderen.mapobject.importer.OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory(),
			                            turnPoint);
									poi.setNavCommandType(turnType.getNavCommandType());
									loadedTrack.addOrUpdatePoi(poi);
	
	                            }
                            }
                        }
                    }

                }
                catch (System.Exception err)
                {
                	shared.valderen.util.Log.logErrorNoUi("loadNavPoint failed "+System.ExceptionEx.getMessage(err), err);
				}
 
            }
        
        
        public virtual string getRoutingServiceId()
        {
            return "#Graphhopper";
        }



		/// <summary>
		///   Decode Graphhopper's compressed point strings.
		/// </summary>
		public static void decompressGraphhopperPoints(System.String encoded, int precisionDigits, Track track, VectorNS<Coordinate> coordList)
		{
            double precision = System.MathJava.pow(10f, -precisionDigits);
            
			int encodedLength = System.StringEx.Length(encoded);
			
			int index = 0;

			double tmpLatitude = 0;
			double tmpLongitude = 0;
			
			// Each pass decodes one latitude delta and then one longitude delta, and adds one
			// point.
			while (index < encodedLength)
			{
				int intTmp = 0, shift = 0;
				byte b;
				do 
				{
					// Each character minus 63 carries five value bits, lowest first. A result with
					// 0x20 set means more characters follow for the same value.
					b = (byte) (System.StringEx.charAt(encoded, index++) - 63);
					intTmp |= (b & 0x1f) << shift;
					shift += 5;
				} 
				while (b >= 0x20);
				// Odd raw values are negative. '@' (64) gives raw 1, so ~0 = -1, while 'A' (65)
				// gives raw 2, so +1. The delta is added to the running total.
				double deltaLatitude = ((intTmp & 1) != 0) ? ~(intTmp >> 1) : (intTmp >> 1);
				tmpLatitude += deltaLatitude;
				
				shift = 0;
				intTmp = 0;
				do 
				{
					b = (byte) (System.StringEx.charAt(encoded, index++) - 63);
					intTmp |= (b & 0x1f) << shift;
					shift += 5;
				} 
				while (b >= 0x20);
				double deltaLongitude = ((intTmp & 1) != 0) ? ~(intTmp >> 1) : (intTmp >> 1);
				
				tmpLongitude += deltaLongitude;
				
				// The totals stay whole numbers and are scaled only here, so rounding error never
				// carries from one point to the next.
				double tmpLatitude1 = (tmpLatitude * precision);
				double tmpLongitude1 = (tmpLongitude * precision);

				Coordinate point = new Coordinate(((double) tmpLatitude1), ((double) tmpLongitude1), 0f);
				track.addQualifiedPoint(new TrackPoint(point, null, null, 0L));
				
                // The coordinate is appended in the same order as its track point, so list index i
                // matches the i-th decoded point that loadNavPoints looks up.
                coordList.add(point);
			}
		}

	}
}
