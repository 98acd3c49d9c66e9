/*
 * Reads a line-based text file into FlightZoneOverlay polygons while the object is being
 * constructed. LoadFileIo passes the stream to loadFromStream, which calls readNextPolygon until
 * it returns null and stores each polygon in Overlays. Each call reads lines up to a blank line
 * that follows at least one point. DP lines become vertices, and AH, AL, AC and AN lines give the
 * values for setHigh, setLow, setAc and setDescription. readNext then hands the stored polygons
 * out one at a time.
 */
using System.Collections;

using java.lang;
using java.io;
using System.Runtime.CompilerServices;
using shared.valderen.map.overlay.style;
using shared.valderen.geometry;
using shared.valderen.util;
using shared.valderen.io;
using shared.valderen.log;
using FileIo = pelvabex.io.FileIo;
using Point2d = valderen.clustering.Point2d;

namespace shared.valderen.map.overlay.importexport
{
	public class OpenAirLoader : AOverlayReader, IOverlayReader
	{
		public java.util.Hashtable Errors;

		public java.util.Enumeration<AOverlay> mCurrentEnumeration;

		public VectorNS<AOverlay> Overlays;

		private void initMembers()
		{
			Errors = new java.util.Hashtable();
		}

		public OpenAirLoader(IDrawingStyleDefinitions styles, string ovlFile) : base()
		{ 
			initMembers();
			this.Overlays = new VectorNS<AOverlay>();
			long startTime = System.SystemJava.currentTimeMillis();
			new LoadFileIo(ovlFile, this).process();
			long duration = System.SystemJava.currentTimeMillis() - startTime;
			shared.valderen.log.ValderenLogger.info((("Loading '" + ovlFile + "' duration: "))+(duration) + "ms");
		}

		public virtual void loadFromStream(InputStream istr)
		{
			BufferedReader2 reader = new BufferedReader2(new InputStreamReader(istr, "UTF-8"));
		
			AOverlay ovl;
		
			while((ovl = readNextPolygon(reader))!=null)
			{
				Overlays.add(ovl);
			}
		}

		public virtual AOverlay readNextPolygon(BufferedReader2 reader)
		{
			// A one-element array serves as an out value. getDegrees records in it whether the
			// degree field had one digit, so toCoordinate can shift where the longitude starts.
			bool[] workaroundForJava = new bool[1];

			VectorNS<Point2d> points = new VectorNS<Point2d>();
			FlightZoneOverlay c = new FlightZoneOverlay();

			string line;

			while(true)
			{
				line = reader.readLine();

				// A blank line closes the polygon only once a DP point has been read, so blank
				// lines before any point are skipped. End of input with points still yields the
				// last polygon. End of input with no points returns null, which stops
				// loadFromStream and drops any attributes read since the last polygon.
				if ((line == null) || (((System.StringEx.Length(line) == 0) && (points.size() > 0))))
				{
					if ((line == null) && (points.size() == 0))
					{
						return null;
					}

					c.setPolygon(new Polygon2d(points));

					return c;
				}
				else if (System.StringEx.startsWith(line, "DP"))
				{
					points.add(toCoordinate(line, workaroundForJava));
				}
				else if (System.StringEx.startsWith(line, "AH"))
				{
					// Attribute values start at column 3, after the two-letter tag and one
					// separator character; only AC requires that separator to be a space.
					c.setHigh(System.StringEx.substring(line, 3));
				}
				else if (System.StringEx.startsWith(line, "AL"))
				{
					c.setLow(System.StringEx.substring(line, 3));
				}
				else if (System.StringEx.startsWith(line, "AC "))
				{
					c.setAc(System.StringEx.substring(line, 3));
				}
				else if (System.StringEx.startsWith(line, "AN"))
				{
					c.setDescription(System.StringEx.substring(line, 3));
				}
			}
		}

		public static Point2d toCoordinate(string p, bool[] retOneDigit)
		{
			// Example: "DP 47:30:00 N 13:15:00 E" reads latitude from column 3 as 47 + 30/60 =
			// 47.5 and longitude from column 14 as 13 + 15/60 = 13.25. A one-digit latitude such
			// as "7:30:00 N" moves the longitude start one column left, to 13.
			double lat = getDegrees(p, 3, retOneDigit);
			int off = retOneDigit[0]?-1:0;
			/* Inverse Mapping! SkyVector: N41.55.52 W117.02.20 */
			return new Point2d(getDegrees(p, 14 + off, retOneDigit), lat);
		}

