/*
 * Looks places up by name or by coordinate through the Google Geocoding XML service and turns each
 * result into a NamedLocation. searchByName and searchByLocation build a request URL and call
 * process() on a FileIo subclass. That subclass's three-argument process override passes the
 * stream it receives to parseGoogleResult, which runs a SAX parser with ResultHandler. The handler
 * keeps its parse state in the public fields of the GoogleGeocoding instance: the current
 * location, the current address component, latitude, longitude and the character buffer. Results
 * reach the caller through the NamedLocationVector passed down each call, and are then copied into
 * an array.
 */
namespace shared.valderen.services
{
	using StringHelper = shared.valderen.util.StringHelper;
	using FileIo = pelvabex.io.FileIo;
	using Coordinate = shared.valderen.location.Coordinate;
	using DefaultHandler = org.xml.sax.helpers.DefaultHandler;

    public class GoogleGeocoding : java.lang.ObjectJava, IGeocodingService
    {
        /// <summary>
        /// Joined into every request URL below as the key query parameter.
        /// </summary>
        public const string key = "YOUR_GOOGLE_API_KEY";
        /// <summary>
        /// The encoded search text is appended straight after address=, so that parameter has to
        /// stay last.
        /// </summary>
        public const string GOOGLE_URL = "https://maps.googleapis.com/maps/api/geocode/xml?key=" + key + "&sensor=false&address=";

        /// <summary>
        /// The reverse URL is split in two so the coordinates can sit between the parts. For
        /// example, latitude 54.09 and longitude 12.11 give
        /// ...&amp;latlng=54.09,12.11&amp;sensor=false.
        /// </summary>
        public const string GOOGLE_URL_INVERSE_1 = "https://maps.googleapis.com/maps/api/geocode/xml?key=" + key + "&latlng=";
        public const string GOOGLE_URL_INVERSE_2 = "&sensor=false";

        /// <summary>
        /// The result being built. It is replaced at every result start tag and filled in by later
        /// end tags until the next result begins.
        /// </summary>
        public GoogleGeocoding.NamedLocation mCurrentLocation;
        /// <summary>
        /// True only between a location start tag and its end tag, so lat and lng elements outside
        /// a location element are ignored.
        /// </summary>
        public bool mInLocation;
        /// <summary>
        /// Holds the last latitude read inside a location element. It is combined with mLongitude
        /// when that location element closes.
        /// </summary>
        public double mLatitude;
        public double mLongitude;
        /// <summary>
        /// Reset at every start tag and appended to by characters, so at an end tag it holds the
        /// text that followed the most recent start tag.
        /// </summary>
        public java.lang.StringBuffer curChars;
        /// <summary>
        /// Set at each address_component start tag and never reset to null here. After the first
        /// component, long_name, short_name and type end tags keep updating the most recent
        /// component.
        /// </summary>
        public GoogleGeocoding.AddressComponent mAddressComponent;

        /// <summary>
        /// One geocoding result: the formatted address, the country short name taken from its
        /// components, and its coordinate. ResultHandler never sets mCity.
        /// </summary>
        public class NamedLocation : java.lang.ObjectJava, INamedLocation
        {
            public string mCity;
            public string mCountry;
            public string mAddress;
            public Coordinate mLocation;

            /// <summary>
            /// The address is followed by the city when one is set, with a space only when the
            /// address part is not empty. For example, address "Hauptstr. 1" and city "Kiel" give
            /// "Hauptstr. 1 Kiel".
            /// </summary>
            public virtual string getName()
            {
                java.lang.StringBuffer buf = new java.lang.StringBuffer();
                buf.append(this.mAddress);
                if (this.mCity != null && this.mCity.Length > 0)
                {
                    if (buf.Length() > 0)
                    {
                        buf.append(" ");
                    }
                    buf.append(this.mCity);
                }
                return buf.ToString();
            }

            public virtual Coordinate getLocation()
            {
                return mLocation;
            }

            /// <summary>
            /// This result type has no info URL, category or description to offer, so these getters
            /// return null.
            /// </summary>
            public virtual string getInfoUrl()
            {
                return null;
            }

            public override string ToString()
            {
                // Needs mLocation to be set. The handler only keeps results that have one.
                return getName() + " " + mLocation.ToString();
            }

            public virtual string getCategory()
            {
                return null;
            }

            public virtual string getDescription()
            {
                return null;
            }
        }

