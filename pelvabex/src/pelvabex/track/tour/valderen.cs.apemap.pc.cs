/*
 * Turns a tour description, read line by line, into a single HTML string, and either inlines its
 * images as base64 data URIs or copies them next to the output. TourUnpacker.unpack opens the
 * description through file2data, which reads names starting with '#' from an external provider and
 * all other names from the file database. parseTourFile then feeds each line to
 * HtmlRewritingParser, a subclass of the character-level XmlLineParser whose callbacks rewrite img
 * and a tags and let an ITourUnpackerFilter suppress or add output. Image sources met while
 * parsing are collected in mResources, and extractResources later writes them below destDir. The
 * same namespaces also define TabItem, a tab strip that paints and cycles named tabs,
 * NavCommandTypeItem, a collapsible group holding a combo box of navigation command types, and
 * WmListNative.
 */
namespace pelvabex.track.tour
{


using System;
using java.lang;
using java.io;
using java.util;

using pelvabex.track;
using pelvabex.io;
using pelvabex.util;
using valderen.util;

public class TourUnpacker : java.lang.ObjectJava
{
	private void initMembers()
	{
		// Keyed by img src; the value is the data URI, or an empty string when not embedding or
		// when loading failed. unpack clears it before each run.
		mResources = new java.util.Hashtable();
		// Shared chunk buffer for file2data, so every read on this instance goes through the same
		// 2048 bytes.
		mBuffer = new byte[2048];
		// The header and footer are written only when the filter does not take over beginDocument
		// or endDocument.
		HtmlHeader = "<html><header></header><body>";
		HtmlFooter = "</body></html>";
	}
	/// <summary>
	/// Every inlined image gets this prefix, so all embedded images are labelled PNG whatever their
	/// bytes are.
	/// </summary>
	public const string HtmlEmbeddedImagePraefix = "data:image/png;base64,";

	/// <summary>
	/// Consulted only for resource names that begin with '#'.
	/// </summary>
	public IExternalResourceProvider mExternalResourceProvider;
	public java.util.Hashtable mResources;
	/// <summary>
	/// Needed before unpacking with embed true; without it file2base64 throws, onStartTag swallows
	/// the exception and the image keeps an empty src.
	/// </summary>
	public IBase64Encoder mBase64Encoder;
	public ITourUnpackerFilter mFilter;
	public byte[] mBuffer;
	public string HtmlHeader;
	public string HtmlFooter;

	/// <summary>
	/// A null filter is replaced by a default filter, so mFilter is set after construction unless
	/// the public field is reassigned later.
	/// </summary>
	public TourUnpacker(IExternalResourceProvider prov, ITourUnpackerFilter filter) : base()
	{
		initMembers();
		mExternalResourceProvider = prov;
		mFilter = filter;
		if (mFilter == null)
		{
			mFilter = new TourDescriptionModifierIPhone();
		}
	}

	public virtual void setBase64Encoder(IBase64Encoder base64)
	{
		mBase64Encoder = base64;
	}


	/// <summary>
	/// Returns the HTML text. With embed true images are inlined and destDir is not used; with
	/// embed false the referenced images are copied below destDir after parsing.
	/// </summary>
	public virtual string unpack(string tour_file_name, string destDir, bool embed)
	{
		string description = null;
		mResources.clear();

		// is file name in zip?
		string realname = tour_file_name;
		// A name ending in ".pk" is treated as a container: "<name>/tour.trk" is read as a Track,
		// and realname becomes the document URL TrackUtil derives from that track.
		if (StringEx.endsWith(tour_file_name, ".pk"))
		{ // it seams so
			string fnintour = tour_file_name + "/tour.trk";
			InputStream tourStream = this.file2stream(fnintour, fnintour);
			if (tourStream != null)
			{
				Track track = new Track(false, 2, tourStream, true);
				tourStream.close();
				tourStream = null;
				// The inner path is set as the track name before TrackUtil receives the track.
				track.setName(fnintour);
				realname = TrackUtil.getFullPathDocumentUrl(track);
			}
		}

		// open the track file
		string baseDir = StringEx.substring(realname, 0, StringEx.lastIndexOf(realname, '/'));
		InputStream istr = this.file2stream(realname, realname);
		if (istr != null)
		{
			try
			{
			// The stream is closed in the finally block even when parsing throws.
			description = parseTourFile(baseDir, istr, destDir, embed);
			}
			finally
			{
			istr.close();
			}
		}
		else
		{
			// Reached when file2stream returns null for the resolved name.
			throw new System.Exception("Tour file not found \"" + realname + "\"!");
		}

		// Extraction has to follow parsing, because mResources is filled only by onStartTag.
		if (embed == false)
		{
			extractResources(baseDir, destDir);
		}

		return description;
	}
	
	/// <summary>
	/// Maps "cr" and "sep" to "br" and passes every other name through. For a sep start tag the
	/// attributes are cleared so none are written. End tags pass null, so "&lt;/sep&gt;" becomes
	/// "&lt;/br&gt;".
	/// </summary>
	public virtual string translateTagName(string tagname, java.util.Hashtable tag)
	{
		if (tagname.Equals("cr"))
		{
			return "br";
		}
		if (tagname.Equals("sep"))
		{
			if (tag != null)
			{
				tag.clear(); // remove the attributes
			}
			return "br";
		}
		return tagname;
	}


