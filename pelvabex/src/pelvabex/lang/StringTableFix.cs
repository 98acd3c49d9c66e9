/*
 * Holds shared character and string constants. isUmlaut is true for exactly the seven characters
 * mSs through mue, which are the German umlauts in both cases plus ß.
 */
namespace pelvabex.lang {

	using pelvabex.util;
	
	
	public class StringTableFix : java.lang.ObjectJava {
		public const char mSs = 'ß',
				mAe = 'Ä',
				mae = 'ä',
				mOe = 'Ö',
				moe = 'ö',
				mUe = 'Ü',
				mue = 'ü';

		public static bool isUmlaut( char ch ) {
			switch( ch ) {
				case mSs:
				case mAe:
				case mae:
				case mOe:
				case moe:
				case mUe:
				case mue:
					return true;
				default:
					return false; } }
		
		public const string mApemapProName = "ape@map Pro";
		public const string mApemapProNameShort = "ape@map Pro";
		public const string mTrue = "true";
		public const string mFalse = "false";
	
	}

}
