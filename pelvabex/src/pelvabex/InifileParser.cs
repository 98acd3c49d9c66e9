/*
 * Parses INI-style text into named sections of key/value strings. The constructor hands the file
 * name to a FileIo subclass, whose process override passes the opened stream on to fill. fill
 * reads line by line, starts a new IniSection at each bracketed header and adds key=value pairs to
 * the current one. Lines before the first header are dropped. Values stay as text in
 * java.util.Hashtable tables and are converted only when getValueInt or getValueDouble asks for
 * them.
 */
namespace pelvabex
{
	namespace util
	{
        using java.io;
        using pelvabex.io;
        using java.lang;
        using java.util;

        /// <summary>
        /// Reads an INI file at construction; sections are looked up by exact name.
        /// </summary>
        public class InifileParser :java.lang.ObjectJava
        {
            /// <summary>
            /// Maps section name to IniSection; the table is only created inside fill, so
            /// getSection needs fill to have run first.
            /// </summary>
            public java.util.Hashtable Sections;

            public InifileParser(string fileName)
            {
                // The helper object is not kept; all that matters is its call back into this
                // parser's fill.
                new FillFromFileIo(fileName, this).process();
            }

            //$ADD virtual(this, InifileParser, getSection)
            public virtual IniSection getSection(string sectionName)
            {

                // Returns null for an unknown section.
                return (IniSection)this.Sections.get(sectionName);
            }

            //$ADD virtual(this, InifileParser, fill)
            public virtual void fill(java.io.InputStream istr)
            {
                // Each fill replaces all sections read before.
                this.Sections = new java.util.Hashtable();
                // readLine returns null at the end of the stream, which ends the loop below.
                BufferedReader2 d = new BufferedReader2(new java.io.InputStreamReader(istr));

                // No section is current until the first header, so key lines above it are ignored.
                IniSection actIniSection = (IniSection)null;
                while (true)
                {
                    string zeile = d.readLine();
                    if (zeile == null)
                        break;

                    // Trimming first lets indented headers and keys be recognised; a blank line
                    // becomes empty and has no '=', so it is skipped.
                    zeile = System.StringEx.trim(zeile);
                    // "[main]" becomes section "main"; a repeated section name replaces the
                    // earlier one.
                    if (System.StringEx.startsWith(zeile, "[") && System.StringEx.endsWith(zeile, "]"))
                    {
                        // Only the outer brackets are stripped: "[ a ]" gives section " a " with
                        // its inner spaces, and "[]" gives an empty name.
                        string sectionName = System.StringEx.substring(zeile, 1);
                        sectionName = System.StringEx.substring(sectionName, 0, System.StringEx.Length(sectionName) - 1);
                        actIniSection = new IniSection(sectionName);
                        this.Sections.put(actIniSection.SectionName, actIniSection);
                    }
                    else if (actIniSection != null)
                    {
                        // indexOf finds the first '=', so "url=a=b" gives key "url" and value
                        // "a=b".
                        int gleichIndex = System.StringEx.indexOf(zeile, '=');
                        // Lines without '=' or starting with it are skipped; key and value are not
                        // trimmed, so "a = 1" gives key "a " and value " 1".
                        if (gleichIndex > 0)
                        {
                            string keyName = System.StringEx.substring(zeile, 0, gleichIndex);
                            string keyValue = System.StringEx.substring(zeile, gleichIndex + 1);
                            // A repeated key within one section overwrites the earlier value.
                            actIniSection.Values.put(keyName, keyValue);
                        }
                    }
                }
            }

            /// <summary>
            /// One bracketed section: its name as written between the brackets and its raw
            /// key/value strings.
            /// </summary>
            public class IniSection : java.lang.ObjectJava
            {
                public string SectionName;
                public java.util.Hashtable Values;
                public IniSection(string name)
                {
                    this.SectionName = name;
                    this.Values = new java.util.Hashtable();
                }

                //$ADD virtual(this, IniSection, getValue)
                public virtual string getValue(string key, string defaultValue)
                {
                    string value2 = (string)this.Values.get(key);
                    // Only a missing key falls back; a key with an empty value ("k=") returns ""
                    // rather than the default.
                    if (value2 != null)
                    {
                        return value2;
                    }
                    return defaultValue;
                }
                
                //$ADD virtual(this, IniSection, getValueInt)
                public virtual int getValueInt(string key, int defaultValue)
                {
                    // Default goes through text so missing keys parse the same way; a non-numeric
                    // value throws.
                    string v = this.getValue(key, java.lang.StringJava.valueOf(defaultValue));
                    // Because keys are untrimmed, "n = 7" stores " 7" under "n ", so
                    // getValueInt("n", 0) finds no key "n" and returns 0 from the default text
                    // "0".
                    return java.lang.IntegerJava.valueOf(v).intValue();
                }

                //$ADD virtual(this, IniSection, getValueDouble)
                public virtual double getValueDouble(string key, double defaultValue)
                {
                    // The default is turned into text and parsed back, so a missing key returns
                    // the default as read from StringJava.valueOf's text.
                    string v = this.getValue(key, java.lang.StringJava.valueOf(defaultValue));
                    return System.DoubleEx.doubleValue(java.lang.DoubleJava.valueOf(v));
                }
            } //IniSection
            /// <summary>
            /// Feeds the opened file stream into fill.
            /// </summary>
            public class FillFromFileIo : pelvabex.io.FileIo
            {
                /// <summary>
                /// The parser that created this helper; process hands it the stream.
                /// </summary>
                private InifileParser This_xx_InifileParser_0;
                public FillFromFileIo(string p0, InifileParser This_xx_InifileParser_0)
                    : base(p0)
                {
                    this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
                }

                /// <summary>
                /// These constructors pass their leading arguments straight to the matching FileIo
                /// base constructors and keep the parser.
                /// </summary>
                public FillFromFileIo(string p0, int p1, InifileParser This_xx_InifileParser_0)
                    : base(p0, p1)
                {
                    this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
                }

                public FillFromFileIo(string p0, int p1, int p2, InifileParser This_xx_InifileParser_0)
                    : base(p0, p1, p2)
                {
                    this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
                }

                public FillFromFileIo(string p0, int p1, object p2, InifileParser This_xx_InifileParser_0)
                    : base(p0, p1, p2)
                {
                    this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
                }

                /// <summary>
                /// Only the input stream is used; os and context are ignored, and all parsing
                /// happens in fill.
                /// </summary>
                public override void process(java.io.InputStream istream, java.io.OutputStream os, object context)
                {
                    This_xx_InifileParser_0.fill(istream);
                }
            }
            /// <summary>
            /// Same shape as FillFromFileIo: its process override also passes the stream to the
            /// parser's fill.
            /// </summary>
            public class FileIo__2 : pelvabex.io.FileIo
            {
                private InifileParser This_xx_InifileParser_0;
                public FileIo__2(string p0, InifileParser This_xx_InifileParser_0)
                    : base(p0)
                {
                    this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
                }

                public FileIo__2(string p0, int p1, InifileParser This_xx_InifileParser_0)
                    : base(p0, p1)
                {
                    this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
                }

                public FileIo__2(string p0, int p1, int p2, InifileParser This_xx_InifileParser_0)
                    : base(p0, p1, p2)
                {
                    this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
                }

                public FileIo__2(string p0, int p1, object p2, InifileParser This_xx_InifileParser_0)
                    : base(p0, p1, p2)
                {
                    this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
                }

                public override void process(java.io.InputStream istream, java.io.OutputStream os, object context)
                {
                    This_xx_InifileParser_0.fill(istream);
                }
            }

        } //class
    } //package
} //package
