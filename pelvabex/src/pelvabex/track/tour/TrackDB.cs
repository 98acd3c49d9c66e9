using javax.microedition.lcdui;
using shared.valderen.util;
using shared.valderen.track.tour.searchtypes;
using Icons = pelvabex.util.Icons;

namespace pelvabex.track.tour
{
	/// <summary>
	/// The track (tour) types by their index, as TrackItem.mTypeIdx and Track.mTypeIdx hold it:
	/// TYPE_EX[0] their names, TYPE_EX[1] their icons (the TourType of that index).
	/// </summary>
	public class TrackDB : java.lang.ObjectJava
	{
		public static string[][] TYPE_EX = buildTypes();

		private static string[][] buildTypes()
		{
			int n = TourType.all.size();
			string[][] types = new string[][] { new string[n], new string[n] };
			for (int i = 0; i < n; i++)
			{
				TourType type = TourType.fromIndex(i);
				types[0][i] = type.ToString();
				types[1][i] = type.getIcon();
			}
			return types;
		}

		/// <summary>
		/// The type's list icon, greyed for a tour the user may not open; null for an index without
		/// type.
		/// </summary>
		public static Image getTypeIcon(int typeIdx, bool disabled)
		{
			if (typeIdx < 0 || typeIdx >= TYPE_EX[1].Length)
				return null;
			return Icons.getIcon(Icons.mIconStyleSet.ListsStyle, disabled ? IconState.Disabled : IconState.Default, TYPE_EX[1][typeIdx]);
		}

		/// <summary>
		/// The type's name; empty for an index without type.
		/// </summary>
		public static string getTypeString(int typeIdx)
		{
			if (typeIdx < 0 || typeIdx >= TYPE_EX[0].Length)
				return "";
			return TYPE_EX[0][typeIdx];
		}
	}
}