	/// <summary>
	/// Builds the whole document in memory. The parser writes straight into sb through its
	/// callbacks, and the filter may replace the header, drop lines or change tags on the way.
	/// </summary>
	public virtual string parseTourFile(string baseDir, InputStream is_tour_pk, string destDir, bool embed)
	{
		StringRenderTarget sb = new StringRenderTarget();

		pelvabex.track.tour.XmlLineParser descParser = new HtmlRewritingParser(baseDir, embed, sb, this);

		//
		//   Write the header
		//
		if (mFilter == null || !mFilter.beginDocument(descParser, sb))
		{
			// Written only when there is no filter or its beginDocument returns false; returning
			// true lets the filter supply its own header.
			sb.append(this.HtmlHeader);
		}

		//
		//   Read for line
		//
		pelvabex.io.BufferedReader2 istr_desc = new pelvabex.io.BufferedReader2(new java.io.InputStreamReader(is_tour_pk));
		// load keeps no state between calls, so each line is parsed on its own and a tag must open
		// and close on the same line.
		for (;;)
		{
			string line = istr_desc.readLine();
			if (line == null)
			{
				break;
			}
			if (mFilter != null)
			{
				// A false result drops the line completely, including its trailing newline.
				if (!mFilter.filterLine(line, descParser, sb))
				{
					continue;
				}
			}
			descParser.load(line);
			// load discards '\n' and '\r', so this newline keeps the line structure of the source
			// in the output.
			sb.append("\n");
		}

		if (mFilter == null || !mFilter.endDocument(descParser, sb))
		{
			// Same rule as the header: a true result from endDocument replaces the default footer.
			sb.append(this.HtmlFooter);
		}
		return sb.ToString();
	}

	/// <summary>
	/// Writes HTML into the shared sb. It keeps the owning unpacker to reach mFilter, mResources
	/// and the file loading methods.
	/// </summary>
	public class HtmlRewritingParser : XmlLineParser
	{
		private string baseDir;
		private bool embed;
		private StringRenderTarget sb;
		private TourUnpacker This_xx_TourUnpacker_0;
		public HtmlRewritingParser(string baseDir, bool embed, StringRenderTarget sb, TourUnpacker This_xx_TourUnpacker_0) : base()
		{
			this.baseDir = baseDir;
			this.embed = embed;
			this.sb = sb;
			this.This_xx_TourUnpacker_0 = This_xx_TourUnpacker_0;
		}
		public override void onStartTag(string tagname, java.util.Hashtable tag)
		{
			// A false result suppresses the whole start tag, including image registration and link
			// rewriting.
			if (This_xx_TourUnpacker_0.mFilter != null && !This_xx_TourUnpacker_0.mFilter.filterStartTagBefore(tagname, tag, sb))
			{
				return;
			}

			if (tagname.Equals("img"))
			{
				string src = (string) tag.get("src");
				if (!This_xx_TourUnpacker_0.mResources.contains(src))
				{
					// This empty default stays when embed is false, when the data is null, or when
					// loading throws.
					string wert_base64 = "";
					if (embed)
					{
						string src_lokal = src;
						// For src "img/a.png" the file is read from ensureSlashAtTheEnd(baseDir) +
						// "img/a.png". The local name is passed too, so '#' names go to the
						// external provider.
						string src_absolut = StringHelper.ensureSlashAtTheEnd(baseDir) + src_lokal;
						try
						{
							string src_b64 = This_xx_TourUnpacker_0.file2base64(src_lokal, src_absolut);
							if (src_b64 != null)
							{
								wert_base64 = HtmlEmbeddedImagePraefix + src_b64;
							}
						}
						catch (System.Exception)
						{
						}
					}
					// The key later drives extractResources, and the value is what the embed
					// branch below writes into src.
					This_xx_TourUnpacker_0.mResources.put(src, wert_base64);
				}

					if (embed)
					{
						// In embed mode src is replaced by the stored data URI, or by "" when
						// loading failed.
						string wert_base64 = (string) This_xx_TourUnpacker_0.mResources.get(src);
						tag.put("src", wert_base64);
					}

					// A "#profil" image gets a "<br>" emitted before its own tag.
					if (src.Equals("#profil"))
					{
					sb.append("<br>");
					}
			}
			else if (tagname.Equals("a"))
			{
				string href_url = (string) tag.get("href");
				// Only root-relative links are changed: "/info.html" becomes
				// ensureSlashAtTheEnd(baseDir) + "info.html". Empty and other hrefs are left
				// untouched.
				if ((href_url != null) && (StringEx.Length(href_url) > 0) && (StringEx.startsWith(href_url, "/")))
				{
					try
					{
						href_url = StringHelper.ensureSlashAtTheEnd(baseDir) + StringEx.substring(href_url, 1);
						tag.put("href", href_url);
					}
					catch (System.Exception)
					{
					}
				}
			}
			// Translation runs after the img and a checks, so those checks see the original name.
			// For sep it also clears the attributes before they are written.
			tagname = This_xx_TourUnpacker_0.translateTagName(tagname, tag);

			//
			//   Start Tag ausgeben
			//
			java.util.Enumeration<object> keys = tag.keys();
			// Attributes come out in Hashtable enumeration order, not source order, with values
			// written as stored between double quotes.
			sb.append("<").append(tagname);
			while (keys.hasMoreElements())
			{
				string key = (string) keys.nextElement();
				string wert = (string) tag.get(key);
				sb.append(" ").append(key).append("=\"").append(wert).append("\"");
			}
			sb.append(">");
			if (This_xx_TourUnpacker_0.mFilter != null)
			{
				// The filter sees the translated name, and the start tag is already in sb; its
				// return value is ignored.
				This_xx_TourUnpacker_0.mFilter.filterStartTagAfter(tagname, tag, sb);
			}
		}

