/*
 * Reads a fixed-column text file into FlightZoneOverlay polygons while the object is being
 * constructed. The constructor runs LoadFileIo, whose callback passes the stream to
 * loadFromStream. That method skips two header lines and calls readNextPolygon until it returns
 * null, storing each polygon in Overlays. Points are read in degrees, minutes and seconds at fixed
 * character positions and become signed decimal degrees, and readNext later hands the stored
 * polygons out one at a time.
 */
using System;
using System.Collections;

using java.lang;
using java.io;
using System.Runtime.CompilerServices;
using shared.valderen.map.overlay.style;
using shared.valderen.util;
using shared.valderen.geometry;
using shared.valderen.io;
using shared.valderen.log;
using FileIo = pelvabex.io.FileIo;
using Point2d = valderen.clustering.Point2d;

namespace shared.valderen.map.overlay.importexport
{
	public class ArincLoader : AOverlayReader, IOverlayReader
	{
		public java.util.Hashtable Errors;

		public java.util.Enumeration<AOverlay> mCurrentEnumeration;

		public VectorNS<AOverlay> Overlays;

		private void initMembers()
		{
			Errors = new java.util.Hashtable();
		}

		public ArincLoader(IDrawingStyleDefinitions styles, string ovlFile) : base()
		{ 
			initMembers();
			this.Overlays = new VectorNS<AOverlay>();
			long startTime = System.SystemJava.currentTimeMillis();
			// Parsing runs inside this call because LoadFileIo's process override hands the opened
			// stream to loadFromStream. Overlays is therefore complete when the constructor
			// returns, and the logged time covers the whole load.
			new LoadFileIo(ovlFile, this).process();
			long duration = System.SystemJava.currentTimeMillis() - startTime;
			shared.valderen.log.ValderenLogger.info((("Loading '" + ovlFile + "' duration: "))+(duration) + "ms");
		}

		public virtual void loadFromStream(InputStream istr)
		{
			BufferedReader2 reader = new BufferedReader2(new InputStreamReader(istr, "UTF-8"));
		
			/* Skip first 2 lines. */
			reader.readLine();
			reader.readLine();
		
			AOverlay ovl;
		
			while((ovl = readNextPolygon(reader))!=null)
			{
				Overlays.add(ovl);
			}
		}

		public static bool isInterstingLine(string line)
		{
			return System.StringEx.startsWith(line, "SEURU");
		}

		public virtual AOverlay readNextPolygon(BufferedReader2 reader)
		{
			VectorNS<Point2d> points = new VectorNS<Point2d>();
			FlightZoneOverlay ovl = null;

			string line;

			while (null != (line = reader.readLine()))
			{
				if (isInterstingLine(line))
				{
					// Columns 30 and 31 hold the code that tells a polygon point (G) from the
					// closing point (GE); trimming lets a "G " field match G.
					string cont = System.StringEx.trim(System.StringEx.substring(line,30,32));
					if (cont.Equals("G"))
					{
						points.add(getCoordinate(line, 32));

						// The first G line of a polygon also supplies the setAc value from column
						// 16, the low height from columns 81 to 86, the high height from 87 to 92
						// and the description from 93 to 122.
						if(ovl==null)
						{
							ovl = new FlightZoneOverlay();
							string ac = System.StringEx.substring(line,16,17);
							ovl.setAc(ac);
							string low = System.StringEx.substring(line,81,87);
							ovl.setLow(toHeight(low));
							string high = System.StringEx.substring(line,87,93);
							ovl.setHigh(toHeight(high));
							string desc = System.StringEx.substring(line,93,123);
							ovl.setDescription(System.StringEx.trim(desc));
						}
					}
					else if (cont.Equals("GE"))
					{
						// A GE line ends the polygon only after a G line has started one; a GE
						// seen first is read past.
						if(ovl!=null) break;
					}
				}
			}

			// End of input returns null even when G points were already gathered, so an unclosed
			// polygon at the end is not returned.
			if (line == null)
			{
				return null;
			}

			// The GE line's own coordinate becomes the last vertex, so G, G, GE gives a
			// three-point polygon.
			points.add(getCoordinate(line, 32));
			if(points.size()<3)
			{
				System.SystemJava.out2.println("aa");
			}
			ovl.setPolygon(new Polygon2d(points));
			return ovl;
		}


		public static string toHeight(string h)
		{
			// The last of the six characters is a flag, with A giving agl, and it is cut off
			// before the value is tested. Examples: "05000A" gives "5000agl"; "00500M" loses only
			// one zero and gives "0500msl"; "GND  M" gives "0agl"; "FL095M" gives "FL095".
			char da = System.StringEx.charAt(h, 5); /* AGL or not? */
			h = System.StringEx.substring(h, 0, (System.StringEx.Length(h) - 1));

			if (h.Equals("UNLTD"))
			{
				return h;
			}

			if (System.StringEx.trim(h).Equals("GND"))
			{
				return "0agl";
			}

			if(System.StringEx.startsWith(h, "FL"))
				return h;

			if ((System.StringEx.Length(h) > 1) && (System.StringEx.charAt(h,0) == '0'))
				h = System.StringEx.substring(h,1);

			return (da == 'A')?(h + "agl"):(h + "msl");
		}

