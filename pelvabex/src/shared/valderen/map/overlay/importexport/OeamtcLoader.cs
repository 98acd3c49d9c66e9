/*
 * Reads an XML file of point records with SAX and turns them into LineOverlay polylines, one per
 * record ID, all during construction. LoadFileIo passes the stream to fill. XmlHandler gathers
 * each UserObject's ID, Point, Elevation, Name and Type into curUserObject through fields it
 * shares with the loader (mLat, mLon, mAlt, curChars). Each finished record goes to
 * onUserObjectFound, which groups records by ID and counts type names. Once parsing ends,
 * onParseFinished builds one overlay per group, and readNext hands them out one at a time.
 */
using System;
using System.Collections;
using System.Drawing;

using java.lang;
using java.io;
using java.util;
using org.xml.sax;
using org.xml.sax.helpers;
using javax.xml.parsers;
using shared.valderen.map.overlay;
using shared.valderen.map.overlay.style;
using shared.valderen.location;
using shared.valderen.geometry;
using System.Runtime.CompilerServices;
using shared.valderen.io;
using FileIo = pelvabex.io.FileIo;

namespace shared.valderen.map.overlay.importexport
{
	public class OeamtcLoader : AOverlayReader, IOverlayReader
	{
		/// <summary>
		/// One parsed record; records sharing an ID are joined in the order they were read into one
		/// line.
		/// </summary>
		public class UserObject : java.lang.ObjectJava
		{
			public long mId;
			public string mName;
			public string mType;
			public Coordinate mPoint;
	
			public override string ToString()
			{
				return mId + " " + mPoint + " " + mType;
			}
		}

		public IDrawingStyleDefinitions mStyles;

		public ICoordinateConverter mCoordinateConverter;

		/// <summary>
		/// Holds the text collected since the last start tag. Every start tag resets it, so at a
		/// Name or Type end tag it holds just that element's text.
		/// </summary>
		public StringBuffer curChars;

		public UserObject curUserObject;

		/// <summary>
		/// These are the values for the record being parsed. They are zeroed when a UserObject
		/// starts and copied into its Coordinate at its end tag, so a record with no Elevation gets
		/// altitude 0.
		/// </summary>
		public double mLat;
		public double mLon;
		public double mAlt;
	
		public java.util.Vector<AOverlay> mOverlays = new java.util.Vector<AOverlay>();
	
		public java.util.Enumeration<AOverlay> mCurrentEnumeration;
		
		/// <summary>
		/// Maps each record ID to its records in the order they were read.
		/// </summary>
		public java.util.Hashtable<java.lang.Long, java.util.Vector<UserObject>> mObjectsHash = new java.util.Hashtable<java.lang.Long, java.util.Vector<UserObject>>();
	
		/// <summary>
		/// Counts how many records carry each type name.
		/// </summary>
		public java.util.Hashtable<string, java.lang.Integer> mObjectTypes = new java.util.Hashtable<string, java.lang.Integer>();

		private void initMembers()
		{
			curChars = null;
		}

		public OeamtcLoader(IDrawingStyleDefinitions styles, string fileName, ICoordinateConverter coordinateConverter) : base()
		{ 
			initMembers();
			mStyles = styles;
			mCoordinateConverter = coordinateConverter;
			new LoadFileIo(fileName, this).process();
		}