		/// <summary>
		/// Self-closing tags arrive here right after onStartTag, so "&lt;img .../&gt;" is written
		/// as an img start tag followed by "&lt;/img&gt;".
		/// </summary>
		public override void onEndTag(string tagname)
		{
			if (This_xx_TourUnpacker_0.mFilter != null && !This_xx_TourUnpacker_0.mFilter.filterEndTag(tagname, sb))
			{
				return;
			}
			tagname = This_xx_TourUnpacker_0.translateTagName(tagname, null);
			sb.append("</").append(tagname).append(">");
		}


		public override void onTextFound(string txt)
		{
			if (This_xx_TourUnpacker_0.mFilter != null && !This_xx_TourUnpacker_0.mFilter.filterTextFound(txt, sb))
			{
				return;
			}
			// '|' characters are replaced with an empty string after the filter has accepted the
			// text.
			sb.append(StringHelper.replaceCharWithString(txt, '|', ""));
		}
	}


#region extract embedded resources

	/// <summary>
	/// Every collected src is extracted; the stored value is ignored, so entries with an empty
	/// value are copied too.
	/// </summary>
	public virtual void extractResources(string baseDir, string destDir)
	{
		java.util.Enumeration<object> eKeys = mResources.keys();
		while (eKeys.hasMoreElements())
		{
			string resourceLocalPath = (string) eKeys.nextElement();
			string resourceAbsolutePath = StringHelper.ensureSlashAtTheEnd(baseDir) + resourceLocalPath;
			this.extractResource(resourceLocalPath, resourceAbsolutePath, destDir);
		}
	}

	public virtual void extractResource(string resourceLocalPath, string resourceAbsolutePath, string destDir)
	{
		// A path with a ".." segment is skipped silently, so it is never written.
		if (!staysInsideFolder(resourceLocalPath))
		{
			return;
		}

		byte[] data = this.file2data(resourceLocalPath, resourceAbsolutePath);
		if (data == null)
		{
			// Null comes only from '#' names when no provider is set; file database failures throw
			// instead.
			return;
		}

		int writeFlags = 3;
		// The flag value is passed to FileIo unchanged. FileIo__1.process writes the loaded bytes
		// to the stream it is handed.
		new FileIo__1(StringHelper.ensureSlashAtTheEnd(destDir) + resourceLocalPath, writeFlags, data).process();

	}

	/// <summary>
	/// Splits on both '/' and '\\' and rejects any segment that trims to "..". For example,
	/// "img/../../x.png" gives false, "a..b/c.png" gives true, and null gives false.
	/// </summary>
	private static bool staysInsideFolder(string relativePath)
	{
		if (relativePath == null)
		{
			return false;
		}
		foreach (string part in relativePath.Split('/', '\\'))
		{
			if (part.Trim() == "..")
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Carries the complete data. process ignores the input stream and context and writes the whole
	/// array in one call.
	/// </summary>
	public class FileIo__1 : pelvabex.io.FileIo
	{
		private byte[] fullDataArray;
		public FileIo__1(string p0, byte[] fullDataArray) : base(p0)
		{
			this.fullDataArray = fullDataArray;
		}
		public FileIo__1(string p0, int p1, byte[] fullDataArray) : base(p0, p1)
		{
			this.fullDataArray = fullDataArray;
		}
		public FileIo__1(string p0, int p1, int p2, byte[] fullDataArray) : base(p0, p1, p2)
		{
			this.fullDataArray = fullDataArray;
		}
		public FileIo__1(string p0, int p1, object p2, byte[] fullDataArray) : base(p0, p1, p2)
		{
			this.fullDataArray = fullDataArray;
		}
		public override void process(InputStream istr, OutputStream ostream, object context)
		{
			ostream.write(fullDataArray, 0, fullDataArray.Length);
		}
	}

	/// <summary>
	/// Same behaviour as FileIo__1: the whole held array is written to the output stream in
	/// process.
	/// </summary>
	public class FileIo__2 : pelvabex.io.FileIo
	{
		private byte[] fullDataArray;
		public FileIo__2(string p0, byte[] fullDataArray) : base(p0)
		{
			this.fullDataArray = fullDataArray;
		}
		public FileIo__2(string p0, int p1, byte[] fullDataArray) : base(p0, p1)
		{
			this.fullDataArray = fullDataArray;
		}
		public FileIo__2(string p0, int p1, int p2, byte[] fullDataArray) : base(p0, p1, p2)
		{
			this.fullDataArray = fullDataArray;
		}
		public FileIo__2(string p0, int p1, object p2, byte[] fullDataArray) : base(p0, p1, p2)
		{
			this.fullDataArray = fullDataArray;
		}
		public override void process(InputStream istr, OutputStream ostream, object context)
		{
			ostream.write(fullDataArray, 0, fullDataArray.Length);
		}
	}
#endregion

#region file i/o und resource laden

	/// <summary>
	/// Returns null when file2data does. The encoder is checked only after the bytes have been
	/// read, so a missing encoder throws only for data that exists.
	/// </summary>
	public virtual string file2base64(string resourceLocalPath, string resourceAbsolutePath)
	{

		byte[] data = this.file2data(resourceLocalPath, resourceAbsolutePath);
		if (data == null)
		{
			return null;
		}
		if (mBase64Encoder == null)
		{
			throw new System.Exception("Kein base64 encoder gesetzt!");
		}
		return mBase64Encoder.convertToBase64String(data);
	}

	/// <summary>
	/// The whole resource is read into memory first and then wrapped in a byte array stream.
	/// </summary>
	public virtual InputStream file2stream(string resourceLocalPath, string resourceAbsolutePath)
	{

		byte[] data = this.file2data(resourceLocalPath, resourceAbsolutePath);
		return new java.io.ByteArrayInputStream(data);
	}

	public virtual byte[] file2data(string resourceLocalPath, string resourceAbsolutePath)
	{
		InputStream istr = null;
		java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();

		try
		{
			// '#' names are looked up by their local name at the external provider, and the
			// absolute path is not used for the lookup.
			if (StringEx.startsWith(resourceLocalPath, "#"))
			{
				if (mExternalResourceProvider != null)
				{
					istr = mExternalResourceProvider.getExternalResourceAsStream(resourceLocalPath);
				}
				else
				{
					return null;
				}
			}
			else
			{
				// All other names are read from FileDB by absolute path, with the arguments null
				// and 10 passed through unchanged.
				istr = pelvabex.io.FileDB.getFile(resourceAbsolutePath, null, 10);
			}

			if (istr == null)
			{
				// The message always shows the absolute path, even for '#' names looked up by
				// local name.
				throw new System.Exception("could not open resource \"" + resourceAbsolutePath + "\"!");
			}
			int bytesRead;
			// Reads in mBuffer-sized chunks until read returns zero or less. A 5000-byte file
			// takes reads of 2048, 2048 and 904 bytes and yields all 5000.
			for (;;)
			{
				bytesRead = istr.read(mBuffer);
				if (bytesRead <= 0)
				{
					break;
				}
				baos.write(mBuffer, 0, bytesRead);
			}
		}
		finally
		{
			// Errors from close are swallowed so they cannot replace an earlier exception or
			// discard bytes already read.
			try
			{
				if (istr != null)
				{
					istr.close();
				}
			}
			catch (System.Exception)
			{
			}
		}
		return baos.toByteArray();
	}
#endregion file i/o und resource laden
}

}

namespace pelvabex.track.tour
{
using System;
using java.lang;
using java.util;

/// <summary>
/// Splits one line of tag-like text into start-tag, end-tag and text callbacks, which subclasses
/// implement. All scanning state is local to load, so nothing carries over from one line to the
/// next.
/// </summary>
public abstract class XmlLineParser : java.lang.ObjectJava
{
	private void initMembers()
	{
		mStartTag = false;
		mEndTag = false;
		mAttributes = new java.util.Hashtable();
	}
	public string mTagName;
	/// <summary>
	/// Set by parseTag; both flags are true for a self-closing tag such as "&lt;br/&gt;".
	/// </summary>
	public bool mStartTag;
	public bool mEndTag;
	/// <summary>
	/// The same table is handed to onStartTag each time and cleared by the next parseTag, so a
	/// callback that keeps attributes must copy them.
	/// </summary>
	public java.util.Hashtable mAttributes;

