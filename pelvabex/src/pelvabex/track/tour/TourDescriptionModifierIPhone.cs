/*
 * Rewrites a tour description page into a phone HTML layout, acting as a filter that XmlLineParser
 * consults for each line, tag and text run. beginDocument writes the head. filterLine puts the
 * facts in a left column beside the tour image, holding some lines back until the route heading,
 * and turns output off at the pictures heading. The tag callbacks cap runs of line breaks, size
 * images and collect picture links, which endDocument writes as a grid before the closing markup.
 * initMembers runs only from the constructor, so state carries over if an instance is reused.
 */
using System;
using System.Collections;
using pelvabex.lang;

namespace pelvabex.track.tour
{
public class TourDescriptionModifierIPhone:java.lang.ObjectJava, ITourUnpackerFilter
{
	
	/// <summary>
	/// The tour.jpg line, kept so it can be parsed again into the right-hand column.
	/// </summary>
	public string tourImageTag;
	
	/// <summary>
	/// Difficulty and experience lines held back from the top section and replayed under the image.
	/// </summary>
	public java.util.Vector<Object> storedLines;
	/// <summary>
	/// True while a fact cell is open, so the next label or held-back line closes it with
	/// TopSectionSubFooter first.
	/// </summary>
	public bool InTopSectionItem;
	public bool InTopSection;
	
	/// <summary>
	/// Set at the pictures heading; only then do img and a tags feed ImageWithLinks.
	/// </summary>
	public bool InImageSection;
	public string LastImgSrc;
	
	public java.util.Vector<Object> ImageWithLinks;
	
	/// <summary>
	/// Width forced onto img tags while non-null; it is set only while the tour image line is
	/// replayed.
	/// </summary>
	public string ImgWidth;
	
	/// <summary>
	/// Count of consecutive br tags; any other tag or any text resets it.
	/// </summary>
	public int brCount;
	
	public bool IsTourenInfo;
	
	public string HtmlHeader;
	public string TopSectionHeader;
	public string TopSectionSubHeader;
	public string TopSectionSubFooter;
	public string TopSectionMiddle;
	public string TopSectionEnd1;
	public string TopSectionEnd2;
	public string HtmlFooter;
	
	private void  initMembers()
	{
		{
			tourImageTag = null;
			
			storedLines = new java.util.Vector<Object>();
			InTopSectionItem = false;
			InTopSection = false;
			
			InImageSection = false;
			LastImgSrc = null;
			
			ImageWithLinks = new java.util.Vector<Object>();
			
			ImgWidth = null;
			
			brCount = 0;
			
			IsTourenInfo = false;
			
			HtmlHeader = ("<html>                                                        " + "\n" + "<head>                                                        " + "\n" + "<meta name=\"viewport\" content=\"width=device-width; initial-scale=1.0; user-scalable=1\"/>" + "\n" + " <style type=\"text/css\">                                    " + "\n" + "    body{                                                     " + "\n" + "        font: 100% verdana, arial, hevetica, sans-serif;      " + "\n" + "        margin: 0px 0px 0px 0px;                              " + "\n" + "        margin-left: 0px;                                     " + "\n" + "    }                                                         " + "\n" + "    .maintable{                                               " + "\n" + "        font: 80% verdana, arial, hevetica, sans-serif;       " + "\n" + "        background-color: #FFFFFF;                            " + "\n" + "        color: #505050;                                       " + "\n" + "        margin-top: 5px;                                      " + "\n" + "    }                                                         " + "\n" + "                                                              " + "\n" + "    .tableitem1{                                              " + "\n" + "        border-color: #CCCCCC;                                " + "\n" + "        border-width: 0px;                                    " + "\n" + "        border-bottom-width: 1px;                             " + "\n" + "        border-style: solid;                                  " + "\n" + "        color: #808080;                                       " + "\n" + "        padding-top:2px;                                      " + "\n" + "        padding-bottom:2px;                                   " + "\n" + "    }                                                         " + "\n" + "    .tableitemDescription{                                    " + "\n" + "        border-color: #CCCCCC;                                " + "\n" + "        border-width: 0px;                                    " + "\n" + "        border-top-width: 1px;                                " + "\n" + "        border-style: solid;                                  " + "\n" + "        padding-top:10px;                                     " + "\n" + "        padding-bottom:5px;                                   " + "\n" + "    }                                                         " + "\n" + "                                                              " + "\n" + "    .tableitemBild{                                           " + "\n" + "        border-color: #CCCCCC;                                " + "\n" + "        border-width: 0px;                                    " + "\n" + "        background-color: #DDDDDF;                            " + "\n" + "        border-style: solid;                                  " + "\n" + "    }                                                         " + "\n" + "  </style>                                                    " + "\n" + "</head>                                                       " + "\n" + "<body>                                                        " + "\n");
			
			// Outer table whose first cell holds a nested table of fact cells. TopSectionMiddle
			// closes it and opens the 70% image cell, TopSectionEnd1 opens a full-width row for
			// held-back lines, and TopSectionEnd2 opens the description row.
			TopSectionHeader = ("<table class=\"maintable\" width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">" + "\n" + "    <tr>                                                                                    " + "\n" + "        <td valign=\"top\">                                                                 " + "\n" + "            <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\">        " + "\n");
			TopSectionSubHeader = ("<tr><td class=\"tableitem1\">");
			TopSectionSubFooter = ("</td></tr>");
			TopSectionMiddle = ("</table></td><td valign=\"top\" width=\"70%\">");
			TopSectionEnd1 = ("</td></tr><tr><td colspan=\"2\">");
			TopSectionEnd2 = ("</td></tr><tr><td colspan=\"2\" class=\"tableitemDescription\">");
			
			HtmlFooter = ("</td></tr></table></body></html>");
		}
	}
	