		public override AOverlay readNext()
		{
			if (mCurrentEnumeration == null)
			{
				mCurrentEnumeration = mOverlays.elements();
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

		public virtual void onUserObjectFound(UserObject userObject)
		{
			// Example: records with IDs 7, 7 and 9 produce two vectors, and the one for 7 holds
			// both records. A type seen for the first time goes from no entry to a count of 1.
			java.util.Vector<UserObject> v = mObjectsHash.get((java.lang.Long)userObject.mId);
			if (v == null)
			{
				v = new java.util.Vector<UserObject>();
				mObjectsHash.put((java.lang.Long)userObject.mId, v);
			}
		
			string type = userObject.mType;
			java.lang.Integer i = mObjectTypes.get(type);
			int intValue = (i!=null)?i.intValue():0;
			intValue++;
			mObjectTypes.put(type, (java.lang.Integer)intValue);
		
			v.addElement(userObject);
		}

		public virtual AOverlay toOverlay(java.util.Vector<UserObject> items)
		{
			int l = items.size();
		
			// An empty group gives null; a single record still becomes a one-point line after the
			// printed warning.
			if (l > 0)
			{
				if (l == 1)
				{
					System.SystemJava.out2.println("Single Point????");
				}
		
				// The first record's type and name set the line style and info for the whole line.
				string type = items.elementAt(0).mType;
		
				OverlayCoordinate[] points = new OverlayCoordinate[l];
				for (int i = 0; i < l; i++)
				{
					points[i] = new OverlayCoordinate(items.elementAt(i).mPoint);
				}

				LineOverlay lineOverlay = new LineOverlay();
				lineOverlay.mInfo = items.elementAt(0).mName;
				lineOverlay.mPoints = points;

				lineOverlay.mLineStyle = DrawingStyleDefinitions.getLineStyleThrow(mStyles,type);

				return lineOverlay;
			}
			return null;
		}

		public virtual void onParseFinished()
		{
			// Overlays are built only here, after the whole document is read, because records of
			// one ID may be spread across it. Their order follows Hashtable key enumeration rather
			// than the file.
			java.util.Enumeration<java.lang.Long> keys = mObjectsHash.keys();
			while (keys.hasMoreElements())
			{
				java.lang.Long key = keys.nextElement();
				java.util.Vector<UserObject> vec = mObjectsHash.get(key);
				AOverlay ovl = toOverlay(vec);
				if (ovl != null)
				{
					mOverlays.addElement(ovl);
				}
			}
		}

		/// <summary>
		/// Joins the distinct type names with commas, for example "road, path", in the Hashtable's
		/// key order.
		/// </summary>
		public virtual string getAllUsedTypes()
		{
			StringBuffer typesBuffer = new StringBuffer();
			java.util.Enumeration<string> enumeration = mObjectTypes.keys();
			while (enumeration.hasMoreElements())
			{
				string type = enumeration.nextElement();
				if (typesBuffer.Length() > 0)
				{
					typesBuffer.append(", ");
				}
				typesBuffer.append(type);
			}
			return typesBuffer.ToString();
		}

		public virtual void fill(InputStream istr)
		{
			SAXParserFactory spf = SAXParserFactory.newInstance();
			// External general and parameter entities are switched off, so the parser does not
			// pull in entity content from outside the input.
			spf.setFeature("http://xml.org/sax/features/external-general-entities", false);
			spf.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
			SAXParser sp = spf.newSAXParser();
		
			DefaultHandler handler = new XmlHandler(this);
		
			sp.parse(istr, handler);
		
			onParseFinished();
		}

		public class LoadFileIo : FileIo
		{
			private OeamtcLoader This_xx_OeamtcLoader_0;

			public LoadFileIo(string p0, OeamtcLoader This_xx_OeamtcLoader_0) : base(p0)
			{
				this.This_xx_OeamtcLoader_0 = This_xx_OeamtcLoader_0;
			}

			public LoadFileIo(string p0, int p1, OeamtcLoader This_xx_OeamtcLoader_0) : base(p0, p1)
			{
				this.This_xx_OeamtcLoader_0 = This_xx_OeamtcLoader_0;
			}

			public LoadFileIo(string p0, int p1, int p2, OeamtcLoader This_xx_OeamtcLoader_0) : base(p0, p1, p2)
			{
				this.This_xx_OeamtcLoader_0 = This_xx_OeamtcLoader_0;
			}

			public LoadFileIo(string p0, int p1, object p2, OeamtcLoader This_xx_OeamtcLoader_0) : base(p0, p1, p2)
			{
				this.This_xx_OeamtcLoader_0 = This_xx_OeamtcLoader_0;
			}

			public override void process(InputStream istream, OutputStream os, object context)
			{
				This_xx_OeamtcLoader_0.fill(istream);
			}
		}

		public class LoadFileIo2 : FileIo
		{
			private OeamtcLoader This_xx_OeamtcLoader_0;

			public LoadFileIo2(string p0, OeamtcLoader This_xx_OeamtcLoader_0) : base(p0)
			{
				this.This_xx_OeamtcLoader_0 = This_xx_OeamtcLoader_0;
			}

			public LoadFileIo2(string p0, int p1, OeamtcLoader This_xx_OeamtcLoader_0) : base(p0, p1)
			{
				this.This_xx_OeamtcLoader_0 = This_xx_OeamtcLoader_0;
			}

			public LoadFileIo2(string p0, int p1, int p2, OeamtcLoader This_xx_OeamtcLoader_0) : base(p0, p1, p2)
			{
				this.This_xx_OeamtcLoader_0 = This_xx_OeamtcLoader_0;
			}

			public LoadFileIo2(string p0, int p1, object p2, OeamtcLoader This_xx_OeamtcLoader_0) : base(p0, p1, p2)
			{
				this.This_xx_OeamtcLoader_0 = This_xx_OeamtcLoader_0;
			}

			public override void process(InputStream istream, OutputStream os, object context)
			{
				This_xx_OeamtcLoader_0.fill(istream);
			}
		}

		public class XmlHandler : DefaultHandler
		{
			private OeamtcLoader This_xx_OeamtcLoader_0;

			public XmlHandler(OeamtcLoader This_xx_OeamtcLoader_0)
			{
				this.This_xx_OeamtcLoader_0 = This_xx_OeamtcLoader_0;
			}

			public override void startElement(string uri, string localName, string qName, Attributes attributes)
			{
				// A UserObject start tag begins a new record and clears the shared coordinate
				// values; its ID attribute must be numeric text for Long.valueOf.
				if (qName.Equals("UserObject"))
				{
					This_xx_OeamtcLoader_0.mLat = 0;
					This_xx_OeamtcLoader_0.mLon = 0;
					This_xx_OeamtcLoader_0.mAlt = 0;
					This_xx_OeamtcLoader_0.curUserObject = new UserObject();
					This_xx_OeamtcLoader_0.curUserObject.mId = java.lang.Long.valueOf(attributes.getValue("ID"));
				}
	
				// Point and Elevation only count inside a UserObject.
				if (This_xx_OeamtcLoader_0.curUserObject != null)
				{
					if (qName.Equals("Point"))
					{
						This_xx_OeamtcLoader_0.mLat = java.lang.DoubleJava.valueOf(attributes.getValue("lat"));
						This_xx_OeamtcLoader_0.mLon = java.lang.DoubleJava.valueOf(attributes.getValue("lon"));
						// The converter is given longitude then latitude and returns them in that
						// same order.
						if (This_xx_OeamtcLoader_0.mCoordinateConverter != null)
						{
							double[] conv = This_xx_OeamtcLoader_0.mCoordinateConverter.convertCoordinate(This_xx_OeamtcLoader_0.mLon, This_xx_OeamtcLoader_0.mLat);
							This_xx_OeamtcLoader_0.mLon = conv[0];
							This_xx_OeamtcLoader_0.mLat = conv[1];
						}
					}
					else if (qName.Equals("Elevation"))
					{
						This_xx_OeamtcLoader_0.mAlt = java.lang.DoubleJava.valueOf(attributes.getValue("MSL"));
					}
				}
	
				This_xx_OeamtcLoader_0.curChars = null;
			}

			public override void endElement(string uri, string localName, string qName)
			{
				try
				{
					// At the end tag the record takes the last Point and Elevation seen inside it
					// and is handed to onUserObjectFound. It is then dropped so that later
					// elements are not attached to it.
					if (qName.Equals("UserObject"))
					{
						if (This_xx_OeamtcLoader_0.curUserObject != null)
						{
							This_xx_OeamtcLoader_0.curUserObject.mPoint = new Coordinate(This_xx_OeamtcLoader_0.mLat, This_xx_OeamtcLoader_0.mLon, (float)This_xx_OeamtcLoader_0.mAlt);
							This_xx_OeamtcLoader_0.onUserObjectFound(This_xx_OeamtcLoader_0.curUserObject);
						}
						This_xx_OeamtcLoader_0.curUserObject = null;
					}
					else if (qName.Equals("Name"))
					{
						/* We can reuse the UserObject class to store some additional information. */
						This_xx_OeamtcLoader_0.curUserObject.mName = This_xx_OeamtcLoader_0.curChars.ToString();
					}
					else if (qName.Equals("Type"))
					{
						// Name and Type take the text collected since their start tag. An empty
						// element, or one outside a UserObject, leaves curChars or curUserObject
						// null; the exception is then caught and printed below, and parsing goes
						// on.
						This_xx_OeamtcLoader_0.curUserObject.mType = This_xx_OeamtcLoader_0.curChars.ToString();
					}
				}
				catch (System.Exception e)
				{
					System.SystemJava.out2.println("ERROR: " + e);
					System.ExceptionEx.printStackTrace(e);
					System.SystemJava.out2.println("curUserObject: " + This_xx_OeamtcLoader_0.curUserObject);
				}
			}

			public override void characters(char[] ch, int start, int Length)
			{
				if (This_xx_OeamtcLoader_0.curChars == null)
				{
					// SAX may deliver one element's text in several calls, so each piece is
					// appended.
					This_xx_OeamtcLoader_0.curChars = new StringBuffer();
				}
				This_xx_OeamtcLoader_0.curChars.append(new string(ch, start, Length));
			}
		}
	}
}