	//
	// Implement the following to methods
	//

	public abstract void onStartTag(string tagname, java.util.Hashtable tag);

	public abstract void onEndTag(string tagname);

	public abstract void onTextFound(string txt);

	//
	//

	public static void addElementNotEmpty(java.util.Vector<object> vec, string str)
	{
		// Null and empty tokens are skipped, so runs of spaces inside a tag add nothing.
		if (str != null && StringEx.Length(str) > 0)
		{
			vec.addElement(str);
		}
	}
	

	/// <summary>
	/// Example: the tokens [img, src, =, a.png, /] give a start tag and an end tag named img, with
	/// attribute src=a.png. [/, b] gives an end tag named b.
	/// </summary>
	public virtual void parseTag(java.util.Vector<object> vec)
	{
		mTagName = "";
		mStartTag = false;
		mEndTag = false;
		if (vec.size() < 1)
		{
			return;
		}
		int start = 0;
		int end = vec.size();

		// A leading "/" token marks a closing tag; without one the tag is a start tag.
		if (((string) vec.elementAt(start)).Equals("/"))
		{
			mEndTag = true;
			start++;
		}
		else
		{
			mStartTag = true;
		}
		// A trailing "/" marks a self-closing tag and is removed before attributes are read.
		if (((string) vec.elementAt(end - 1)).Equals("/"))
		{
			mEndTag = true;
			end--;
		}

		mTagName = (string) vec.elementAt(start);
		start++;
		mAttributes.clear();
		// Attributes are read as key, "=", value triples; the bound end - 2 stops before an
		// incomplete triple. For [img, src, =, a.png] the loop runs once, at i = 1.
		for (int i = start; i < end - 2; i += 3)
		{
			string key = (string) vec.elementAt(i);
			string istgleich = (string) vec.elementAt(i + 1);
			string wert = (string) vec.elementAt(i + 2);
			mAttributes.put(key, wert);
		}
	}