        /// <summary>
        /// The names of one address_component element. mIsCity turns true when any of its type
        /// elements reads exactly country.
        /// </summary>
        public class AddressComponent : java.lang.ObjectJava
        {
            public string mLongName;
            public string mShortName;
            public bool mIsCity;
        }

        /// <summary>
        /// Collects results during a parse. toNamedLocationArray copies them in insertion order,
        /// and an empty vector gives an empty array.
        /// </summary>
        public class NamedLocationVector : java.util.Vector<INamedLocation>
        {
            public virtual INamedLocation[] toNamedLocationArray()
            {
                INamedLocation[] result = new INamedLocation[size()];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = elementAt(i);
                }
                return result;
            }
        }

        /// <summary>
        /// Runs a forward search with no country filter and returns the results that passed the
        /// handler's checks. The array is empty when none did.
        /// </summary>
        public virtual INamedLocation[] searchByName(string searchName)
        {
            NamedLocationVector namedLocations = new NamedLocationVector();
            search(searchName, namedLocations);
            return namedLocations.toNamedLocationArray();
        }

        public virtual INamedLocation[] searchByLocation(Coordinate location)
        {
            NamedLocationVector namedLocations = new NamedLocationVector();
            reverseSearch(location, namedLocations);
            return namedLocations.toNamedLocationArray();
        }

        /// <summary>
        /// Results are appended to ret_namedLocations without clearing it first, so entries already
        /// in a caller-supplied vector stay in front.
        /// </summary>
        public virtual void reverseSearch(Coordinate location, NamedLocationVector ret_namedLocations)
        {
            // The coordinates are joined in Java's number form, with a decimal point on every
            // culture. The handler is given no country filter.
            new ReverseSearchFileIo(GOOGLE_URL_INVERSE_1 + java.lang.StringJava.valueOf(location.getLatitude()) + "," + java.lang.StringJava.valueOf(location.getLongitude()) + GOOGLE_URL_INVERSE_2, ret_namedLocations, this).process();
        }

        /// <summary>
        /// Passing null country codes makes testCountryCode accept every result.
        /// </summary>
        public virtual void search(string name_to_search, NamedLocationVector ret_namedLocations)
        {
            search(name_to_search, null, ret_namedLocations);
        }

        public virtual void search(string name_to_search, string[] country_codes, NamedLocationVector ret_namedLocations)
        {
            // An asterisk is appended before encoding, and encodeString leaves it as it is. For
            // example, "Kiel" ends the URL in address=Kiel*. In C#, a null name becomes just "*".
            name_to_search = name_to_search + "*";
            // SearchFileIo passes the country codes on to the parser.
            new SearchFileIo(GOOGLE_URL + encodeString(name_to_search), country_codes, ret_namedLocations, this).process();
        }

		/// <exception cref="java.io.IOException"/>
		/// <exception cref="org.xml.sax.SAXException"/>
		/// <exception cref="javax.xml.parsers.ParserConfigurationException"/>
		public virtual void parseGoogleResult(java.io.InputStream istr, string[] country_codes, NamedLocationVector ret_namedLocations)
        {
            // Each call builds a new parser and handler. Parse exceptions propagate to the caller,
            // and any results added before the failure stay in the vector.
            javax.xml.parsers.SAXParserFactory.newInstance().newSAXParser().parse(istr, new ResultHandler(country_codes, ret_namedLocations, this));
        }