	virtual public bool beginDocument(XmlLineParser saxParser, StringRenderTarget resultHtml)
	{
		resultHtml.append(HtmlHeader);
		return false;
	}

	virtual public bool endDocument(XmlLineParser saxParser, StringRenderTarget resultHtml)
	{
		// Output was turned off at the pictures heading and must be on again before the grid and
		// footer are written.
		resultHtml.mEnabled = true;
		
		resultHtml.append("<table><tr>\n");
		// A row break comes before every even index after zero, giving two pictures per row: five
		// links give rows of 2, 2 and 1. With no links, an empty row is written.
		for (int i = ImageWithLinks.size(), x = 0; x < i; x++)
		{
			if (x > 0 && x % 2 == 0)
			{
				resultHtml.append("</tr><tr>");
			}
			string ImageWithLink = (string) ImageWithLinks.elementAt(x);
			resultHtml.append("<td>");
			resultHtml.append(ImageWithLink);
			resultHtml.append("</td>\n");
		}
		resultHtml.append("</tr></table>\n");
		
		resultHtml.append(HtmlFooter);
		return false;
	}

	virtual public bool filterLine(string line, XmlLineParser saxParser, StringRenderTarget resultHtml)
	{
		// The header written by beginDocument already has a head element, so the input's own head
		// line is dropped.
		if (StringEx.startsWith(line, "<head"))
		{
			return false;
		}
		
		if (InTopSection)
		{
			// Inside the top section, br, cr and sep lines are dropped so the fact cells stay
			// compact.
			if (StringEx.trim(line).Equals("<br>") || StringEx.trim(line).Equals("<cr>") || StringEx.startsWith(line, "<sep"))
			{
				return false;
			}
		}

		if (StringEx.indexOf(line, "overview.png") >= 0)
		{
			// Search for the first line which contains the overview picture.
			// Otherwise, it's not a tourendetails page.
			IsTourenInfo = true;
			
			return false;
		}
		
		// The first tour.jpg line opens the top section; the line is held back, not rendered here.
		if (!InTopSection && (StringEx.indexOf(line, "tour.jpg") >= 0))
		{
			InTopSection = true;
			tourImageTag = line;
			
			resultHtml.append(TopSectionHeader);
			
			return false;
		}
		// Each altitude, length or walking-time label starts a new cell. This branch falls through
		// to return true, so the label renders inside that cell.
		if ((StringEx.indexOf(line, "Höhen|meter") >= 0) || (StringEx.indexOf(line, "Länge:") >= 0) || (StringEx.indexOf(line, "Gehzeit:") >= 0))
		{
			if (InTopSectionItem)
			{
				resultHtml.append(TopSectionSubFooter);
			}
			resultHtml.append(TopSectionSubHeader);
			InTopSectionItem = true;
		}
		else if ((StringEx.indexOf(line, "Schwierigkeit") >= 0) || (StringEx.indexOf(line, "Erlebnis") >= 0))
		{
			if (InTopSectionItem)
			{
				resultHtml.append(TopSectionSubFooter);
			}
			InTopSectionItem = false;
			
			// The line is held back and closes any open cell; it is written later under the image.
			storedLines.addElement(line);
			
			return false;
		}
		else if (StringEx.indexOf(line, "Wegbeschreibung") >= 0)
		{
			// Outside the top section, the route heading passes through unchanged.
			if (InTopSection)
			{
				InTopSection = false;
				
				resultHtml.append(TopSectionMiddle);
				ImgWidth = "100%";
				// Replaying the image line makes filterStartTagBefore give its img a width of
				// 100%. Clearing ImgWidth afterwards leaves later images untouched.
				saxParser.load(tourImageTag);
				ImgWidth = null;
				resultHtml.append(TopSectionEnd1);
				
				for (int i = storedLines.size(), x = 0; x < i; x++)
				{
					string storedLine = (string) storedLines.elementAt(x);
					// Each held-back line gets a trailing br so replayed lines stay on separate
					// rows.
					saxParser.load(storedLine + " <br>");
				}
				
				resultHtml.append(TopSectionEnd2);
			}
		}
		else if (StringEx.indexOf(line, "Bilder:") >= 0)
		{
			resultHtml.append("</tr><tr><td colspan=\"2\" class=\"tableitemDescription\">\n");
			
			InImageSection = true;
			// The heading is rendered here while output is on. Output is then turned off, so later
			// content only feeds the picture collection through the tag callbacks.
			saxParser.load(line);
			
				resultHtml.mEnabled = false;
		}
		
		return true;
	}

