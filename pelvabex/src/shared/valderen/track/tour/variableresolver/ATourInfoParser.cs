using StringTable = shared.valderen.langjava.StringTable;

namespace shared.valderen.track.tour.variableresolver
{
	/// <summary>
	/// Base of the parsers of a tour's info page: the names of the variables they resolve, and the
	/// difficulty (the number of "on" marks) in words.
	/// </summary>
	public abstract class ATourInfoParser : java.lang.ObjectJava, ITourVariableResolver
	{
		public const string ID = "id";
		public const string TOURTYPE = "tourtype";
		public const string TITLE = "title";
		public const string DESCRIPTION = "description";
		public const string HEIGHTMETERS = "heightmeters";
		public const string LENGTH = "length";
		public const string DURATION = "duration";
		public const string HARDNESS = "hardness";
		public const string RATING = "rating";
		public const string IMAGECOUNT = "imagecount";
		public const string WWW_INFO_URL = "wwwinfourl";

		public abstract string getVariable(string variableName);

		/// <summary>
		/// One mark is easy, two medium, three or more hard; null when none was found.
		/// </summary>
		public static string hardnessToString(int marks)
		{
			if (marks < 0)
			{
				return null;
			}
			if (marks <= 1)
			{
				return StringTable.mDifficultyLeicht;
			}
			return marks == 2 ? StringTable.mDifficultyMittel : StringTable.mDifficultySchwer;
		}
	}
}
