/*
 * Switches the program's user texts to English by assigning an English string to each public
 * static text field of StringTable inside the constructor. The only shared state is those static
 * fields, so every later reader of StringTable gets the English value. The German initializers run
 * before any StringTable field is first accessed, so they cannot overwrite these assignments
 * afterwards. A text that a caller copied into its own variable before construction stays German.
 */
using System;

namespace shared.valderen.langjava
{ 
	/// <summary>
	/// Constructing this class switches the shared StringTable to English for the whole process; it
	/// returns no table of its own.
	/// </summary>
	public class StringTableImpl_EN : java.lang.ObjectJava
	{
		/// <summary>
		/// Each statement writes one field and reads nothing back, so constructing twice leaves the
		/// same English values; no code here restores the German texts.
		/// </summary>
		public StringTableImpl_EN() : base()
		{
			StringTable.mRalrivelTest = "Super duper!";
			StringTable.mRalrivelTest2 = "Super duper! 1";

			// The general texts come first, in the same sequence as the fields of StringTable, so
			// comparing the two lists shows a missing entry.
			StringTable.mProperty = "Property";
			StringTable.mNotFound = "Not found";
			StringTable.mNotAWholeNumber = "is not an integer";
			StringTable.mNotANumber = "is not a number! (Wrong decimal separator?)";
			StringTable.mTrack_InfoText = "[Press key] for details";
			// The German text is already Start, but the field is still assigned to keep the
			// one-assignment-per-field pattern.
			StringTable.mNavStart = "Start";
			StringTable.mNavEnd = "End";
			StringTable.mNavStartTour = "Start, Tour Info";
			StringTable.mCanceledByUser = "Canceled by the user";
			StringTable.mSortAscending = "Ascending";
			StringTable.mSortDescending = "Descending";
			StringTable.mSortByName = "By name";
			StringTable.mSortByDate = "By Date";
			StringTable.mDifficultyEgal = "whatever";
			StringTable.mDifficultyLeicht = "easy";
			StringTable.mDifficultyMittel = "medium";
			StringTable.mDifficultySchwer = "hard";
			// The four distance labels are written with their German values unchanged, again
			// keeping one assignment for each field.
			StringTable.mDifficulty5km = "5 km";
			StringTable.mDifficulty20km = "20 km";
			StringTable.mDifficulty50km = "50 km";
			StringTable.mDifficulty100km = "100 km";
			// Duration labels in the same order as the German ones.
			StringTable.mDifficulty1h = "up to 1h";
			StringTable.mDifficulty2h = "up to 2h";
			StringTable.mDifficulty4h = "up to 4h";
			StringTable.mDifficulty4hmore = "more than 4 hours";
			StringTable.mSearchModeAktuelleKartenPos = "Current map position";
			StringTable.mSearchModeAktuelleGpsPos = "Current GPS position";
			StringTable.mSearchModeTourenName = "Tour Name";
			StringTable.mSearchModeOrtsName = "Place name";
			StringTable.mSortName = "Name";
			// The sort labels are stored exactly as written, including lower-case distance beside
			// capitalised Name, because this constructor does no case conversion.
			StringTable.mSortDistance = "distance";
			StringTable.mSortDifficulty = "Difficulty";
			StringTable.mSortHohe = "Altitude";
			StringTable.mSortErlebnis = "Recreational value";
			// The English error texts use single quotes where the German ones use escaped double
			// quotes; the @ markers must stay in the same order.
			StringTable.mError_0021 = "0021 Could not open file! '@'";
			StringTable.mError_0049 = "0049 File Not found: '@'!";
			StringTable.mError_0051 = "0051 Rename directory '@' failed!\nDirectory not found!";
			StringTable.mError_0085 = "0085 Track :: checktype (@) Invalid type!";
			// Two @ markers: first the requested point number, then the maximum.
			StringTable.mError_0086 = "0086 getTrackPoint (nr = @) argument out of range, max: @";
			// The four-digit code at the start of each error text matches the German text, so a
			// message can be matched to its code in either language.
			StringTable.mError_0088 = "0088 Saving a track, Which was downloaded with preview is not allowed!";
			StringTable.mError_0089 = "0089 Illegal token in startsection '@'";
			StringTable.mError_0090 = "0090 Track.sectiontype2str (@)";
			StringTable.mError_0091 = "0091 Autosave failed!";
			StringTable.mError_0101 = "0101 TrackPoint - str == null";
			StringTable.mError_0102 = "0102 TrackPoint ('@') no part found!";
			StringTable.mError_0103 = "0103 TrackPoint - '@' not a vector with dimensions 2-4!";
			// Codes 0126 and 0127 differ only in the bracketed word, Binary versus String.
			StringTable.mError_0126 = "0126 Invalid track point! (Binary)";
			StringTable.mError_0127 = "0127 Invalid track point! (String)";
			// Category and sport names follow the field list of StringTable one to one.
			StringTable.mPoiCategory_Waypoint = "Waypoint";
			StringTable.mPoiCategory_DestinationPt = "Endpoint";
			StringTable.mPoiCategory_Navpoint = "Navigation point";
			StringTable.mPoiCategory_Camera = "Webcam";
			StringTable.mPoiCategory_Peak = "Peak";
			StringTable.mPoiCategory_AlpineHut = "Hut";
			StringTable.mPoiCategory_Capital = "Capital";
			StringTable.mPoiCategory_City = "City";
			StringTable.mPoiCategory_Town = "Town";
			StringTable.mPoiCategory_Village = "Village";
			StringTable.mPoiCategory_Parking = "Parking lot";
			StringTable.mPoiCategory_Restaurant = "Restaurant";
			StringTable.mPoiCategory_Fuel = "Gas station";
			StringTable.mPoiCategory_Fastfood = "Fast Food";
			StringTable.mPoiCategory_Cafe = "Coffee Shop";
			StringTable.mPoiCategory_Hospital = "Hospital";
			StringTable.mPoiCategory_Pub = "Pub";
			StringTable.mPoiCategory_BusStation = "Bus Station";
			StringTable.mPoiCategory_Toilets = "WC";
			StringTable.mPoiCategory_Atm = "ATM";
			StringTable.mPoiCategory_Bar = "Bar";
			StringTable.mPoiCategory_Theater = "Theater";
			StringTable.mPoiCategory_Cinema = "Cinema";
			StringTable.mPoiCategory_Nightclub = "Nightclub";
			StringTable.mPoiCategory_Biergarten = "Beer Garden";
			StringTable.mPoiCategory_IceCream = "Ice Cream Parlour";
			// Where the German category name is also an English word, such as Webcam, Pub or WC,
			// the same text is written again rather than left out.
			StringTable.mPoiCategory_Taxi = "Cab";
			StringTable.mSportsWandern = "Hiking";
			StringTable.mSportsMountainbiken = "Mountain Biking";
			StringTable.mSportsRadfahren = "Cycling";
			StringTable.mSportsSkitouren = "Ski touring";
			StringTable.mSportsNordicWalking = "Nordic Walking";
			StringTable.mSportsReiten = "Horse riding";
			StringTable.mSportsRodeln = "Sledging";
			StringTable.mSportsSchneeschuh = "Snowshoe";
			StringTable.mSportsSnowboard = "Snowboard";
			StringTable.mSportsKlettern = "Climbing";
			StringTable.mSportsKlettersteig = "Via ferrata";
			StringTable.mSportsRunning = "Running";
			// mYear and mWeek are the single-word forms beside the By year and By week grouping
			// labels.
			StringTable.mSportsAll = "All";
			StringTable.mByYear = "By year";
			StringTable.mYear = "Year";
			StringTable.mByMonth = "By month";
			StringTable.mByWeek = "By week";
			StringTable.mWeek = "Week";
		}
	} 
}