	/// <summary>
	/// A character state machine. bTag records being inside angle brackets, quoteChar the open
	/// quote, content the current token or text, and vTag the tokens of the tag being read.
	/// </summary>
	public virtual void load(string xmlData)
	{
		bool bTag = false;
		char quoteChar = '\0';
		java.lang.StringBuffer content = new java.lang.StringBuffer();
		java.util.Vector<object> vTag = new java.util.Vector<object>();
		int len = StringEx.Length(xmlData);

		for (int i = 0; i < len; i++)
		{
			char c = StringEx.charAt(xmlData, i);

			switch (c)
			{
				// skip this char
			case '\n':
			// Line breaks are dropped everywhere, including inside quoted values.
			case '\r':
			continue;

			case ' ':
			case '=':
			case '/':
				if (c == '/')
				{
					bool ignore = false;
					// '/' becomes a separator only directly after '<' or directly before '>'.
					// Elsewhere, as in "img/a.png", it stays ordinary content.
					if (i > 0 && StringEx.charAt(xmlData, (i - 1)) == '<' || i < len - 1 && StringEx.charAt(xmlData, (i + 1)) == '>')
					{
						ignore = true;
					}
					if (!ignore)
					{
						content.append(c);
						break;
					}
				}
				// Inside a tag and outside quotes these characters end the current token. A space
				// adds no token of its own, while '=' and '/' become tokens.
				if (bTag && quoteChar == '\0')
				{
					addElementNotEmpty(vTag, content.ToString());
					if (c != ' ')
					{
						vTag.addElement(string.Concat((object)c));
					}
					content = new StringBuffer();
				}
				else
				{
					content.append(c);
				}
				break;

			case '"':
				// Quotes toggle quoteChar and are never stored themselves, even in plain text
				// outside tags; only a quote of the other kind inside a literal is kept.
				if (quoteChar == '\0')
				{
					quoteChar = '"';
				}
				else if (quoteChar == '"')
				{
					quoteChar = '\0';
				}
				else
				{
					content.append(c);
				}
				break;

			case '\'':
				if (quoteChar == '\0')
				{
					quoteChar = '\'';
				}
				else if (quoteChar == '\'')
				{
					quoteChar = '\0';
				}
				else
				{
					content.append(c);
				}
				break;

			case '<':
				// '<' outside quotes flushes the pending text. Text made only of whitespace is
				// dropped here.
				if (quoteChar == '\0')
				{
					string contentStr = content.ToString();
					if (StringEx.Length(StringEx.trim(contentStr)) > 0)
					{
						onTextFound(contentStr);
					}
					content = new StringBuffer();
					bTag = true;
				}
				else
				{
					content.append(c);
				}
				break;

			case '>':
				// '>' outside quotes completes the tag; both callbacks fire for a self-closing
				// tag, start first.
				if (quoteChar == '\0')
				{
					addElementNotEmpty(vTag, content.ToString());
					parseTag(vTag);
					if (mStartTag)
					{
						onStartTag(mTagName, mAttributes);
					}
					if (mEndTag)
					{
						onEndTag(mTagName);
					}
					content = new StringBuffer();
					vTag = new java.util.Vector<object>();
					bTag = false;
				}
				else
				{
					content.append(c);
				}
				break;

			default:
					content.append(c);
			break;
			}
		}
		// Trailing text is emitted even when it is only whitespace, unlike text before a tag.
		if (content.Length() > 0)
		{
			onTextFound(content.ToString());
		}
	}

	public XmlLineParser() : base()
	{
		initMembers();
	}

}

}
namespace pelvabex.gui
{
using System;
using java.lang;

using javax.microedition.lcdui;

using pelvabex.util;


/// <summary>
/// A custom item that draws one highlighted tab among outlined neighbours and changes tabs by
/// pointer or traversal. After a change it schedules itself as a Runnable so fireSelectedId runs
/// later on the serial UI path.
/// </summary>
public class TabItem : javax.microedition.lcdui.CustomItem, java.lang.Runnable
{
	public int mH;
	public int mW;
	public int mOffset;
	/// <summary>
	/// Static and shared by all tab items: one failing invalidate turns invalidation off for every
	/// instance.
	/// </summary>
	public static bool mSupportInvalidate = true;
	/// <summary>
	/// Index in mTabs of the longest name by character count; paint sizes the selected tab from its
	/// width.
	/// </summary>
	public int mMaxLengthTap; // length der funktion im längsten(wortmässig) tap
	public int mTabCount; // die im besitz befindlichen Tabs
	public int mCmdCount; // anzahl der Funktionen auf dem aktuellen Tab
	public int mSelectedTab; // id des aktuellen Tabs
	public string[] mTabs; // array mit den tabnamen
	public int[] mIds; // identifikation des Tabs
	//
	public javax.microedition.lcdui.Font mFont;

	public javax.microedition.lcdui.Item mItem; // item wird für die entseprechende tabdarstellung verwendet!


	/// <summary>
	/// The height is the larger of h and the large font's height plus 4. With a 20-pixel font, h 16
	/// gives 24 and h 30 gives 30.
	/// </summary>
	public TabItem(int h, int w, int offset, int size) : base(null)
	{
		initMembers();
		mItem = this;
		mH = GuiMaster.FONT_LARGE.getHeight();
		mH = (mH > h) ? (mH + 4) : h;
		mW = w;
		mItem.setPreferredSize(mW, mH);
		mOffset = offset;
		mTabs = new string [size];
		mIds = new int [size];
	}


	public virtual void add(string str)
	{
		add(str, 0);
	}

	/// <summary>
	/// Slots wrap modulo the array size. With size 3, a fourth add overwrites slot 0 while
	/// mTabCount becomes 4.
	/// </summary>
	public virtual void add(string str, int id)
	{
		int pos = mTabCount % mTabs.Length;
		mTabs[pos] = str;
		mIds[pos] = id;
		mTabCount++;
		// Once the small font has been chosen, later adds skip font fitting.
		if (mFont != GuiMaster.FONT_SMALL)
		{
			if (mFont == null) // if font is not specified the large font is used
			{
				mFont = (mItem == this) ? GuiMaster.FONT_LARGE : GuiMaster.FONT_LARGE_UNDERLINED;
			}
			int swidth = mFont.stringWidth(str);
			// Names wider than two thirds of the width step the font down. For mW 240 the limit is
			// 160 pixels: large, then medium, then small.
			int widthSpace = mW / 3 * 2;
			if (swidth > widthSpace)
			{
				if (mFont == GuiMaster.FONT_LARGE)
				{
					mFont = (mItem == this) ? GuiMaster.FONT_MEDIUM : GuiMaster.FONT_MEDIUM_UNDERLINED;
					swidth = mFont.stringWidth(str);
				}
				if (swidth > widthSpace && mFont == GuiMaster.FONT_MEDIUM)
				{
					mFont = (mItem == this) ? GuiMaster.FONT_SMALL : GuiMaster.FONT_SMALL_UNDERLINED;
				}
				// The height is recomputed only when a name was too wide; initPreferredSize
				// applies the new height.
				mH = mFont.getHeight() + 4;
			}
		}

		if (StringEx.Length(mTabs[mMaxLengthTap]) < StringEx.Length(str))
		{
			mMaxLengthTap = pos;
		}
	}

