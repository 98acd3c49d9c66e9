/*
 * Holds the program's user-facing texts, mostly in German, as public static string fields grouped
 * by prefix: general messages, navigation and sorting labels, difficulty and search filters,
 * numbered error messages, point-of-interest categories, sports and date groupings. Nothing here
 * reads or combines the values; they are only declared. The fields are neither const nor readonly,
 * so any code can assign a new text at runtime, and every later reader sees that value. Creating
 * an instance adds nothing, because all members are static.
 */
using System;

namespace shared.valderen.langjava
{ 
	public class StringTable : java.lang.ObjectJava
	{
		/// <summary>
		/// Has no state of its own; all texts are reached through the class name, so an instance is
		/// never needed to read them.
		/// </summary>
		public StringTable() : base()
		{
		}
		
		/// <summary>
		/// These two test texts differ only by the trailing "1" in the second one.
		/// </summary>
		public static String mRalrivelTest = "Super duper!";
		public static String mRalrivelTest2 = "Super duper!1";
		
		public static String mProperty = "Eigenschaft";
		public static String mNotFound = "Nicht gefunden";
		/// <summary>
		/// This text and the next begin with lowercase "ist" and have no subject, so they read as
		/// the second half of a sentence rather than as a full message.
		/// </summary>
		public static String mNotAWholeNumber = "ist keine ganze Zahl";
		/// <summary>
		/// Its hint in brackets points to a wrong decimal separator as a likely reason a number was
		/// rejected.
		/// </summary>
		public static String mNotANumber = "ist keine Zahl! (Falsches Dezimal Trennzeichen?)";
		public static String mTrack_InfoText = "Für Details [Taste drücken]";
		public static String mNavStart = "Start";
		public static String mNavEnd = "Ende";
		public static String mNavStartTour = "Start, TourInfo";
		public static String mCanceledByUser = "Abgebrochen durch Benutzer";
		public static String mSortAscending = "Aufsteigend";
		public static String mSortDescending = "Absteigend";
		public static String mSortByName = "Nach Namen";
		public static String mSortByDate = "Nach Datum";
		/// <summary>
		/// The difficulty filter texts come in three groups of four: by level (from "egal" to
		/// "schwer"), by distance (5 to 100 km) and by duration (up to 1 h, 2 h, 4 h, or more).
		/// </summary>
		public static String mDifficultyEgal = "egal";
		public static String mDifficultyLeicht = "leicht";
		public static String mDifficultyMittel = "mittel";
		public static String mDifficultySchwer = "schwer";
		public static String mDifficulty5km = "5 km";
		public static String mDifficulty20km = "20 km";
		public static String mDifficulty50km = "50 km";
		public static String mDifficulty100km = "100 km";
		public static String mDifficulty1h = "bis 1h";
		public static String mDifficulty2h = "bis 2h";
		public static String mDifficulty4h = "bis 4h";
		public static String mDifficulty4hmore = "mehr als 4h";
		/// <summary>
		/// Search-mode labels: the first two use a position (map or GPS) and the last two use a
		/// name (tour or place).
		/// </summary>
		public static String mSearchModeAktuelleKartenPos = "Aktuelle Karten-Position";
		public static String mSearchModeAktuelleGpsPos = "Aktuelle GPS-Position";
		public static String mSearchModeTourenName = "Tourenname";
		public static String mSearchModeOrtsName = "Ortsname";
		/// <summary>
		/// Sort keys for result lists; they are separate from the direction and the name/date
		/// labels declared further up.
		/// </summary>
		public static String mSortName = "Name";
		public static String mSortDistance = "Entfernung";
		public static String mSortDifficulty = "Schwierigkeit";
		public static String mSortHohe = "Höhenmeter";
		public static String mSortErlebnis = "Erlebniswert";
		/// <summary>
		/// Each error text starts with the same four-digit number as its field name, and the
		/// languages are mixed: some are German, some English. Most contain "@" markers, and 0086
		/// has two, but nothing in this class fills them in.
		/// </summary>
		public static String mError_0021 = "0021 Konnte Datei nicht öffnen! \"@\"";
		public static String mError_0049 = "0049 File Not found: \"@\"!";
		public static String mError_0051 = "0051 Rename directory \"@\" failed!\nDirectory not found!";
		public static String mError_0085 = "0085 Track::checkType(@) Invalid Type!";
		public static String mError_0086 = "0086 getTrackPoint(nr=@) argument out of range, max:  @";
		public static String mError_0088 = "0088 Saving a track, which was loaded with preview is not allowed!";
		public static String mError_0089 = "0089 Illegal token in start section \"@\"";
		public static String mError_0090 = "0090 Track.sectiontype2str(@)";
		public static String mError_0091 = "0091 Autosave failed!";
		public static String mError_0101 = "0101 TrackPoint - str==null";
		public static String mError_0102 = "0102 TrackPoint(\"@\") no part found!";
		public static String mError_0103 = "0103 Trackpoint - \"@\" not a vector with 2-4 dimensions!";
		public static String mError_0126 = "0126 Ungültiger TrackPunkt! (binary)";
		public static String mError_0127 = "0127 Ungültiger TrackPunkt! (string)";
		/// <summary>
		/// Point-of-interest category names, mostly short German nouns for map symbol groups.
		/// </summary>
		public static String mPoiCategory_Waypoint = "Wegpunkt";
		public static String mPoiCategory_DestinationPt = "Zielpunkt";
		public static String mPoiCategory_Navpoint = "Navigationspunkt";
		public static String mPoiCategory_Camera = "Webcam";
		public static String mPoiCategory_Peak = "Gipfel";
		public static String mPoiCategory_AlpineHut = "Hütte";
		public static String mPoiCategory_Capital = "Hauptstadt";
		public static String mPoiCategory_City = "Stadt";
		public static String mPoiCategory_Town = "Kleinstadt";
		public static String mPoiCategory_Village = "Dorf";
		public static String mPoiCategory_Parking = "Parkplatz";
		public static String mPoiCategory_Restaurant = "Restaurant";
		public static String mPoiCategory_Fuel = "Tankstelle";
		public static String mPoiCategory_Fastfood = "Fastfood";
		public static String mPoiCategory_Cafe = "Cafe";
		public static String mPoiCategory_Hospital = "Krankenhaus";
		public static String mPoiCategory_Pub = "Pub";
		public static String mPoiCategory_BusStation = "Bus-Haltestelle";
		public static String mPoiCategory_Toilets = "WC";
		public static String mPoiCategory_Atm = "Bankomat";
		public static String mPoiCategory_Bar = "Bar";
		public static String mPoiCategory_Theater = "Theater";
		public static String mPoiCategory_Cinema = "Kino";
		public static String mPoiCategory_Nightclub = "Nachtclub";
		public static String mPoiCategory_Biergarten = "Biergarten";
		public static String mPoiCategory_IceCream = "Eisdiele";
		public static String mPoiCategory_Taxi = "Taxi";
		/// <summary>
		/// Sport type names; mSportsRunning is the only one whose field name is English while its
		/// value is German.
		/// </summary>
		public static String mSportsWandern = "Wandern";
		public static String mSportsMountainbiken = "Mountainbiken";
		public static String mSportsRadfahren = "Radfahren";
		public static String mSportsSkitouren = "Skitouren";
		public static String mSportsNordicWalking = "Nordic Walking";
		public static String mSportsReiten = "Reiten";
		public static String mSportsRodeln = "Rodeln";
		public static String mSportsSchneeschuh = "Schneeschuh";
		public static String mSportsSnowboard = "Snowboard";
		public static String mSportsKlettern = "Klettern";
		public static String mSportsKlettersteig = "Klettersteig";
		public static String mSportsRunning = "Laufen";
		/// <summary>
		/// All sports, and the groupings of the training diary by date.
		/// </summary>
		public static String mSportsAll = "Alle";
		/// <summary>
		/// Labels for grouping by year, month or week; mYear and mWeek are the singular forms.
		/// </summary>
		public static String mByYear = "Nach Jahr";
		public static String mYear = "Jahr";
		public static String mByMonth = "Nach Monat";
		public static String mByWeek = "Nach Woche";
		public static String mWeek = "Woche";
	} 
}