		public static Point2d getCoordinate(string line, int idx)
		{
			char c = System.StringEx.charAt(line, idx); 
			double lat = getDegrees(line, idx, false);
			// Longitude begins nine characters after latitude and has three degree digits; the
			// point takes longitude as x and latitude as y.
			double lon = getDegrees(line, idx + 9, true);
			return new Point2d(lon,lat);
		}

		public static double getDegrees(string input, int idx, bool threeDigitsForDegrees) /* S41311511 W117030000 */
		{
			char P = System.StringEx.charAt(input, idx);
			int off = threeDigitsForDegrees?1:0;
			// Example: latitude "S41311511" reads 41, 31 and 15 and gives -(41 + 31/60 + 15/3600)
			// ≈ -41.5208. Longitude "W117030000" reads 117, 03 and 00 and gives -117.05. The
			// trailing digits are not read.
			int deg = threeDigitsForDegrees?getInt3(input, idx + 1):getInt(input, idx + 1);
			int min = getInt(input, idx + 3 + off);
			int sec = getInt(input, idx + 5 + off);

			switch (P)
			{
				case 'S':
				case 'W':
					// S and W give negative values; N, E and any other letter give positive ones.
					return - (deg + (((double)min) / 60) + (((double)sec) / 3600));
				case 'N':
				case 'E':
				default:
					return deg + (((double)min) / 60) + (((double)sec) / 3600);
			}
		}

		public static int getInt(string input, int idx)
		{
			// Each character becomes its digit by subtracting '0', so "07" gives 0*10 + 7 = 7.
			int c1 = System.StringEx.charAt(input, idx) - '0';
			int c0 = System.StringEx.charAt(input, idx + 1) - '0';
			return (c1 * 10) + (c0);
		}

		public static int getInt3(string input, int idx)
		{
			int c2 = System.StringEx.charAt(input, idx) - '0';
			int c1 = System.StringEx.charAt(input, idx + 1) - '0';
			int c0 = System.StringEx.charAt(input, idx + 2) - '0';
			return (c2 * 100) + (c1 * 10) + (c0);
		}

		public override AOverlay readNext()
		{
			// The enumeration is created on the first call and reused, so successive calls walk
			// Overlays once and then keep returning null.
			if (mCurrentEnumeration == null)
			{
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
		/// Ties the FileIo processing callback to this loader; LoadFileIo2 below behaves the same
		/// way.
		/// </summary>
		public class LoadFileIo : FileIo
		{
			private ArincLoader This_xx_ArincLoader_0;

			public LoadFileIo(string p0, ArincLoader This_xx_ArincLoader_0) : base(p0)
			{
				this.This_xx_ArincLoader_0 = This_xx_ArincLoader_0;
			}

			public LoadFileIo(string p0, int p1, ArincLoader This_xx_ArincLoader_0) : base(p0, p1)
			{
				this.This_xx_ArincLoader_0 = This_xx_ArincLoader_0;
			}

			public LoadFileIo(string p0, int p1, int p2, ArincLoader This_xx_ArincLoader_0) : base(p0, p1, p2)
			{
				this.This_xx_ArincLoader_0 = This_xx_ArincLoader_0;
			}

			public LoadFileIo(string p0, int p1, object p2, ArincLoader This_xx_ArincLoader_0) : base(p0, p1, p2)
			{
				this.This_xx_ArincLoader_0 = This_xx_ArincLoader_0;
			}

			public override void process(InputStream istream, OutputStream ostream, object context)
			{
				This_xx_ArincLoader_0.loadFromStream(istream);
			}
		}

		public class LoadFileIo2 : FileIo
		{
			private ArincLoader This_xx_ArincLoader_0;

			public LoadFileIo2(string p0, ArincLoader This_xx_ArincLoader_0) : base(p0)
			{
				this.This_xx_ArincLoader_0 = This_xx_ArincLoader_0;
			}

			public LoadFileIo2(string p0, int p1, ArincLoader This_xx_ArincLoader_0) : base(p0, p1)
			{
				this.This_xx_ArincLoader_0 = This_xx_ArincLoader_0;
			}

			public LoadFileIo2(string p0, int p1, int p2, ArincLoader This_xx_ArincLoader_0) : base(p0, p1, p2)
			{
				this.This_xx_ArincLoader_0 = This_xx_ArincLoader_0;
			}

			public LoadFileIo2(string p0, int p1, object p2, ArincLoader This_xx_ArincLoader_0) : base(p0, p1, p2)
			{
				this.This_xx_ArincLoader_0 = This_xx_ArincLoader_0;
			}

			public override void process(InputStream istream, OutputStream ostream, object context)
			{
				This_xx_ArincLoader_0.loadFromStream(istream);
			}
		}
	}
}
