/*
 * Splits one line of tag markup into events. load collects tag words and, at each '>', hands them
 * to parseTag, which sets mTagName, mStartTag, mEndTag and mAttributes before the matching
 * onStartTag and onEndTag calls. Text between tags goes to onTextFound. Scan state is local to one
 * load call, so a tag split across lines is not joined.
 */
using System;
using valderen.util;
using java.lang;
using java.util;

namespace shared.valderen.tour
{
	public abstract partial class XmlLineParser : ObjectJava
	{
		public String mTagName;
		public bool mStartTag;
		public bool mEndTag;
		/// <summary>
		/// The same Hashtable is passed to every onStartTag and cleared by later parseTag calls, so
		/// a caller that keeps it will see it change.
		/// </summary>
		public Hashtable mAttributes;

		public static void addElementNotEmpty(Vector<object> vec, String str)
		{
			if (str != null && StringEx.Length(str) > 0)
			{
				vec.addElement(str);
			}
		}

		private void initMembers()
		{
			mStartTag = false;
			mEndTag = false;
			mAttributes = new Hashtable();
		}

		/// <summary>
		/// Word lists look like ["a","href","=","x"]. A leading "/" marks an end tag and anything
		/// else a start tag; a trailing "/" also sets mEndTag, so ["br","/"] is both. Attributes
		/// are read as name, "=", value triples. An empty list leaves both flags false, so no
		/// callback fires.
		/// </summary>
		public virtual void parseTag(Vector<object> vec)
		{
			mTagName = "";
			mStartTag = false;
			mEndTag = false;

			if (vec.size() < 1)
			{
				return;
			}

			int startIndex = 0;
			int endIndex = vec.size();

			if (((String)vec.elementAt(startIndex)).Equals("/"))
			{
				mEndTag = true;
				startIndex++;
			}
			else
			{
				mStartTag = true;
			}
			if (((String)vec.elementAt(endIndex - 1)).Equals("/"))
			{
				mEndTag = true;
				endIndex--;
			}

			mTagName = (String)vec.elementAt(startIndex);
			startIndex++;

			mAttributes.clear();
			for (int i = startIndex; i < endIndex - 2; i += 3)
			{
				String name = (String)vec.elementAt(i);
				String value = (String)vec.elementAt(i + 2);
				mAttributes.put(name, value);
			}
		}

		public abstract void onStartTag(String tagname, Hashtable tag);
		public abstract void onEndTag(String tagname);
		public abstract void onTextFound(String txt);


		public virtual void load(String xmlData)
		{
			bool bInTagScope = false;
			char quoteChar = '\0';
			StringBuffer word = new StringBuffer();
			Vector<object> wordlist = new Vector<object>();
			int len = StringEx.Length(xmlData);
			for (int i = 0; i < len; i++)
			{
				char c = StringEx.charAt(xmlData, i);
				switch (c)
				{
				case '\n':
					continue;
				case '\r':
					continue;
				// Outside quotes, '<' flushes pending text, which is reported only if not blank
				// but is passed untrimmed.
				case '<':
				{
					if (quoteChar == '\0')
					{
						String txt = word.ToString();
						if (StringEx.Length(StringEx.trim(txt)) > 0)
						{
							onTextFound(txt);
						}
						word = new StringBuffer();
						bInTagScope = true;
					}
					else
					{
						word.append(c);
					}
				}
				break;
				case '>':
				{
					if (quoteChar == '\0')
					{
						addElementNotEmpty(wordlist, word.ToString());
						parseTag(wordlist);
						if (mStartTag)
						{
							onStartTag(mTagName, mAttributes);
						}
						if (mEndTag)
						{
							onEndTag(mTagName);
						}
						word = new StringBuffer();
						wordlist = new Vector<object>();
						bInTagScope = false;
					}
					else
					{
						word.append(c);
					}
				}
				break;
				case '/': //special
				{
					bool isEndTagSign = false;
					// A '/' counts as a tag sign only right after '<' or right before '>';
					// elsewhere, as in "a/b.png", it stays part of the word.
					if ((i > 0 && StringEx.charAt(xmlData, i - 1) == '<') || (i < len - 1 && StringEx.charAt(xmlData, i + 1) == '>'))
					{
						isEndTagSign = true;
					}

					if (!isEndTagSign)
					{
						word.append(c);
						break;
					}
					goto case ' ';
				}
				case ' ':
				// Inside a tag and outside quotes, spaces and '=' end the word; '=' and a tag '/'
				// become their own entries, while spaces do not. Elsewhere they are ordinary
				// characters.
				case '=': //quote char cannot be space or "=" so we can add the word.
				{
					if (bInTagScope && quoteChar == '\0')
					{
						addElementNotEmpty(wordlist, word.ToString());
						if (c != ' ')
						{ //append "=" und "/" //only write one element for the very same whitespaces.
							wordlist.addElement("" + c);
						}

						word = new StringBuffer();
					}
					else
					{
						word.append(c);
					}
				}
				break;
				// Quotes switch quoted mode on or off anywhere in the line and are never kept; the
				// other quote character inside is kept.
				case '"': //qouteChar cannot be qouteChar and no append of qouteChar, cause '\0' means outside
				{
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
						word.append(c);
					}
				}
				break;
				case '\'': //qouteChar cannot be qouteChar and no append of qouteChar, cause '\0' means outside
				{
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
						word.append(c);
					}
				}
				break;
				default:
				{
					word.append(c);
				}
				break;
				}
			}
			// Text left after the last tag, or the last word of an unclosed tag, is reported as it
			// is, without the blank check used at '<'.
			if (word.Length() > 0)
			{
				onTextFound(word.ToString());
			}
		}

		public XmlLineParser()
		{
			initMembers();
		}
	}
}
