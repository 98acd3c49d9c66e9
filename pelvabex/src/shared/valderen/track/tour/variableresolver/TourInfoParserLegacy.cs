using FileIo = pelvabex.io.FileIo;
using TrackItem = pelvabex.track.tour.TrackItem;
namespace shared.valderen.track.tour.variableresolver
{
using java.io;
using java.lang;
using java.util;
using shared.valderen.io;
using shared.valderen.io.pk;
using shared.valderen.track.tour.searchtypes;
using shared.valderen.util;
using System;

    public class TourInfoParserLegacy : ATourInfoParser
    {
        /// <summary>
        /// Holds the parsed values, keyed both by German label text from the file (e.g. "Länge:")
        /// and by the inherited key constants.
        /// </summary>
        public HashMap<String, String> values;

        /// <summary>
        /// Count of consecutively numbered images found by parseImages; getVariable uses it to
        /// answer hasimage queries.
        /// </summary>
        public int imageCount;

        private void initMembers()
        {
            values = new HashMap<String, String>();
        }

        /// <param name="tourInfoUrl">
        /// the tour txt url
        /// </param>
        public TourInfoParserLegacy(String tourInfoUrl, bool pk)
        {
            initMembers();
            String fileName = "tour.txt";
            /* in any case the file id */
            TrackItem ti = new TrackItem(new PkFileUrl(tourInfoUrl).getPkfile());
            // The id and tour type come from the track item, not from the text file; parseDoc may
            // later replace this id.
            values.put(ID, ti.mId);
            TourType tourType = TourType.fromIndex(ti.mTypeIdx);
            // Falls back to the "wandern.svg" icon when the type index has no TourType.
            values.put(TOURTYPE, tourType != null ? tourType.getIcon() : "wandern.svg");
            // Accepts either the tour.txt url itself or its folder, which is then combined with
            // "tour.txt".
            String tourDotTxt = StringEx.endsWith(tourInfoUrl, fileName) ? tourInfoUrl : FileIo.combinePath(tourInfoUrl, fileName);
            int magicByte = pk ? 10 : 0;
            InputStream istr = FileDB.getFile(tourDotTxt, null, magicByte);
            StringBuffer sb = new StringBuffer();
            try
            {
                BufferedReader2 rd = new BufferedReader2(istr);
                String line;
                while ((line = rd.readLine()) != null)
                {
                    /* skip comment lines */
                    if (StringEx.startsWith(line, "/*"))
                        continue;
                    // Lines are joined with no separator, so every index search below works on one
                    // continuous string.
                    sb.append(line);
                }
            }
            finally
            {
                // Close errors are swallowed so they cannot replace an exception from the read
                // loop.
                try
                {
                    if (istr != null)
                        istr.close();
                }
                catch (Exception ignore)
                {
                }
            }

            String str = sb.ToString();
            // parseDoc must run after the id was stored above, since it overwrites ID when a
            // detail link is found.
            parseValues(str);
            parseDoc(str);
            /* after parseDoc */
            parseImages(str);
        }