	public virtual void initPreferredSize()
	{
		if (mItem.getPreferredHeight() != mH)
		{
			mItem.setPreferredSize(mW, mH);
		}
	}

	public virtual int size()
	{
		return mTabCount;
	}

	public virtual int cmdSize()
	{
		return mCmdCount;
	}

	/// <summary>
	/// A positive index wraps modulo mTabCount, and zero or a negative index gives 0. With 3 tabs,
	/// 3 gives 0 and -1 gives 0.
	/// </summary>
	public virtual int setSelectedTab(int index)
	{
		if (index > 0)
		{
			mSelectedTab = index % mTabCount;
		}
		else
		{
			mSelectedTab = 0;
		}
		if (mItem == this)
		{
			if (mSupportInvalidate)
			{
				// The first exception from invalidate sets the static flag, and later calls only
				// repaint.
				try
				{
					invalidate();
				}
				catch (System.Exception)
				{
					mSupportInvalidate = false;
				}
			}
			repaint();
		}
		else if (mItem is javax.microedition.lcdui.StringItem)
		{
			// When mItem is a StringItem, the tab name and font are shown as text instead of being
			// painted.
			StringItem stringItem = (StringItem) mItem;
			stringItem.setFont(mFont);
			stringItem.setText(mTabs[index]);
		}
		return mSelectedTab;
	}

	/// <summary>
	/// Scans the whole id array; if several slots match, the last match stays selected.
	/// </summary>
	public virtual void setSelectedTabId(int id)
	{
		for (int i = 0; i < mIds.Length; ++i)
		{
			if (mIds[i] == id)
			{
				this.setSelectedTab(i);
			}
		}
	}

	public virtual int getSelectedTab()
	{
		return mSelectedTab;
	}


	public virtual void fireSelectedId(int id)
	{
	}

	private void initMembers()
	{
		runUI = false;
		first = true;
	}
	public bool runUI;

	/// <summary>
	/// Runs twice per change under the GuiMaster lock. The first run sets runUI and queues itself
	/// with callSerially, and the second clears the flag and reports the selected tab's id.
	/// </summary>
	public virtual void run()
	{
		lock (GuiMaster.This)
		{
			if (runUI == true)
			{
				runUI = false;
				if (mSelectedTab < mIds.Length)
				{
					fireSelectedId(mIds[mSelectedTab]);
				}
			}
			else
			{
				runUI = true;
				GuiMaster.callSerially(this);
			}
		}
	}

	public override void keyPressed(int keyCode)
	{
	}


	/// <summary>
	/// A press on the right third selects the next tab and one on the left third the previous one;
	/// the middle does nothing. For mW 240: x &gt; 160 is next and x &lt; 80 is previous.
	/// </summary>
	public override void pointerPressed(int x, int y)
	{
		lock (GuiMaster.This)
		{
			if (x > mW / 3 * 2)
			{
				setSelectedTab(mSelectedTab = mSelectedTab + 1);
				// Schedules run for the Default executor with the value 1000, which later leads to
				// fireSelectedId.
				pelvabex.util.Executor.exec(this, ExecutorId.Default, 1000);
			}
			else if (x < mW / 3)
			{
				setSelectedTab(mSelectedTab = mSelectedTab - 1);
				pelvabex.util.Executor.exec(this, ExecutorId.Default, 1000);
			}
		}
	}
	public bool first;

	public override void traverseOut()
	{
		first = true;
	}

	/// <summary>
	/// The first traversal after traverseOut only takes focus and leaves the selection unchanged.
	/// </summary>
	public override bool traverse(int dir, int viewportWidth, int viewportHeight, int[] visRect_inout)
	{
		if (first)
		{
			first = false;
			return true;
		}
		// dir 4 moves to the previous tab and dir 8 to the next. Any other direction returns false
		// so focus can leave the item.
		if (dir == 4 || dir == 8)
		{
		if (dir == 4)
		{
			setSelectedTab(mSelectedTab = mSelectedTab - 1);
		}
		else if (dir == 8)
		{
			setSelectedTab(mSelectedTab = mSelectedTab + 1);
		}
		pelvabex.util.Executor.exec(this, ExecutorId.Default, 1000);
			return true;
		}
		return false;
	}

	public override int getMinContentHeight()
	{
		return mH;
	}

	public override int getMinContentWidth()
	{
		return mW;
	}

	public override int getPrefContentHeight(int width)
	{
		return getMinContentHeight();
	}

	public override int getPrefContentWidth(int height)
	{
		return getMinContentWidth();
	}

	/// <summary>
	/// Listeners and commands go to the item that actually shows the tabs.
	/// </summary>
	public override void setItemCommandListener(ItemCommandListener l)
	{
		if (mItem == this)
		{
			base.setItemCommandListener(l);
		}
		else
		{
			mItem.setItemCommandListener(l);
		}
	}