		public static double getDegrees(string input, int idx, bool[] retOneDigit) /* N 41 55 52 W 117 02 20 */
		{
			// A colon right after the first character marks a one-digit degree field. That shifts
			// the minutes, the seconds and the hemisphere letter, which normally sits nine
			// characters after the field start, one place left.
			bool oneDigit = System.StringEx.charAt(input, idx + 1) == ':';
		
			int deg = getInt(input, idx, oneDigit);
			int off = oneDigit?-1:0;
			int min = getInt(input, idx + 3 + off, false);
			int sec = getInt(input, idx + 6 + off, false);

			// S and W negate the value; N, E and any other character leave it positive.
			switch (System.StringEx.charAt(input, idx + 9 + off))
			{
				case 'S':
				case 'W':
					if (retOneDigit != null)
					{
						retOneDigit[0] = oneDigit;
					}
					return - (deg + (((double)min) / 60) + (((double)sec) / 3600));
				case 'N':
				case 'E':
				default:
					if (retOneDigit != null)
					{
						retOneDigit[0] = oneDigit;
					}
					return deg + (((double)min) / 60) + (((double)sec) / 3600);
			}
		}

		public static int getInt(string input, int idx, bool oneDigit)
		{
			// For a one-digit field the tens digit is 0 and the single character at idx is the
			// ones digit, so "7:" gives 7.
			int d1 = (oneDigit)?(0):(System.StringEx.charAt(input, idx) - '0');
			int d0 = ((System.StringEx.charAt(input, idx + ((oneDigit) ? 0 : 1)) - '0'));
			return (d1 * 10) + (d0);
		}

		public override AOverlay readNext()
		{
			if (mCurrentEnumeration == null)
			{
				// The enumeration is created once, on the first call, so later calls continue
				// through Overlays and return null when it is used up.
				mCurrentEnumeration = Overlays.elements();
			}

			if (mCurrentEnumeration.hasMoreElements())
			{
				return mCurrentEnumeration.nextElement();
			}

			return null;
		}

		public override void close()
		{
		}

		/// <summary>
		/// Routes the FileIo processing callback into loadFromStream for this loader; LoadFileIo2
		/// below does the same.
		/// </summary>
		public class LoadFileIo : FileIo
		{
			private OpenAirLoader This_xx_OpenAirLoader_0;

			public LoadFileIo(string p0, OpenAirLoader This_xx_OpenAirLoader_0) : base(p0)
			{
				this.This_xx_OpenAirLoader_0 = This_xx_OpenAirLoader_0;
			}

			public LoadFileIo(string p0, int p1, OpenAirLoader This_xx_OpenAirLoader_0) : base(p0, p1)
			{
				this.This_xx_OpenAirLoader_0 = This_xx_OpenAirLoader_0;
			}

			public LoadFileIo(string p0, int p1, int p2, OpenAirLoader This_xx_OpenAirLoader_0) : base(p0, p1, p2)
			{
				this.This_xx_OpenAirLoader_0 = This_xx_OpenAirLoader_0;
			}

			public LoadFileIo(string p0, int p1, object p2, OpenAirLoader This_xx_OpenAirLoader_0) : base(p0, p1, p2)
			{
				this.This_xx_OpenAirLoader_0 = This_xx_OpenAirLoader_0;
			}

			public override void process(InputStream istream, OutputStream ostream, object context)
			{
				This_xx_OpenAirLoader_0.loadFromStream(istream);
			}
		}

		public class LoadFileIo2 : FileIo
		{
			private OpenAirLoader This_xx_OpenAirLoader_0;

			public LoadFileIo2(string p0, OpenAirLoader This_xx_OpenAirLoader_0) : base(p0)
			{
				this.This_xx_OpenAirLoader_0 = This_xx_OpenAirLoader_0;
			}

			public LoadFileIo2(string p0, int p1, OpenAirLoader This_xx_OpenAirLoader_0) : base(p0, p1)
			{
				this.This_xx_OpenAirLoader_0 = This_xx_OpenAirLoader_0;
			}

			public LoadFileIo2(string p0, int p1, int p2, OpenAirLoader This_xx_OpenAirLoader_0) : base(p0, p1, p2)
			{
				this.This_xx_OpenAirLoader_0 = This_xx_OpenAirLoader_0;
			}

			public LoadFileIo2(string p0, int p1, object p2, OpenAirLoader This_xx_OpenAirLoader_0) : base(p0, p1, p2)
			{
				this.This_xx_OpenAirLoader_0 = This_xx_OpenAirLoader_0;
			}

			public override void process(InputStream istream, OutputStream ostream, object context)
			{
				This_xx_OpenAirLoader_0.loadFromStream(istream);
			}
		}
	}
}