        public virtual void parseDoc(String str)
        {
            /* description as viewable in legacy */
            String lead = "BESCHREIBUNG";
            String firstHtml = "</b>";
            int desIdx = StringEx.indexOf(str, lead);
            int firstHtmlIdx = StringEx.indexOf(str, firstHtml, desIdx);
            // The title runs from one character past "BESCHREIBUNG" up to the next "</b>", with
            // tags collapsed to spaces and trimmed.
            String title = StringEx.substring(str, desIdx + StringEx.Length(lead) + 1, firstHtmlIdx);
            title = cleanUpHtml(title);
            values.put(TITLE, StringEx.trim(title));
            lead = "verlauf:";
            firstHtml = "<a href=http://www.gps-tour.info";
            desIdx = StringEx.indexOf(str, lead);
            firstHtmlIdx = StringEx.indexOf(str, firstHtml, desIdx);
            // An index of 0 is treated the same as not found.
            if (firstHtmlIdx > 0)
            {
                // The url lies between "<a href=" and ">Mehr Info im WWW" and is stored only when
                // non-empty; the description then ends where the link starts.
                String url = StringHelper.between(StringEx.substring(str, firstHtmlIdx), "<a href=", ">Mehr Info im WWW");
                if (!StringHelper.isNullOrEmpty(url))
                    values.put(WWW_INFO_URL, url);
            }
            else
            {
                // no link: the description ends at the profile image
                firstHtml = "<img src=#profil align=center>";
                // Without the profile image either, the description runs to the end of the text.
                firstHtmlIdx = StringEx.indexOf(str, firstHtml, desIdx);
                if (firstHtmlIdx < 0)
                    firstHtmlIdx = StringEx.Length(str);
            }
            String beschreibung = "</font><br>";
            // The start skips the lead plus as many characters as "</font><br>" has, without
            // checking that text: a lead at index 100 gives a start of 100 + 8 + 11 = 119.
            String description = StringEx.substring(str, desIdx + StringEx.Length(lead) + StringEx.Length(beschreibung), firstHtmlIdx);
            values.put(DESCRIPTION, description);
            // tour id from the detail url
            String gt = "de/touren/detail.";
            // The search starts only after the description end; "...de/touren/detail.1234.html"
            // yields nr "1234" and an ID of "GT" followed by padTourId("1234").
            int nrPos = StringEx.indexOf(str, gt, firstHtmlIdx);
            int nrPosEnd = nrPos >= 0 ? StringEx.indexOf(str, ".html", nrPos) : -1;
            if (nrPos >= 0 && nrPosEnd > nrPos)
            {
                String nr = StringEx.substring(str, nrPos + StringEx.Length(gt), nrPosEnd);
                values.put(ID, "GT" + StringHelper.padTourId(nr));
            }
        }

        /// <summary>
        /// Clean html url and description string.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string cleanUpHtml(string str)
        {
            // Each run of tags, including whitespace between adjacent tags, becomes one space,
            // then runs of spaces shrink to one: "<b>Foo</b> <i>bar</i>" becomes " Foo bar " and,
            // trimmed, "Foo bar".
            return StringEx.trim(StringEx.replaceAll(StringEx.replaceAll(str, "(?s)<[^>]*>(\\s*<[^>]*>)*", " "), "  +", " "));
        }

        /// <summary>
        /// Slices height, length and duration from a German label to the unit after it, then
        /// derives hardness and rating by counting on.png icons; each value found is stored under
        /// both its label and its key constant.
        /// </summary>
        public virtual void parseValues(String str)
        {
            String beVal = null;
            /* height */
            String lead = "Höhen|meter:";
            String putAs = HEIGHTMETERS;
            int tmpIdx1 = StringEx.indexOf(str, lead);
            int tmpIdx2 = -1;
            if (tmpIdx1 != -1)
            {
                tmpIdx2 = StringEx.indexOf(str, "HM", tmpIdx1);
                // The height starts just past the label and ends after "HM"; tmpIdx2 + 2 keeps
                // both unit letters.
                beVal = cleanUpHtml(StringEx.substring(str, tmpIdx1 + StringEx.Length(lead), tmpIdx2 + 2));
                putKeys(lead, putAs, StringEx.replaceAll(beVal, lead, ""));
            }
            /* length */
            lead = "Länge:";
            putAs = LENGTH;
            tmpIdx1 = StringEx.indexOf(str, lead);
            if (tmpIdx1 != -1)
            {
                tmpIdx2 = StringEx.indexOf(str, "km", tmpIdx1);
                // Unlike height, length starts at the label itself, which is removed after
                // cleaning; the end keeps "km".
                beVal = cleanUpHtml(StringEx.substring(str, tmpIdx1, tmpIdx2 + 2));
                putKeys(lead, putAs, StringEx.trim(StringEx.replaceAll(beVal, lead, "")));
            }
            /* duration */
            lead = "Gehzeit:";
            putAs = DURATION;
            tmpIdx1 = StringEx.indexOf(str, "Gehzeit:");
            if (tmpIdx1 != -1)
            {
                tmpIdx2 = StringEx.indexOf(str, "Min", tmpIdx1);
                // The + 3 keeps the whole "Min" unit.
                beVal = cleanUpHtml(StringEx.substring(str, tmpIdx1, tmpIdx2 + 3));
                putKeys(lead, putAs, StringEx.trim(StringEx.replaceAll(beVal, lead, "")));
            }
            /* schwierigkeit */
            lead = "Schwierigkeit";
            putAs = HARDNESS;
            tmpIdx2 = StringEx.indexOf(str, lead);
            // Hardness counts every on.png before the first "Schwierigkeit"; without that label
            // the empty text yields -1, and both hardness and rating are skipped.
            beVal = tmpIdx2 < 0 ? "" : StringEx.substring(str, 0, tmpIdx2);
            int nr = decodeOnOff(beVal);
            if (nr != -1)
            {
                putKeys(lead, putAs, hardnessToString(nr));
                tmpIdx1 = tmpIdx2;
                lead = "Erlebnis";
                putAs = RATING;
                tmpIdx2 = StringEx.indexOf(str, lead);
                // Rating counts on.png between the "Schwierigkeit" and "Erlebnis" labels and is
                // stored as the raw count, not through hardnessToString.
                beVal = StringEx.substring(str, tmpIdx1, tmpIdx2);
                int nr2 = decodeOnOff(beVal);
                if (nr2 != -1)
                {
                    putKeys(lead, putAs, StringJava.valueOf(nr2));
                }
            }
        }

