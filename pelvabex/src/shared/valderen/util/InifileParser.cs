/*
 * Parses INI-style text into a table of named sections, each holding key/value strings. The
 * file-name constructor runs a FileIo subclass whose process callback hands the opened stream to
 * fill. fill rebuilds Sections from scratch. Lines are read as ISO-8859-1 and trimmed, and a
 * bracketed line starts a new section that later key=value lines go into. Any other line,
 * including lines before the first section, is ignored. The typed getters on IniSection convert
 * the default to a string and parse it the same way as a stored value.
 */
using System;
using java.lang;
using java.util;
using java.io;

using shared.valderen.io;
using shared.valderen.lang;
using FileIo = pelvabex.io.FileIo;

namespace shared.valderen.util
{
	
	/// <summary> a simple ini file parser, that fills an inifile into memory.
	/// usage example: public void doDataExchange(byte[] configfile) { InifileParser
	/// txt= new InifileParser(); txt.fill(new java.io.ByteArrayInputStream(configfile));
	/// InifileParser.IniSection config = txt.getSection("Config"); String value=
	/// config.getValue("DefaultMode", "") ... }
	/// 
	/// </summary>
	public class InifileParser:ObjectJava
	{
		/// <summary>
		/// One section's name and its key-to-string table.
		/// </summary>
		public class IniSection:ObjectJava
		{
			public System.String SectionName;
			public java.util.Hashtable Values;

			public IniSection(System.String name)
			{
				SectionName = name;
				Values = new java.util.Hashtable();
			}
			
			/// <summary>
			/// Returns the stored string, or the default when the key is absent. Keys are matched
			/// exactly, with no case folding.
			/// </summary>
			public virtual System.String getValue(System.String key, System.String defaultValue)
			{
				System.String v = (System.String) Values.get(key);
				if (v != null)
				{
					return v;
				}
				return defaultValue;
			}

			/// <summary>
			/// A missing key parses the default's string form, so the default comes back. A present
			/// value is handed to IntegerJava.valueOf unchecked.
			/// </summary>
			public virtual int getValueInt(System.String key, int defaultValue)
			{
				System.String s = getValue(key, java.lang.StringJava.valueOf(defaultValue));

				return java.lang.IntegerJava.valueOf(s).intValue();
			}
			
			public virtual double getValueDouble(System.String key, double defaultValue)
			{
				System.String s = getValue(key, java.lang.StringJava.valueOf(defaultValue));

				return System.DoubleEx.doubleValue(java.lang.DoubleJava.valueOf(s));
			}
		}
		
		/// <summary>
		/// Maps section names to IniSection. It is null until fill runs and replaced on every fill.
		/// </summary>
		public java.util.Hashtable Sections;
		
		/// <summary>
		/// Parsing is delegated to FillFromFileIo, whose process override calls fill with the
		/// stream FileIo supplies.
		/// </summary>
		public InifileParser(string fileName)
		{
			new FillFromFileIo(fileName, this).process();
		}

		/// <summary>
		/// Keeps the parser to fill. Each constructor forwards its leading arguments to the
		/// matching FileIo constructor.
		/// </summary>
		public class FillFromFileIo : FileIo
		{
			private InifileParser This_xx_InifileParser_0;
			public FillFromFileIo(System.String p0, InifileParser This_xx_InifileParser_0)
				: base(p0)
			{
				this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
			}

			public FillFromFileIo(System.String p0, int p1, int p2, InifileParser This_xx_InifileParser_0)
				: base(p0, p1, p2)
			{
				this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
			}

			public FillFromFileIo(System.String p0, int p1, InifileParser This_xx_InifileParser_0)
				: base(p0, p1)
			{
				this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
			}

			public FillFromFileIo(System.String p0, int p1, object p2, InifileParser This_xx_InifileParser_0)
				: base(p0, p1, p2)
			{
				this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
			}

			public override void process(InputStream istream, OutputStream os, object context)
			{
				This_xx_InifileParser_0.fill(istream);
			}
		}
		
		/// <summary>
		/// Returns null for an unknown name, or if fill has not run yet.
		/// </summary>
		public virtual InifileParser.IniSection getSection(System.String sectionName)
		{
			return (IniSection) Sections.get(sectionName);
		}
		
		public virtual void fill(java.io.InputStream istr)
		{
			
			// A new table is created on every call, so a second fill discards the earlier
			// sections.
			Sections = new java.util.Hashtable();
			
            BufferedReader2 br = new BufferedReader2(new java.io.InputStreamReader(istr, "ISO-8859-1"));
				
			IniSection section = null;
			
			while (true)
			{
				System.String line = br.readLine();
				if (line == null)
					break;
				line = StringEx.trim(line);
				
				// For "[Config]", the two substrings strip the brackets to give "Config". A
				// repeated section name replaces the earlier section in the table.
				if (StringEx.startsWith(line, "[") && StringEx.endsWith(line, "]"))
				{
					System.String name = StringEx.substring(line, 1);
					name = StringEx.substring(name, 0, StringEx.Length(name) - 1);
					
					section = new IniSection(name);
					Sections.put(section.SectionName, section);
					continue;
				}
				
				if (section != null)
				{
					// Only the first '=' splits, so "a=b=c" stores key "a" with value "b=c". Key
					// and value are not trimmed. A line starting with '=' (d == 0) or without '='
					// is skipped. Comment lines are not recognised, so ";a=b" is stored under key
					// ";a". A repeated key overwrites the earlier value.
					int d = StringEx.indexOf(line, '=');
					if (d > 0)
					{
						System.String key = StringEx.substring(line, 0, d);
						System.String value = StringEx.substring(line, d + 1);
						section.Values.put(key, value);
						continue;
					}
				}
			}
		}

		/// <summary>
		/// Same callback as FillFromFileIo: process passes its stream to fill on the held parser.
		/// </summary>
		public class FileIo__2 : FileIo
		{
			private InifileParser This_xx_InifileParser_0;
			public FileIo__2(System.String p0, InifileParser This_xx_InifileParser_0)
				: base(p0)
			{
				this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
			}

			public FileIo__2(System.String p0, int p1, int p2, InifileParser This_xx_InifileParser_0)
				: base(p0, p1, p2)
			{
				this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
			}

			public FileIo__2(System.String p0, int p1, InifileParser This_xx_InifileParser_0)
				: base(p0, p1)
			{
				this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
			}

			public FileIo__2(System.String p0, int p1, object p2, InifileParser This_xx_InifileParser_0)
				: base(p0, p1, p2)
			{
				this.This_xx_InifileParser_0 = This_xx_InifileParser_0;
			}

			public override void process(InputStream istream, OutputStream os, object context)
			{
				This_xx_InifileParser_0.fill(istream);
			}
		}
	}
}