	virtual public bool filterStartTagBefore(string tagname, java.util.Hashtable tag, StringRenderTarget resultHtml)
	{
		if (tagname.Equals("br"))
		{
			brCount++;
		}
		else
		{
			brCount = 0;
		}

		// From the third consecutive br onward, start tags return false: br br br br keeps two.
		if (brCount > 2)
		{
			return false;
		}
		
		if (tagname.Equals("img"))
		{
			// An img tag may have no src.
			string imgSrc = (string) tag.get("src");
			// ImgWidth takes precedence. Otherwise only an img whose src is #profil gets full
			// width.
			if (ImgWidth != null)
			{
				tag.put("width", ImgWidth);
			}
			else if ("#profil".Equals(imgSrc))
			{
				tag.put("width", "100%");
			}
		}
		
		return true;
	}

	virtual public void filterStartTagAfter(string tagname, java.util.Hashtable tag, StringRenderTarget resultHtml)
	{
		if (InImageSection && tagname.Equals("img"))
		{
			LastImgSrc = (string) tag.get("src");
		}
		if (InImageSection && tagname.Equals("a"))
		{
			string hrefSrc = (string) tag.get("href");
			// Each link is paired with the last img src seen in the pictures section.
			ImageWithLinks.addElement("<a href=\"" + hrefSrc + "\"><img src=\"" + LastImgSrc + "\"/></a>");
		}
	}

	virtual public bool filterEndTag(string tagname, StringRenderTarget resultHtml)
	{
		// End tags follow the same br-run rule as start tags.
		if (brCount > 2)
		{
			return false;
		}
		return true;
	}

	virtual public bool filterTextFound(string txt, StringRenderTarget resultHtml)
	{
		// Text between tags ends a run of br tags.
		brCount = 0;
		return true;
	}
	
	
	public TourDescriptionModifierIPhone()
	{
		initMembers();
	}
}
}