        /// <summary>
        /// Accepts when there is no filter or when the result carries no country. Otherwise it
        /// needs a case-insensitive match. With filter {"de","at"}, "DE" passes and "CH" fails. An
        /// empty filter rejects every result that has a country.
        /// </summary>
        public virtual bool testCountryCode(string[] country_codes, string country_code)
        {
            if (country_codes == null)
            {
                return true;
            }
            if (country_code == null)
            {
                return true;
            }
            int n = country_codes.Length;
            for (int i = 0;i < n;i++)
            {
                if (System.StringEx.equalsIgnoreCase(country_codes[i], country_code))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only spaces are percent-escaped. German umlauts fold to their base letters and ß becomes
        /// ss; every other character is left unchanged. For example, "Köln Süd" becomes
        /// "Koln%20Sud".
        /// </summary>
        public static string encodeString(string str)
        {
            str = StringHelper.replaceCharWithString(str, ' ', "%20");
            str = StringHelper.replaceCharWithString(str, 'Ü', "U");
            str = StringHelper.replaceCharWithString(str, 'ü', "u");
            str = StringHelper.replaceCharWithString(str, 'Ä', "A");
            str = StringHelper.replaceCharWithString(str, 'ä', "a");
            str = StringHelper.replaceCharWithString(str, 'Ö', "O");
            str = StringHelper.replaceCharWithString(str, 'ö', "o");
            str = StringHelper.replaceCharWithString(str, 'ß', "ss");
            return str;
        }

		/// <summary>
		/// Binds the result vector and the owning GoogleGeocoding to a FileIo. Its process override
		/// parses with no country filter.
		/// </summary>
		public class ReverseSearchFileIo : FileIo
		{
			private readonly GoogleGeocoding.NamedLocationVector ret_namedLocations;
			private readonly GoogleGeocoding geocoding;

			/// <summary>
			/// The leading parameters go unchanged to the matching FileIo base constructor.
			/// </summary>
			public ReverseSearchFileIo(string p0, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public ReverseSearchFileIo(string p0, int p1, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0, p1)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public ReverseSearchFileIo(string p0, int p1, int p2, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0, p1, p2)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public ReverseSearchFileIo(string p0, int p1, object p2, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0, p1, p2)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			/// <summary>
			/// The output stream and the context are not used. Only the input stream is parsed.
			/// </summary>
			public override void process(global::java.io.InputStream istream, global::java.io.OutputStream ostream, object context)
			{
				geocoding.parseGoogleResult(istream, null, ret_namedLocations);
			}
		}

		/// <summary>
		/// Behaves exactly like ReverseSearchFileIo: it parses the stream with no country filter.
		/// </summary>
		public class ReverseSearchFileIo2 : FileIo
		{
			private readonly GoogleGeocoding.NamedLocationVector ret_namedLocations;
			private readonly GoogleGeocoding geocoding;

			public ReverseSearchFileIo2(string p0, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public ReverseSearchFileIo2(string p0, int p1, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0, p1)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public ReverseSearchFileIo2(string p0, int p1, int p2, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0, p1, p2)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public ReverseSearchFileIo2(string p0, int p1, object p2, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0, p1, p2)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public override void process(global::java.io.InputStream istream, global::java.io.OutputStream ostream, object context)
			{
				geocoding.parseGoogleResult(istream, null, ret_namedLocations);
			}
		}

		/// <summary>
		/// Only the constructor that takes country_codes stores a filter. The other constructors
		/// leave it null, and then every country passes.
		/// </summary>
		public class SearchFileIo : FileIo
		{
			private readonly GoogleGeocoding.NamedLocationVector ret_namedLocations;
			private readonly GoogleGeocoding geocoding;
			private readonly string[] country_codes;

			public SearchFileIo(string p0, string[] country_codes, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0)
			{
				this.country_codes = country_codes;
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public SearchFileIo(string p0, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public SearchFileIo(string p0, int p1, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0, p1)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public SearchFileIo(string p0, int p1, int p2, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0, p1, p2)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public SearchFileIo(string p0, int p1, object p2, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0, p1, p2)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public override void process(global::java.io.InputStream istream, global::java.io.OutputStream ostream, object context)
			{
				geocoding.parseGoogleResult(istream, country_codes, ret_namedLocations);
			}
		}

		/// <summary>
		/// Behaves exactly like ReverseSearchFileIo: it parses the stream with no country filter.
		/// </summary>
		public class ReverseSearchFileIo3 : FileIo
		{
			private readonly GoogleGeocoding.NamedLocationVector ret_namedLocations;
			private readonly GoogleGeocoding geocoding;

			public ReverseSearchFileIo3(string p0, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public ReverseSearchFileIo3(string p0, int p1, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0, p1)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public ReverseSearchFileIo3(string p0, int p1, int p2, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0, p1, p2)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public ReverseSearchFileIo3(string p0, int p1, object p2, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding) : base(p0, p1, p2)
			{
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}

			public override void process(global::java.io.InputStream istream, global::java.io.OutputStream ostream, object context)
			{
				geocoding.parseGoogleResult(istream, null, ret_namedLocations);
			}
		}

		/// <summary>
		/// SAX callbacks that turn result, location and address_component elements into
		/// NamedLocation entries. All intermediate state lives in the geocoding fields rather than
		/// in the handler.
		/// </summary>
		public class ResultHandler : DefaultHandler
		{
			private readonly string[] country_codes;
			private readonly GoogleGeocoding.NamedLocationVector ret_namedLocations;
			private readonly GoogleGeocoding geocoding;

			public ResultHandler(string[] country_codes, GoogleGeocoding.NamedLocationVector ret_namedLocations, GoogleGeocoding geocoding)
			{
				this.country_codes = country_codes;
				this.ret_namedLocations = ret_namedLocations;
				this.geocoding = geocoding;
			}


			public override void startElement(string uri, string localName, string qName, global::org.xml.sax.Attributes attributes)
			{
				// Clearing the buffer here makes each end tag see only the text written after the
				// latest start tag, not text from sibling elements.
				geocoding.curChars = new java.lang.StringBuffer();
				if (qName.Equals("result"))
				{
					// The previous result was already added or dropped at its own end tag, so
					// replacing it here loses nothing.
					geocoding.mCurrentLocation = new GoogleGeocoding.NamedLocation();
				}
				else if (qName.Equals("location"))
				{
					geocoding.mInLocation = true;
				}
				else if (qName.Equals("address_component"))
				{
					geocoding.mAddressComponent = new GoogleGeocoding.AddressComponent();
				}
			}

			/// <summary>
			/// Two independent checks run for every end tag: the first chain fills in location
			/// data, and the block after it fills in address component data.
			/// </summary>
			public override void endElement(string uri, string localName, string qName)
			{
				if (qName.Equals("formatted_address"))
				{
					if (geocoding.mCurrentLocation != null)
					{
						geocoding.mCurrentLocation.mAddress = geocoding.curChars.ToString();
					}
				}
				else if (qName.Equals("location"))
				{
					geocoding.mInLocation = false;
					if (geocoding.mCurrentLocation != null)
					{
						// Built from the last lat and lng values read inside this location
						// element.
						geocoding.mCurrentLocation.mLocation = new Coordinate(geocoding.mLatitude, geocoding.mLongitude, 0.0F);
					}
				}
				else if (qName.Equals("lat"))
				{
					if (geocoding.mInLocation)
					{
						// The element text is parsed as a number; for example, "54.091326" gives
						// 54.091326.
						geocoding.mLatitude = System.DoubleEx.doubleValue(java.lang.DoubleJava.valueOf(geocoding.curChars.ToString()));
					}
				}
				else if (qName.Equals("lng"))
				{
					if (geocoding.mInLocation)
					{
						geocoding.mLongitude = System.DoubleEx.doubleValue(java.lang.DoubleJava.valueOf(geocoding.curChars.ToString()));
					}
				}
				else if (qName.Equals("result"))
				{
					// A result is kept only if it has a coordinate, a non-empty formatted address
					// and a country that passes the filter. A result without formatted_address is
					// dropped.
					if (geocoding.mCurrentLocation != null && geocoding.mCurrentLocation.mLocation != null && geocoding.mCurrentLocation.mAddress != null && geocoding.mCurrentLocation.mAddress.Length > 0 && geocoding.testCountryCode(country_codes, geocoding.mCurrentLocation.mCountry))
					{
						ret_namedLocations.addElement(geocoding.mCurrentLocation);
					}
				}
				if (geocoding.mAddressComponent != null)
				{
					if (qName.Equals("long_name"))
					{
						geocoding.mAddressComponent.mLongName = geocoding.curChars.ToString();
					}
					else if (qName.Equals("short_name"))
					{
						geocoding.mAddressComponent.mShortName = geocoding.curChars.ToString();
					}
					else if (qName.Equals("type"))
					{
						// A component can have several type elements. Any one of them equal to
						// country sets the flag.
						if (geocoding.curChars.ToString().Equals("country"))
						{
							geocoding.mAddressComponent.mIsCity = true;
						}
					}
					else if (qName.Equals("address_component"))
					{
						// When a flagged component closes, its short name becomes the result's
						// country, for example DE. A later flagged component in the same result
						// overwrites it.
						if (geocoding.mCurrentLocation != null)
						{
							if (geocoding.mAddressComponent.mIsCity)
							{
								geocoding.mCurrentLocation.mCountry = geocoding.mAddressComponent.mShortName;
							}
						}
					}
				}
			}

			/// <summary>
			/// SAX may deliver one element's text over several calls, so the pieces are appended
			/// rather than assigned. The null check covers text that arrives before the first start
			/// tag.
			/// </summary>
			public override void characters(char[] ch, int start, int length)
			{
				if (geocoding.curChars == null)
				{
					geocoding.curChars = new java.lang.StringBuffer();
				}
				geocoding.curChars.append(java.lang.StringJava.createString(ch, start, length));
			}
		}
    }
}
