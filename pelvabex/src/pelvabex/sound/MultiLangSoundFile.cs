/*
 * Maps language codes to sound file names, with the first entry serving as the fallback for an
 * unknown or absent language.
 */
namespace pelvabex.sound {
    using System;
    using valderen.platform;
    
    public class MultiLangSoundFile : java.lang.ObjectJava {
        
        /// <summary>
        /// null marks an entry that has no language.
        /// </summary>
        public const string LangDefault = null;
        
        public const string LangDe = "de";
        
        public const string LangEn = "en";
        
        public MultiLangSoundFile.Rec[] mEntries;
        
        public MultiLangSoundFile(MultiLangSoundFile.Rec[] entries) {
            this.mEntries = entries;
        }
        
        /// <summary>
        /// Makes a single entry with no language, which every lookup falls back to.
        /// </summary>
        public MultiLangSoundFile(string defaultFile) {
            this.mEntries = new MultiLangSoundFile.Rec[] {
                    new MultiLangSoundFile.Rec(null, defaultFile)};
        }
        
        /// <summary>
        /// Returns true for a null name and for a name equal to any entry's file.
        /// </summary>
        public virtual bool isDefault(string file) {
            if ((file == null)) {
                return true;
            }
            if ((this.mEntries != null)) {
                MultiLangSoundFile.Rec[] tempArray1 = this.mEntries;
                for (int tempIndex2 = 0; (tempIndex2 < tempArray1.Length); tempIndex2 = (tempIndex2 + 1)) {
                    MultiLangSoundFile.Rec e = tempArray1[tempIndex2];
                    if (((e.mFile != null) && e.mFile.Equals(file))) {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// The input code is lowercased but stored codes aren't, so entries must use lowercase
        /// codes. The first matching entry wins, otherwise entry 0 is used. E.g. with entries
        /// (null,"a") and ("de","b"), "DE" gives "b", while "fr" or null gives "a". An empty entry
        /// array throws.
        /// </summary>
        public virtual string getFile(string langCode) {
            if ((langCode != null)) {
                langCode = System.StringEx.toLowerCase(langCode);
                MultiLangSoundFile.Rec[] tempArray1 = this.mEntries;
                for (int tempIndex2 = 0; (tempIndex2 < tempArray1.Length); tempIndex2 = (tempIndex2 + 1)) {
                    MultiLangSoundFile.Rec e = tempArray1[tempIndex2];
                    if (((e.mLang != null) && e.mLang.Equals(langCode))) {
                        return e.mFile;
                    }
                }
            }
            return this.mEntries[0].mFile;
        }
        
        public virtual string getFile() {
            return this.getFile(Platform.Instance.getCurrentLanguage());
        }
        
        public class Rec : java.lang.ObjectJava {
            
            public string mLang;
            
            public string mFile;
            
            public Rec(string lang, string file) {
                this.mLang = lang;
                this.mFile = file;
            }
        }
    }
}
