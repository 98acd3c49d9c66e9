using System;
using java.lang;

namespace shared.valderen.sound
{
    /// <summary>
    /// Container für Soundfiles die evtl in mehreren Sprachen vorliegen.
    /// Die Sprache wird anhand der als Parameter beim Zugriff übergebenen Sprache bestimmt.
    /// </summary>
    public class MultiLangSoundFile : ObjectJava
    {
		public const string LangDefault = null;
		public const string LangDe = "de";
		public const string LangEn = "en";
		
		public class Rec : ObjectJava
		{
			public string mLang;
			public string mFile;
			public Rec(string lang, string file) { mLang = lang; mFile = file; }
		}
		
		public MultiLangSoundFile.Rec[] mEntries;
		
		public MultiLangSoundFile(MultiLangSoundFile.Rec[] entries)
		{
			mEntries = entries;
		}
		
		public MultiLangSoundFile(string defaultFile)
		{
			mEntries = new MultiLangSoundFile.Rec[] { new Rec(null, defaultFile) };
		}		
		
		public virtual bool isDefault(string file)
		{
			// Null is treated as the default, and so is any file listed in any language entry.
			if(file == null)return true; // null bedeutet bei einem Sound immer default Sound.
			if(mEntries != null)
			{
				foreach(Rec r in mEntries)
				{
					if(r.mFile != null && r.mFile.Equals(file)) return true;
				}
			}
			return false;
		}
		
		public virtual string getFile(string langCode)
		{
			if(langCode != null)
			{
				// Language codes are stored in lowercase, so the code is lowercased before
				// comparing.
				langCode = StringEx.toLowerCase(langCode);
				foreach(Rec r in mEntries)
				{
					if(r.mLang != null && r.mLang.Equals(langCode))
					{
						return r.mFile;
					}
				}
			}
			// Falls back to the first entry, so that entry must be the default and mEntries must
			// not be empty.
			return mEntries[0].mFile; // Wenn keine sprachspezifischen Sounds vorhanden sind *muss* mindestens der Default da sein.
		}
	
		public virtual string getFile()
		{
			return getFile(global::valderen.platform.Platform.Instance.getCurrentLanguage());
		}

	}	    
}
