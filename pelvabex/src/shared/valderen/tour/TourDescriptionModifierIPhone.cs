/*
 * Rewrites a tour description line by line into a mobile HTML layout, acting as the filter hooks
 * that TourUnpacker calls while it parses. filterLine watches keywords in each raw line to build a
 * top table. The tour image goes on one side, and lines with height, length and walking time
 * become rows. Difficulty and experience lines are held back, and the block closes when the route
 * description starts. After the images heading, filterStartTagAfter collects link and image pairs,
 * which endDocument writes out as a two-column grid. The tag hooks also limit runs of br tags and
 * set image widths.
 */
using System;
using java.lang;
using shared.valderen.tour;
using java.util;

namespace shared.valderen.tour
{
	public partial class TourDescriptionModifierIPhone : ObjectJava, ITourUnpackerFilter
	{
		/// <summary>
		/// Raw line containing tour.jpg; it is kept until the top section closes and then loaded
		/// with ImgWidth set.
		/// </summary>
		public String tourImageTag;
		/// <summary>
		/// Lines with Schwierigkeit or Erlebnis, replayed below the top table.
		/// </summary>
		public Vector<object> storedLines;
		public bool InTopSectionItem;
		public bool InTopSection;
		public bool InImageSection;
		public String LastImgSrc;
		/// <summary>
		/// Ready-made anchor tags, each wrapping the last seen image; endDocument writes them out.
		/// </summary>
		public Vector<object> ImageWithLinks;
		/// <summary>
		/// Width forced onto every img tag while set; it is non-null only during the load of
		/// tourImageTag.
		/// </summary>
		public String ImgWidth;
		/// <summary>
		/// Number of consecutive br start tags; any other start tag, or any text, resets it.
		/// </summary>
		public int brCount;
		public bool IsTourenInfo;
		public String HtmlHeader;
		public String TopSectionHeader;
		public String TopSectionSubHeader;
		public String TopSectionSubFooter;
		public String TopSectionMiddle;
		public String TopSectionEnd1;
		public String TopSectionEnd2;
		public String HtmlFooter;

		private void initMembers()
		{
			tourImageTag = null;
			storedLines = new Vector<object>();
			InTopSectionItem = false;
			InTopSection = false;
			InImageSection = false;
			LastImgSrc = null;
			ImageWithLinks = new Vector<object>();
			ImgWidth = null;
			brCount = 0;
			IsTourenInfo = false;
			HtmlHeader = "<html>                                                        \n"
			+
			"<head>                                                        \n"
			+
			"<meta name=\"viewport\" content=\"width=device-width; initial-scale=1.0; user-scalable=1\"/>\n"
			+
			" <style type=\"text/css\">                                    \n"
			+
			"    body{                                                     \n"
			+
			"        font: 100% verdana, arial, hevetica, sans-serif;      \n"
			+
			"        margin: 0px 0px 0px 0px;                              \n"
			+
			"        margin-left: 0px;                                     \n"
			+
			"    }                                                         \n"
			+
			"    .maintable{                                               \n"
			+
			"        font: 80% verdana, arial, hevetica, sans-serif;       \n"
			+
			"        background-color: #FFFFFF;                            \n"
			+
			"        color: #505050;                                       \n"
			+
			"        margin-top: 5px;                                      \n"
			+
			"    }                                                         \n"
			+
			"                                                              \n"
			+
			"    .tableitem1{                                              \n"
			+
			"        border-color: #CCCCCC;                                \n"
			+
			"        border-width: 0px;                                    \n"
			+
			"        border-bottom-width: 1px;                             \n"
			+
			"        border-style: solid;                                  \n"
			+
			"        color: #808080;                                       \n"
			+
			"        padding-top:2px;                                      \n"
			+
			"        padding-bottom:2px;                                   \n"
			+
			"    }                                                         \n"
			+
			"    .tableitemDescription{                                    \n"
			+
			"        border-color: #CCCCCC;                                \n"
			+
			"        border-width: 0px;                                    \n"
			+
			"        border-top-width: 1px;                                \n"
			+
			"        border-style: solid;                                  \n"
			+
			"        padding-top:10px;                                     \n"
			+
			"        padding-bottom:5px;                                   \n"
			+
			"    }                                                         \n"
			+
			"                                                              \n"
			+
			"    .tableitemBild{                                           \n"
			+
			"        border-color: #CCCCCC;                                \n"
			+
			"        border-width: 0px;                                    \n"
			+
			"        background-color: #DDDDDF;                            \n"
			+
			"        border-style: solid;                                  \n"
			+
			"    }                                                         \n"
			+
			"  </style>                                                    \n"
			+
			"</head>                                                       \n"
			+
			"<body>                                                        \n"
			+
			"";
			TopSectionHeader = "<table class=\"maintable\" width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n"
			+
			"    <tr>                                                                                    \n"
			+
			"        <td valign=\"top\">                                                                 \n"
			+
			"            <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\">        \n"
			+
			"";
			TopSectionSubHeader = "<tr><td class=\"tableitem1\">";
			TopSectionSubFooter = "</td></tr>";
			TopSectionMiddle = "</table></td><td valign=\"top\" width=\"70%\">";
			TopSectionEnd1 = "</td></tr><tr><td colspan=\"2\">";
			TopSectionEnd2 = "</td></tr><tr><td colspan=\"2\" class=\"tableitemDescription\">";
			HtmlFooter = "</td></tr></table></body></html>";
		}
		/// <summary>
		/// Returning false lets TourUnpacker append its own default header after this one.
		/// </summary>
		public virtual bool beginDocument(valderen.tour.XmlLineParser saxParser, valderen.tour.StringRenderTarget resultHtml)
		{
			resultHtml.append(HtmlHeader);
			return false;
		}

