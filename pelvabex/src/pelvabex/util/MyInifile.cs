/*
 * Parses INI-style text into mSections, a table from section name to a MyHashtableKeepOrder of
 * key/value strings. reader.readProperty yields one-element arrays for section headers and
 * two-element arrays for entries, and keys before any header go to "global". The file constructor
 * opens the path through Connector and closes both the stream and the connection when done.
 */
using System;

using java.io;

using shared.valderen.util;
using shared.valderen.io;

using javax.microedition.io;
using javax.microedition.io.file;

namespace pelvabex.util
{
	public class MyInifile : java.lang.ObjectJava
	{
		public MyHashtable mSections;

		void initMembers()
		{
			mSections = new MyHashtable();
		}
		
		/**
		* Load INI file, 
		*/
		public MyInifile(String file_name)
		{
			initMembers();
			
			if (file_name == null)
			{
				throw new java.lang.IllegalArgumentException("load(file_name) - file_name==null!");
			}
			
			FileConnection fc = (FileConnection) Connector.open(file_name, Connector.READ);
			if (!fc.exists())
			{
				throw new java.lang.RuntimeException("MyInifile(\"" + file_name + "\") does not exist!");
			}
			
			InputStream dis = null;
			try
			{
				dis = fc.openInputStream();
				load(new BufferedReader2(dis));
			}
			catch (System.Exception e)
			{
				throw e;
			}
			finally
			{
				if (dis != null)
					dis.close();
				
				if (fc != null)
					fc.close();
			}
		}
		
		public MyInifile(InputStream is2)
		{
			initMembers();
			
			load(new BufferedReader2(is2));
		}

		public MyInifile(BufferedReader2 reader)
		{
			initMembers();
			
			load(reader);
		}

		public virtual void load(BufferedReader2 reader)
		{
			String[] keyValue = null;
			String curSection = "global";
			MyHashtable curHashtable = null;
			
			while ((keyValue = reader.readProperty()) != null)
			{
				if (keyValue.Length == 1)
				{
					// Lines starting with "--end--" are skipped and do not end the current
					// section.
					if (!keyValue[0].StartsWith("--end--"))
					{
						curSection = keyValue[0];
						curHashtable = null;
					}
					continue;
				}
				// A section's table is created on its first key, so a header with no keys is never
				// stored; a repeated header puts a new table under the same name.
				if (curHashtable == null)
				{
					curHashtable = new MyHashtableKeepOrder();
					mSections.put(curSection, curHashtable);
				}
				curHashtable.put(keyValue[0], keyValue[1]);
			}
		}

		public virtual MyHashtable getSection(String section_name)
		{
			// Returns null when the section does not exist.
			return (MyHashtableKeepOrder) mSections.get(section_name);
		}

		public virtual String getString(String section_name, String value_name)
		{
			MyHashtable section = getSection(section_name);
			if (section != null)
			{
				return (String) section.get(value_name);
			}
			return null;
		}
	}
}