        public virtual void parseImages(String str)
        {
            Scanner scanner = new Scanner(str);
            // Tokens split at whitespace or at the literal 'img src='.
            scanner.useDelimiter("\\s+|'img src='");
            int i = 0;
            while (scanner.hasNext())
            {
                String token = scanner.next();
                // Counts only image0, image1, ... in order: a jpg or png token counts when the
                // text after its first '=' starts with "image" plus the current count. Tokens
                // src=image0.jpg and then src=image1.png give 2, but without image0 the count
                // stays 0.
                if (StringEx.endsWith(token, "jpg") || StringEx.endsWith(token, "png"))
                {
                    int dot = StringEx.indexOf(token, '=');
                    if (dot != -1 && StringEx.startsWith(StringEx.substring(token, dot + 1), "image" + i))
                        i++;
                }
            }
            values.put(IMAGECOUNT, StringJava.valueOf(i));
            imageCount = i;
        }

        /// <summary>
        /// Counts how many on.png are listed on one line.
        /// </summary>
        /// <param name="value">
        /// such as &gt;... 1a/onOff/on.png ... 1b/onOff/off.png ... </param>
        /// <returns>
        /// number of on.png
        /// </returns>
        public static int decodeOnOff(String value)
        {
            // The delimiter is a regular expression, so its '.' matches any character. The result
            // is the token count minus one: "a on.png b on.png c" gives three tokens and returns
            // 2, while input with no tokens, such as an empty string, returns -1.
            Scanner scanner = new Scanner(value);
            scanner.useDelimiter("on.png");
            int dot = -1;
            while (scanner.hasNext())
            {
                if (scanner.next() != null)
                    dot++;
            }
            return dot;
        }

        public override String getVariable(String variableName)
        {
            String hasimage = "hasimage";
            if (StringEx.startsWith(variableName, hasimage))
            {
                // With imageCount 3, "hasimage2" gives "true" and "hasimage3" gives null.
                if ((int)IntegerJava.valueOf(StringEx.substring(variableName, StringEx.Length(hasimage))) >= imageCount)
                    return null;
                return "true";
            }
            // Keys that were never stored give null.
            return values.get(variableName);
        }

        /// <param name="key">
        /// Readable key one can specify
        /// </param>
        /// <param name="putKey">
        /// An additionalkey if one has own pattern
        /// </param>
        /// <param name="value">
        /// The value to put.
        /// </param>
        public virtual void putKeys(String key, String putKey, String value)
        {
            // Lets a template use either the label from the file, e.g. "Länge:", or the key
            // constant, e.g. LENGTH.
            values.put(key, value);
            values.put(putKey, value);
        }
    }

    /// <summary>
	/// Variant parser with less memory consumption.
	/// </summary>
	public class TourInfoParserLegacy2 : ATourInfoParser {
		public String title;
		public String heightMeters;
		public String lengthKm;
		public String duration;
		public int hardNess;
		public int rating;
		public String description;
		public int imageCount;

		private void initMembers() {
			// -1 marks hardness and rating as not yet found; the constructor tests for values
			// below zero.
			hardNess = -1;
			rating = -1;
		}

