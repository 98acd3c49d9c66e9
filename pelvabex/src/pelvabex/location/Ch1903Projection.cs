/*
 * Converts between latitude/longitude in degrees and Swiss CH1903 easting and northing with fixed
 * polynomial formulas. The static helpers create one shared instance on first use and format its
 * results as text, returning error strings when conversion throws.
 */
using java.lang;
using java.util;

namespace pelvabex.location
{
	public class Ch1903Projection : MapProjectionBase
	{
		public static Ch1903Projection mTmProjection = null;

		public Ch1903Projection( string[] parameters, ReferenceSection[] reference_sections) : base(reference_sections)
		{
			init();
		}

		/// <summary>
		/// The int cast truncates toward zero, so the text has the form "E
		/// &lt;easting&gt;&lt;sep_char&gt;N &lt;northing&gt;" in whole units.
		/// </summary>
		public static string ll2ch1903String(double lat, double lon, char sep_char) {
			try {
				double[] sw=ll2ch1903(lat,lon);
				StringBuffer str = new StringBuffer();
				str.append("E ");
				str.append(StringJava.valueOf((int)(sw[0])));
				str.append(sep_char);
				str.append("N ");
				str.append(StringJava.valueOf((int)(sw[1])));
				return str.ToString(); 
			} 
			catch (System.Exception) {
				return "ERR-CH1903!";
			}
		}


		public static string[] ll2ch1903StringSegments(double lat, double lon) {
			try {
				double[] sw=ll2ch1903(lat,lon);
				return new string[] { "E", StringJava.valueOf((int)(sw[0])),  "N", StringJava.valueOf((int)(sw[1])) };
			} catch (System.Exception){
				// This error array has two elements, not the four of a successful result.
				return new string[] {"ERR-CH1903(2)!",""};
			}
		}

		public static double[] ll2ch1903(double lat, double lon) {
			if ( mTmProjection == null )
				mTmProjection = new Ch1903Projection();
			return mTmProjection.ll2xy(lat,lon);
		}

		public static double[] ch19032ll(double easting, double northing) {
			if ( mTmProjection == null )
				mTmProjection = new Ch1903Projection();
			return mTmProjection.xy2ll(easting,northing);
		}
		
		/*
		* Convert LatLng to Swiss CH1903.
		* The source code is taken from chapter 4.2 of the paper
		* "Formeln und  Konstanten für die Berechnung
		* der Schweizerischen Projektion" by  Dr. A. Schlatter.
		* Scanned PDF: http://www.swisstopo.admin.ch/internet/swisstopo/de/home/topics/survey/sys/refsys/projections.parsysrelated1.31216.downloadList.34241.DownloadFile.tmp/swissprojectionde.pdf
		*/
		public override double[] ll2xy(double lat, double lon) {
			// Multiplying by 3600 turns degrees into arcseconds; subtracting the fixed reference
			// and dividing by 10000 gives the small auxiliary values the polynomials use.
			double Latp=(lat*3600-169028.66)/10000;
			double Lngp=(lon*3600-26782.5)/10000;


			double y = 200147.07 + 308807.95*Latp + 3745.25*Lngp*Lngp + 76.63*Latp*Latp + 119.79*Latp*Latp*Latp - 194.56*Lngp*Lngp*Latp;
			double x = 600072.37 + 211455.93*Lngp - 10938.51*Lngp*Latp - 0.36*Lngp*Latp*Latp - 44.54*Lngp*Lngp*Lngp;
			double[] sw=new double[2];
			// The value named x (easting) goes first and y (northing) second.
			sw[0]=x;
			sw[1]=y;
			return sw;
		}
		
		public override double[] xy2ll( double E, double N) {
			double[] latlng=new double[2];	// [0] will hold lat; [1] will hold lng
			double Ep=(E-600000)/1000000.0;
			double Np=(N-200000)/1000000.0;

			// The polynomials yield units of 10000 arcseconds; multiplying by 100/36 (10000/3600)
			// converts to degrees.
			double lng=(2.6779094+4.728982*Ep+0.791484*Ep*Np+0.1306*Ep*Np*Np-0.0436*Ep*Ep*Ep)*100.0/36.0;
			double lat=(16.9023892+3.238272*Np-0.270978*Ep*Ep-0.002528*Np*Np-0.0447*Ep*Ep*Np-0.014*Np*Np*Np)*100.0/36.0;
			latlng[0]=lat;
			latlng[1]=lng;

			return latlng;
		}


		internal Ch1903Projection() { }
	}
}
