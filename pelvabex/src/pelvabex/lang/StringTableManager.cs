/*
 * Loads the string table for a language by instantiating a class whose name is built from the
 * language code, and falls back to English when that fails. LoadStrings does this for the
 * platform's current language when it is constructed, and logs the elapsed milliseconds when
 * logging is on.
 */
using System;
using shared.valderen.lang;

namespace pelvabex.lang
{
	
	using Log = shared.valderen.util.Log;
	using Platform = valderen.platform.Platform;
	
	public class StringTableManager:java.lang.ObjectJava
	{
		public const System.String PROPERTY_LANGUAGE = "language";

		public class LoadStrings : java.lang.ObjectJava
		{
			public LoadStrings()
			{
				long startTime = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				switchLanguage(Platform.Instance.getCurrentLanguage());
				long endTime = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				if (Log.LOG)
				{
					Log.logError("#StringTableManager::LoadStrings - done in " + (endTime - startTime) + " ms!");
				}
			}
		}
		
		public static bool switchLanguage(System.String lang)
		{
			// The check uses lang before upper-casing, so it matches StringTable.mLanguage only
			// when the casing agrees.
			if (StringTable.mLanguage.Equals(lang))
			{
				return true;
			}
			lang = lang.ToUpper();
			// Example: "de" becomes shared.valderen.lang.StringTableImpl_DE.
			System.String clsName = "shared.valderen.lang.StringTableImpl_" + lang;
			try
			{
				long startTime = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                java.lang.Class strings = java.lang.Class.forName(clsName);
				// The instance is not kept; it is created only for what its constructor does.
				strings.newInstance();
				long endTime = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				if (Log.LOG)
				{
					Log.logError("#StringTableManager::switchLanguage - " + lang + " done in " + (endTime - startTime) + " ms!");
				}
				return true;
			}
			catch (System.Exception thr)
			{
				Log.logErrorNoUi("switchLanguage failed \"" + clsName + "\"!", thr);
				// Any failure retries once with EN; if EN fails too, the nested call returns false
				// and the recursion stops.
				if (!lang.Equals("EN"))
				{
					return switchLanguage("EN");
				}
				return false;
			}
		}
	}
}
