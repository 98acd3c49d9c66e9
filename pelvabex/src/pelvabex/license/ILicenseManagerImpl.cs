/*
 * Builds every licensable content once as a shared static ContentIdAndStatus and collects them in
 * All, which the licence manager scans to find a content by id and to reset every status. Static
 * fields initialise in textual order, so All must stay below the fields it lists; placed above
 * them it would hold nulls.
 */
using shared.valderen.util;

namespace pelvabex.license
{
	/// <summary>
	/// The contents a licence can be bought for. Each id is the SHA-1 of the constant's name: a
	/// distinct 20-byte id of this program, which no licence issued elsewhere carries.
	/// </summary>
	public class ILicenseManagerImpl : java.lang.ObjectJava
	{
		/// <summary>
		/// Each content is a single shared object whose cached licence status and waiting plugins
		/// the licence manager reads and resets, so code must use these fields and not build equal
		/// copies.
		/// </summary>
		public static ContentIdAndStatus ContentIdApemap = create("ContentIdApemap");
		public static ContentIdAndStatus ContentIdTourenService = create("ContentIdTourenService");
		public static ContentIdAndStatus ContentIdMap3D = create("ContentIdMap3D");
		public static ContentIdAndStatus ContentIdFreeOnlineMaps = create("ContentIdFreeOnlineMaps");
		public static ContentIdAndStatus PluginOverlay = create("PluginOverlay");

		public static ContentIdAndStatus KompassOnlineMapInternal = create("KompassOnlineMapInternal");
		public static ContentIdAndStatus KompassOnlineMapAll = create("KompassOnlineMapAll");
		public static ContentIdAndStatus KompassOnlineMapDE = create("KompassOnlineMapDE");
		public static ContentIdAndStatus KompassOnlineMapAT = create("KompassOnlineMapAT");
		public static ContentIdAndStatus KompassOnlineMapIT = create("KompassOnlineMapIT");
		public static ContentIdAndStatus KompassKorsika = create("KompassKorsika");
		public static ContentIdAndStatus KompassToscana = create("KompassToscana");
		public static ContentIdAndStatus KompassMadeira = create("KompassMadeira");

		public static ContentIdAndStatus SwissMapInternal = create("SwissMapInternal");
		public static ContentIdAndStatus SwissMapNw = create("SwissMapNw");
		public static ContentIdAndStatus SwissMapNe = create("SwissMapNe");
		public static ContentIdAndStatus SwissMapSe = create("SwissMapSe");
		public static ContentIdAndStatus SwissMapSw = create("SwissMapSw");

		public static ContentIdAndStatus AustrianMap = create("AustrianMap");
		public static ContentIdAndStatus AustrianMapTelering = create("AustrianMapTelering");
		public static ContentIdAndStatus AustrianMapTmobile = create("AustrianMapTmobile");

		/// <summary>
		/// Every content above, for the look-up by content id.
		/// </summary>
		public static ContentIdAndStatus[] All = new ContentIdAndStatus[] {
			ContentIdApemap, ContentIdTourenService, ContentIdMap3D, ContentIdFreeOnlineMaps, PluginOverlay,
			KompassOnlineMapInternal, KompassOnlineMapAll, KompassOnlineMapDE, KompassOnlineMapAT, KompassOnlineMapIT,
			KompassKorsika, KompassToscana, KompassMadeira,
			SwissMapInternal, SwissMapNw, SwissMapNe, SwissMapSe, SwissMapSw,
			AustrianMap, AustrianMapTelering, AustrianMapTmobile };

		/// <summary>
		/// The id depends only on the name string, so changing the string passed here changes the
		/// content's id, and licences issued for the old id no longer match it.
		/// </summary>
		private static ContentIdAndStatus create(string name)
		{
			using (System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create())
			{
				// The UTF-8 bytes of the name are hashed, and SHA-1 always gives 20 bytes,
				// whatever the name's length.
				return new ContentIdAndStatus(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(name)));
			}
		}
	}
}
