/*
 * Searches places by name against the Google Geocoding JSON endpoint and returns them as PoiDto
 * objects. search escapes the text, appends an asterisk, wraps it in a StringDto and asks a
 * RestEndPoint for a single GoogleResponse. The endpoint is configured with the GoogleResponse
 * type, whose constructor reads a JSONObject. That constructor turns each element of the results
 * array into a PoiDto through toPoiDto. Any failure during the search reaches the caller wrapped
 * in a RuntimeException.
 */
namespace shared.valderen.services
{
	using JSONArray = org.json.JSONArray;
	using JSONObject = org.json.JSONObject;
	using shared.valderen.util;
	using OsmCategories = shared.valderen.mapobject.importer.OsmCategories;
	using PoiDto = shared.valderen.web.dto.PoiDto;
	using shared.valderen.web;
	using StringDto = shared.valderen.web.StringDto;

    public class GooglePlaces : java.lang.ObjectJava
    {
        public const string key = "YOUR_GOOGLE_API_KEY";
        /// <summary>
        /// Ends with address=, so the search text is expected to follow it.
        /// </summary>
        public const string url = "https://maps.googleapis.com/maps/api/geocode/json?key=" + key + "&sensor=false&address=";


        public class GoogleResponse : java.lang.ObjectJava
        {
            /// <summary>
            /// Filled in the order of the results array. An empty array leaves it empty.
            /// </summary>
            public VectorNS<PoiDto> pois;

            private void initMembers()
            {
                pois = new VectorNS<PoiDto>();
            }

            /// <summary>
            /// {
            ///    results : [
            ///               { address_components : [],
            ///
            ///                 formatted_address : "..." ,
            ///
            ///                 geometry : { location : { "lat" : 123 , "lng" : 22 } }
            ///    ]
            /// }
            /// Format:
            ///  {
            ///    "results" : [
            ///       {
            ///          "address_components" : [
            ///             {
            ///                "long_name" : "Rostock",
            ///                "short_name" : "Rostock",
            ///                "types" : [ "locality", "political" ]
            ///             },
            ///             {
            ///                "long_name" : "Mecklenburg-Vorpommern",
            ///                "short_name" : "MV",
            ///                "types" : [ "administrative_area_level_1", "political" ]
            ///             },
            ///             {
            ///                "long_name" : "Germany",
            ///                "short_name" : "DE",
            ///                "types" : [ "country", "political" ]
            ///             }
            ///          ],
            ///          "formatted_address" : "Rostock, Germany",
            ///          "geometry" : {
            ///             "bounds" : {
            ///                "northeast" : {
            ///                   "lat" : 54.1950061,
            ///                   "lng" : 12.2009369
            ///                },
            ///                "southwest" : {
            ///                   "lat" : 54.029739,
            ///                   "lng" : 11.9739
            ///                }
            ///             },
            ///             "location" : {
            ///                "lat" : 54.091326,
            ///                "lng" : 12.1100795
            ///             },
            ///             "location_type" : "APPROXIMATE",
            ///             "viewport" : {
            ///                "northeast" : {
            ///                   "lat" : 54.1950061,
            ///                   "lng" : 12.2009369
            ///                },
            ///                "southwest" : {
            ///                   "lat" : 54.029739,
            ///                   "lng" : 11.9739
            ///                }
            ///             }
            ///          },
            ///          "types" : [ "locality", "political" ]
            ///       }
            ///    ],
            ///    "status" : "OK"
            /// }
            /// </summary>
            public GoogleResponse(JSONObject json)
            {
                // Must run before the loop, because pois is null until initMembers creates it.
                initMembers();
                JSONArray arr = json.getJSONArray("results");
                for (int i = 0; i < arr.Length(); i++)
                {
                    pois.add(toPoiDto(arr.getJSONObject(i)));
                }
            }

            public virtual java.util.Collection<PoiDto> getPois()
            {
                return pois;
            }
        }

        public RestEndPoint<GoogleResponse> restEndPoint;

        public GooglePlaces()
        {
            restEndPoint = new RestEndPoint<GoogleResponse>(url, typeof(GooglePlaces.GoogleResponse), false);
        }

        public virtual java.util.Collection<PoiDto> search(string search)
        {
            try
            {
                // The asterisk is added after escaping, because EscapeDataString would otherwise
                // turn it into %2A. For example, "Bad Doberan" becomes "Bad%20Doberan*".
                return restEndPoint.getSingle<StringDto>(new StringDto(encode(search) + "*")).getPois();
            }
            catch (System.Exception e)
            {
                // Every exception, checked or not, is rethrown as a RuntimeException with the
                // original as its cause.
                throw new java.lang.RuntimeException(e);
            }
        }

        /// <summary>
        /// Escapes the UTF-8 bytes of every character outside the unreserved set, so "Köln" becomes
        /// "K%C3%B6ln". A null argument throws ArgumentNullException.
        /// </summary>
        public static string encode(string text)
        {
            // Spaces and other reserved characters are percent-escaped.
            text = System.Uri.EscapeDataString(text);
            return text;
        }

        public static PoiDto toPoiDto(JSONObject cur)
        {
            // Only geometry.location is read; bounds and viewport are ignored. Every PoiDto gets a
            // fresh random UUID as its id, so the same place found twice gets two different ids.
            // From the sample above, the result would be "Rostock, Germany" at 54.091326,
            // 12.1100795.
            JSONObject loc = cur.getJSONObject("geometry").getJSONObject("location");
            string addr = cur.getString("formatted_address");
            return new PoiDto(java.util.UUID.randomUUID().ToString(), addr, OsmCategories.getInstance().GENERAL_WAYPOINT.getCategory(), loc.getDouble("lat"), loc.getDouble("lng"));
        }
    }
}
