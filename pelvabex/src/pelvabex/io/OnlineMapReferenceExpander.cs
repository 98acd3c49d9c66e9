using shared.valderen.util;

namespace pelvabex.io {
	/// <summary>
	/// Finds the local atlases of online maps: a map named NAME is kept in its own folder below
	/// the maps folder, NAME/atlas.mf, once loaded.
	/// </summary>
	public class OnlineMapReferenceExpander : java.lang.ObjectJava {
		public const string ATLAS_MANIFEST = "atlas.mf";

		/// <summary>
		/// The atlas files (as file URLs) of those references whose map lies below mapPath; maps
		/// not loaded yet are left out.
		/// </summary>
		public static VectorNS<string> expand(string mapPath, VectorNS<OnlineMapReference> links) {
			VectorNS<string> ret = new VectorNS<string>();
			for (int i = 0; i < links.size(); i++) {
				string atlas = FileIo.combinePath(FileIo.combinePath(mapPath, links.elementAt(i).getName()), ATLAS_MANIFEST);
				if (FileIo.exists(atlas)) {
					ret.addElement(atlas);
				}
			}
			return ret;
		}
	}
}