	public override void addCommand(Command cmd)
	{
		if (mItem == this)
		{
			base.addCommand(cmd);
		}
		else
		{
			mItem.addCommand(cmd);
		}
		// Counted on every call, whichever item received the command.
		mCmdCount++;
	}

	/// <summary>
	/// Draws nothing until a tab exists, and adopts the given width as mW.
	/// </summary>
	public override void paint(Graphics g, int width, int height)
	{
		if (mTabCount == 0)
		{
			return;
		}
		if (mW != width)
		{
			mW = width;
		}
		Image icon = pelvabex.util.Icons.getIcon(pelvabex.util.Icons.mIconStyleSet.ListsStyle, IconState.Default, "dummy.svg");
		Font font = g.getFont();
		g.setFont(mFont);
		int tabSize = g.getFont().stringWidth(mTabs[mMaxLengthTap]) + icon.getWidth();
		int itemH = g.getFont().getHeight();
		// color: fkt abhängig farbe
		int c1 = GuiMaster.This.mDefaultDisplay.mDisplay.getColor(1);
		int c0 = GuiMaster.This.mDefaultDisplay.mDisplay.getColor(2);
		// When both display colours are equal, the graphics colour is tried, and as a last resort
		// the strip is white on black.
		if (c1 == c0)
		{
			c1 = g.getColor();
			if (c1 == c0)
			{
				c1 = 0xffffff;
				c0 = 0x0;
			}
		}
		// Hintergrundfüllen
		g.setColor(c0);
		g.fillRoundRect(0, 0, width, height, 9, 9);
		// The rounded fill is followed by a square fill from y 10, so only the top corners stay
		// rounded.
		g.fillRect(0, 10, width, height - 10);
		g.setColor(c1);

		int tabs = mTabCount + 1; // number arounded up :%)
		int lineH = height - mOffset * 2;
		int yPos = mOffset;
		int xPos = mOffset;
		// The width left after the selected tab is split into mTabCount + 1 steps. For width 240,
		// tabSize 100 and 3 tabs, xDist is 35.
		int xDist = (width - tabSize) / tabs;
		for (int i = 0; i < tabs; ++i)
		{
			//
			// grenzlinien ome erste und letzte
			//
			if (i < mSelectedTab)
			{
				// Tabs before the selected one are drawn as a left edge and a top line one xDist
				// wide, 3 pixels lower than the selected tab.
				g.drawArc(xPos, 3 + yPos, 9, 9, 90, 90);
				g.drawLine(xPos, 3 + yPos + 5, xPos, lineH);
				g.drawLine(xPos + 5, 3 + yPos, xPos + xDist - 1, 3 + yPos);
				xPos = xPos + xDist;
			}
			//
			// ausgewählter tab
			//
			else if (i == mSelectedTab)
			{
				// The selected tab spans tabSize + xDist. The baseline runs from 0 to its left
				// edge and from its right edge to width - 2, leaving a gap below it.
				int isXdist = tabSize + xDist;
				xPos++;
				g.drawImage(icon, xPos + 3, (mH - icon.getHeight()) / 2, 5);
				g.drawLine(xPos, yPos + 5, xPos, lineH);
				g.drawLine(0, lineH, xPos, lineH);
				g.drawArc(xPos, yPos, 9, 9, 90, 90);
				g.drawLine(xPos + 5, yPos, xPos + isXdist - 5, yPos);
				g.drawString(mTabs[i], xPos + icon.getWidth() + 4, (mH - itemH) / 2, 5);
				xPos = xPos + isXdist;
				g.drawArc(xPos - 9, yPos, 9, 9, 0, 90);
				g.drawLine(xPos, yPos + 5, xPos, lineH);
				g.drawLine(xPos, lineH, width - 2, lineH);
			}
			//
			// die noch auszufühernden Tabs
			//
			else if (mTabCount - 1 > mSelectedTab)
			{
				// Drawn only when the selected tab is not the last. The first tab after the
				// selection gets only a top line; later ones get a right arc and edge.
				if (i == mSelectedTab + 1)
				{
					if (i < tabs)
					{
					g.drawLine(xPos + 2, 3 + yPos, xPos + xDist - 5, 3 + yPos);
					}
				}
				else
				{
					g.drawArc(xPos - 9, yPos + 3, 9, 9, 0, 90);
					g.drawLine(xPos, 3 + yPos + 5, xPos, lineH);
					if (i < tabs - 1)
					{
					g.drawLine(xPos + 1, 3 + yPos, xPos + xDist - 5, 3 + yPos);
					}
				}
				xPos = xPos + xDist;
			}
		}
		// The caller's font is restored.
		g.setFont(font);
	}
}

}
namespace valderen.mapobject.nav.gui
{
using java.lang;

using javax.microedition.lcdui;

using valderen.microedition.lcdui;
using valderen.platform;
using valderen.mapobject.nav;
using pelvabex.util;
using pelvabex.lang;

/// <summary>
/// Offers every NavCommandType in a combo box showing name, icon and description, inside a
/// collapsible group. Selection changes are forwarded to onSelectedCommandTypeChanged.
/// </summary>
public class NavCommandTypeItem : shared.valderen.microedition.lcdui.CollapsibleItemGroup
{
	public shared.valderen.microedition.lcdui.ComboBoxWithImages mNavCommandTypeChoice;

	public NavCommandType mNavCommandType;



