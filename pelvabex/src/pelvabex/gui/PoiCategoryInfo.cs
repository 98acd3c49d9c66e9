/*
 * Keeps a static registry of point-of-interest categories. Each instance adds itself to a shared
 * list when it is constructed, so the order of the three static fields fixes the list order.
 * Static helpers map between list index, numeric category and display name, and fall back to the
 * first entry on unknown input.
 */
using pelvabex.util;
using shared.valderen.util;
using pelvabex.lang;
using shared.valderen.lang;

namespace pelvabex.gui {
	public class PoiCategoryInfo : java.lang.ObjectJava {

		public static VectorNS<PoiCategoryInfo> mAllCategories = new VectorNS<PoiCategoryInfo>();

		public static PoiCategoryInfo Waypoint = new PoiCategoryInfo(0, StringTable.mPoiCategoryWaypoint);
		public static PoiCategoryInfo Building = new PoiCategoryInfo(1, StringTable.mPoiCategoryBuildingName);
		public static PoiCategoryInfo ViewPoint = new PoiCategoryInfo(2, StringTable.mPoiCategoryViewPoint);

		public string mDisplayName;
		public int mCategory;

		/// <summary>
		/// The instance registers itself before its fields are set, so its list index equals
		/// construction order; Waypoint is index 0.
		/// </summary>
		internal PoiCategoryInfo(int category, string name) {
			PoiCategoryInfo.mAllCategories.addElement(this);

			mCategory = category;
			mDisplayName = name;
		}

		public virtual string getDisplayName() {
			return mDisplayName;
		}

		public virtual int getCategory() {
			return mCategory;
		}

		public static IVectorNsRead<PoiCategoryInfo> getAll() {
			return mAllCategories;
		}

		public static string[] getCategoryNames() {
			IVectorNsRead<PoiCategoryInfo> a = getAll();

			string[] result = new string[a.size()];

			for (int i = 0; i < result.Length; i++) {
				result[i] = a.elementAt(i).getDisplayName();
			}

			return result;
		}

		public static int getIndexByCategory(int category) {
			for (int i = 0; i < PoiCategoryInfo.mAllCategories.size(); i++) {
				if (PoiCategoryInfo.mAllCategories.elementAt(i).getCategory() == category) {
					return i;
				}
			}

			// An unknown category maps to index 0 rather than to a failure value.
			return 0;
		}

		public static PoiCategoryInfo getByIndex(int idx) {
			// An index at or past the end returns the first entry; for example, getByIndex(5)
			// returns Waypoint.
			if (PoiCategoryInfo.mAllCategories.size() > idx) {
				return PoiCategoryInfo.mAllCategories.elementAt(idx);
			} else {
				return PoiCategoryInfo.mAllCategories.elementAt(0);
			}
		}
	}

}