		/// <summary>
		/// Output is switched back on here after being turned off at the images heading. Images go
		/// two per row: with five images, i=2 and i=4 start new rows, giving rows of 2, 2 and 1.
		/// </summary>
		public virtual bool endDocument(valderen.tour.XmlLineParser saxParser, valderen.tour.StringRenderTarget resultHtml)
		{
			resultHtml.mEnabled = true;
			resultHtml.append("<table><tr>\n");
			int noOfImages = ImageWithLinks.size();
			for (int i = 0; i < noOfImages; i++)
			{
				if (i > 0 && i % 2 == 0)
				{
					resultHtml.append("</tr><tr>");
				}
				String imgTag = (String)ImageWithLinks.elementAt(i);
				resultHtml.append("<td>");
				resultHtml.append(imgTag);
				resultHtml.append("</td>\n");
			}
			resultHtml.append("</tr></table>\n");
			resultHtml.append(HtmlFooter);
			return false;
		}

		/// <summary>
		/// Returning false drops the line, and returning true lets TourUnpacker load it normally.
		/// The tests run in order, and the early ones return at once.
		/// </summary>
		public virtual bool filterLine(String line, valderen.tour.XmlLineParser saxParser, valderen.tour.StringRenderTarget resultHtml)
		{
			if (StringEx.startsWith(line, "<head"))
			{
				return false;
			}

			if (InTopSection)
			{
				if (StringEx.trim(line).Equals("<br>") || StringEx.trim(line).Equals("<cr>") || StringEx.startsWith(line, "<sep"))
				{
					return false;
				}
			}

			if (StringEx.indexOf(line, "overview.png") >= 0)
			{
				IsTourenInfo = true;
				return false;
			}

			// A tour.jpg line seen outside the top section opens that section; the line is stored
			// and rendered later, not now.
			if (InTopSection == false && StringEx.indexOf(line, "tour.jpg") >= 0)
			{
				InTopSection = true;
				tourImageTag = line;
				resultHtml.append(TopSectionHeader);
				return false;
			}

			// The raw line still holds the '|' that onTextFound later strips from text. Each such
			// line closes the previous row if one is open and starts a new one, then falls through
			// so it is rendered inside that row.
			if (StringEx.indexOf(line, "Höhen|meter") >= 0 || StringEx.indexOf(line, "Länge:") >= 0 || StringEx.indexOf(line, "Gehzeit:") >= 0)
			{
				if (InTopSectionItem)
				{
					resultHtml.append(TopSectionSubFooter);
				}
				resultHtml.append(TopSectionSubHeader);
				InTopSectionItem = true;
			}
			else
			{
				// These lines close any open row and are stored rather than rendered, so they
				// appear under the image once the section closes.
				if (StringEx.indexOf(line, "Schwierigkeit") >= 0 || StringEx.indexOf(line, "Erlebnis") >= 0)
				{
					if (InTopSectionItem)
					{
						resultHtml.append(TopSectionSubFooter);
					}
					InTopSectionItem = false;
					storedLines.addElement(line);
					return false;
				}
				else
				{
					if (StringEx.indexOf(line, "Wegbeschreibung") >= 0)
					{
						// The closing order is: middle cell, tour image at full width, stored
						// lines each followed by a br, then the description cell. The
						// Wegbeschreibung line itself is then rendered there by the normal path.
						if (InTopSection)
						{
							InTopSection = false;
							resultHtml.append(TopSectionMiddle);

							ImgWidth = "100%";
							saxParser.load(tourImageTag);
							ImgWidth = null;

							resultHtml.append(TopSectionEnd1);
							int noOfStoredLines = storedLines.size();
							for (int i = 0; i < noOfStoredLines; i++)
							{
								String storedLine = (String)storedLines.elementAt(i);
								saxParser.load(storedLine + " <br>");
							}
							resultHtml.append(TopSectionEnd2);
						}
					}
					else
					{
						// The heading is loaded here, and then output is disabled. The true result
						// still makes TourUnpacker load the line again, and mEnabled stays false
						// until endDocument sets it back.
						if (StringEx.indexOf(line, "Bilder:") >= 0)
						{
							resultHtml.append("</tr><tr><td colspan=\"2\" class=\"tableitemDescription\">\n");
							InImageSection = true;
							saxParser.load(line);
							resultHtml.mEnabled = false;
						}
					}
				}
			}
			return true; //need to call default method. "saxParser.load(line);"
		}
		/// <summary>
		/// Compares the original tag name, before cr or sep become br, so those tags reset the
		/// count. Example: three br tags in a row raise brCount to 3, so the third and later ones
		/// are dropped, as are end tags while the count stays above 2.
		/// </summary>
		public virtual bool filterStartTagBefore(String tagname, Hashtable tag, valderen.tour.StringRenderTarget resultHtml)
		{
			if (tagname.Equals("br"))
			{
				brCount++;
			}
			else
			{
				brCount = 0;
			}

			if (brCount > 2)
			{
				return false;
			}

			if (tagname.Equals("img"))
			{
				String src = (String)tag.get("src");
				if (this.ImgWidth != null)
				{
					tag.put("width", this.ImgWidth);
				}
				else
				{
					// Without a forced width, only the #profil image is stretched to 100%.
					if ("#profil".Equals(src))
					{
						tag.put("width", "100%");
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Runs after the tag was written, so src here is the rewritten value, which is a data URI
		/// when embedding. Each anchor is paired with the most recent img, so the image must come
		/// before its link.
		/// </summary>
		public virtual void filterStartTagAfter(String tagname, Hashtable tag, valderen.tour.StringRenderTarget resultHtml)
		{
			if (InImageSection && tagname.Equals("img"))
			{
				LastImgSrc = (String)tag.get("src");
			}

			if (InImageSection && tagname.Equals("a"))
			{
				String href = (String)tag.get("href");
				ImageWithLinks.addElement("<a href=\"" + href + "\"><img src=\"" + LastImgSrc + "\"/></a>");
			}
		}
		public virtual bool filterEndTag(String tagname, valderen.tour.StringRenderTarget resultHtml)
		{
			if (brCount > 2)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Any text ends a run of br tags.
		/// </summary>
		public virtual bool filterTextFound(String txt, valderen.tour.StringRenderTarget resultHtml)
		{
			brCount = 0;
			return true;
		}

		public TourDescriptionModifierIPhone()
		{
			initMembers();
		}
	}
}