	/// <summary>
	/// The group starts empty. The command's type is remembered only to preselect it when fill
	/// builds the combo box.
	/// </summary>
	public NavCommandTypeItem(shared.valderen.nav.INavCommand navCommand) : base(StringTable.mNavPoi_GroupTitle, new Item[0])
	{
		if (navCommand != null)
		{
			this.mNavCommandType = navCommand.getNavCommandType();
		}
	}

	/// <summary>
	/// Empty hook for subclasses, called with the previous and the new type.
	/// </summary>
	public virtual void onSelectedCommandTypeChanged(NavCommandType previousCommandType, NavCommandType newCommandType)
	{
	}


	/// <summary>
	/// Builds and appends the combo box; until this runs, mNavCommandTypeChoice is null.
	/// </summary>
	public virtual void fill()
	{
		shared.valderen.util.VectorNS<NavCommandType> commandTypes = NavCommandType.getAll();

		// Icons come from the list style without box, in the active state.
		shared.valderen.util.IconStyle noboxStyleSet = Platform.Instance.getIconStyleSet().ListsStyleNoBox;

		ValueExtractor<object, string> valueExtractorName = new NameExtractor();
		ValueExtractor<object, javax.microedition.lcdui.Image> valueExtractorIcon = new IconExtractor(noboxStyleSet);
		ValueExtractor<object, string> valueExtractorDesc = new DescriptionExtractor();

		mNavCommandTypeChoice = new NavCommandTypeItem.NavCommandTypeComboBox(StringTable.mNavTitle, commandTypes.toType<object>(), valueExtractorName, valueExtractorIcon, valueExtractorDesc, this);
		append(mNavCommandTypeChoice.getItem());

		// No preselection when the item was built without a command.
		if (mNavCommandType != null)
		{
			mNavCommandTypeChoice.setSelectedObject(mNavCommandType);
		}
	}

	/// <summary>
	/// NavCommandType.None is reported as null. Like the other accessors, this needs fill to have
	/// run.
	/// </summary>
	public virtual NavCommandType getSelectedCommandType()
	{
		NavCommandType cmdt = (NavCommandType)mNavCommandTypeChoice.getSelectedObject();
		if (cmdt != NavCommandType.None)
		{
			return cmdt;
		}
		return null;
	}


	public virtual void setSelectedCommandType(NavCommandType commandType)
	{
		mNavCommandTypeChoice.setSelectedObject(commandType);
	}


	/// <summary>
	/// fill runs after the base adds the group, so every call builds and appends a new combo box.
	/// </summary>
	public override void addToForm(javax.microedition.lcdui.Form form)
	{
		base.addToForm(form);
		fill();
	}

	public virtual void setEnabled(bool f)
	{
		mNavCommandTypeChoice.setEnabled(f);
	}

	public class NameExtractor : valderen.microedition.lcdui.ValueExtractor<object, string>
	{
		public NameExtractor()
		{
		}
		public virtual string extractValue(object input)
		{
			return ((NavCommandType)input).getName();
		}
	}
	public class IconExtractor : valderen.microedition.lcdui.ValueExtractor<object, javax.microedition.lcdui.Image>
	{
		private shared.valderen.util.IconStyle style;
		public IconExtractor(shared.valderen.util.IconStyle style)
		{
			this.style = style;
		}
		public virtual javax.microedition.lcdui.Image extractValue(object input)
		{
			return pelvabex.util.Icons.getIcon(style, IconState.Active, ((NavCommandType)input).getNavImageName());
		}
	}
	public class DescriptionExtractor : valderen.microedition.lcdui.ValueExtractor<object, string>
	{
		public DescriptionExtractor()
		{
		}
		public virtual string extractValue(object input)
		{
			return ((NavCommandType)input).getDescription();
		}
	}
	public class NavCommandTypeComboBox : shared.valderen.microedition.lcdui.ComboBoxWithImages
	{
		private NavCommandTypeItem This_xx_NavCommandTypeItem_0;
		public NavCommandTypeComboBox(string p0, pelvabex.util.VectorNS p1, valderen.microedition.lcdui.ValueExtractor<object, string> p2, valderen.microedition.lcdui.ValueExtractor<object, javax.microedition.lcdui.Image> p3, NavCommandTypeItem This_xx_NavCommandTypeItem_0) : base(p0, p1, p2, p3)
		{
			this.This_xx_NavCommandTypeItem_0 = This_xx_NavCommandTypeItem_0;
		}
		public NavCommandTypeComboBox(string p0, shared.valderen.util.VectorNS<object> p1, valderen.microedition.lcdui.ValueExtractor<object, string> p2, valderen.microedition.lcdui.ValueExtractor<object, javax.microedition.lcdui.Image> p3, valderen.microedition.lcdui.ValueExtractor<object, string> p4, NavCommandTypeItem This_xx_NavCommandTypeItem_0) : base(p0, p1, p2, p3, p4)
		{
			this.This_xx_NavCommandTypeItem_0 = This_xx_NavCommandTypeItem_0;
		}
		/// <summary>
		/// Casts both the previous and the current selection to NavCommandType before forwarding
		/// them.
		/// </summary>
		public override void onSelectedObjectChanged(object previousValue)
		{
			This_xx_NavCommandTypeItem_0.onSelectedCommandTypeChanged((NavCommandType)previousValue, (NavCommandType)this.getSelectedObject());
		}
	}
}

}
namespace pelvabex.gui
{
using javax.microedition.lcdui;
using shared.valderen.tour;
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.nav;

/// <summary>
/// Adds nothing to WmList; its constructor only calls the base constructor.
/// </summary>
public class WmListNative : WmList
{
	public WmListNative() : base()
	{
	}
}

}