		/// <param name="tourTxtUrl">
		/// the tour txt url
		/// </param>
		public TourInfoParserLegacy2(String tourTxtUrl, bool pk) {
			initMembers();
			int magicByte = pk ? 10 : 0;
			// Unlike TourInfoParserLegacy, the url is opened as given, without appending
			// "tour.txt".
			InputStream istr = FileDB.getFile(tourTxtUrl, null, magicByte);
			try {
				BufferedReader2 rd = new BufferedReader2(istr);
				String lastLine = null;
				String nextLine = null;
				StringBuilder strBuffer = new StringBuilder();
				while (true) {
					// The loop ends by returning at end of stream, and the finally block still
					// closes the stream; lastLine keeps the previous line for the "<font" checks.
					lastLine = nextLine; nextLine = rd.readLine(); if (nextLine == null) { return; }
					// Each line feeds at most one field, tried in a fixed order, so a field is
					// looked for only after every earlier one was found.
					if (title == null) {
						if (StringEx.startsWith(nextLine, "<b>")) {
							title = removeHtml(nextLine);
						} 
					} else if (heightMeters == null) {
						// Height, length and duration are each the line right after a line
						// starting with "<font".
						if (StringEx.startsWith(lastLine, "<font")) {
							heightMeters = nextLine;
						}
					} else if (lengthKm == null) {
						if (StringEx.startsWith(lastLine, "<font")) {
							lengthKm = nextLine;
						}
					} else if (duration == null) {
						if (StringEx.startsWith(lastLine, "<font")) {
							duration = nextLine;
						}
					} else if (hardNess < 0) {
						if (StringEx.contains(nextLine, "Schwierigkeit")) {
							// deodeOnOff never returns a negative, so even a count of 0 ends the
							// hardness search.
							hardNess = deodeOnOff(nextLine);
						}
					} else if (rating < 0) {
						if (StringEx.contains(nextLine, "Erlebnis")) {
							rating = deodeOnOff(nextLine);
						}
					} else if (description == null) {
						// Lines before the profile image are collected with newlines; the image
						// line itself is not kept.
						if (StringEx.contains(nextLine, "<img src=#profil align=center>")) {
							description = normalizeDescription(strBuffer.ToString());
						} else {
							strBuffer.append(nextLine).append("\n");
						}
					} else if (StringEx.startsWith(nextLine, "<a href=/image" + imageCount)) {
						imageCount++;
					}
				}
			}
			finally {
				istr.close();
			}
		}

		public override String getVariable(String variableName) {
			if (DURATION.Equals(variableName))
				return duration;
			if (LENGTH.Equals(variableName))
				return lengthKm;
			if (HEIGHTMETERS.Equals(variableName))
				return heightMeters;
			if (TITLE.Equals(variableName))
				return title;
			// Gives "-1" when no Erlebnis line was found.
			if (RATING.Equals(variableName))
				return StringJava.valueOf(rating);
			if (HARDNESS.Equals(variableName))
				return hardnessToString(hardNess);
			if (DESCRIPTION.Equals(variableName))
				return description;
			if (IMAGECOUNT.Equals(variableName))
				return StringJava.valueOf(imageCount);
			return null;
		}

		/// <summary>
		/// Counts occurrences by searching again one character past each hit: "on.png off.png
		/// on.png" gives 2, and a line without it gives 0.
		/// </summary>
		public static int deodeOnOff(String line) {
			String lead = "on.png";
			int pos = -1;
			int nr = 0;
			while (true) {
				pos = StringEx.indexOf(line, lead, pos + 1);
				if (pos < 0) {
					break;
				}
				nr++;
			}
			return nr;
		}

		public static String removeHtml(String line) {
			// Works like cleanUpHtml, except that runs of spaces are not collapsed.
			return StringEx.trim(StringEx.replaceAll(line, "(?s)<[^>]*>(\\s*<[^>]*>)*", " "));
		}

		/// <summary>
		/// Drops everything through the literal "Routen|verlauf:&lt;/font&gt;&lt;br&gt;" when it
		/// occurs after the first character;
		/// "&lt;b&gt;x&lt;/b&gt;Routen|verlauf:&lt;/font&gt;&lt;br&gt;Text" returns "Text", while a
		/// match at index 0, or none, leaves the text unchanged.
		/// </summary>
		public static String normalizeDescription(String line) {
			String lead = "Routen|verlauf:</font><br>";
			int pos = StringEx.indexOf(line, lead);
			if (pos > 0) {
				return StringEx.substring(line, pos + StringEx.Length(lead));
			}
			return line;
		}
	}
}
