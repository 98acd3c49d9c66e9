/*
 * Fills the shared StringTable with English interface text. Constructing StringTableImpl_EN runs
 * one straight sequence of assignments, with no branches or loops, that sets StringTable's members
 * to English strings and string arrays. The object keeps no state of its own; its only effect is
 * on StringTable, so whatever reads those members afterwards gets English until something assigns
 * them again. Members this constructor does not set keep whatever value they held before. Many
 * texts carry '@' markers and '\n' breaks as part of their content, and each array's length and
 * order is part of what readers receive, so edits and translations must preserve all three.
 */
using System;
using java.lang;

namespace pelvabex.lang
{
	/// <summary>
	/// Inherits ObjectJava and declares no fields or methods besides the constructor, so creating
	/// an instance is the whole interface. Constructing a second instance writes the same values
	/// again, so repeating the construction changes nothing visible.
	/// </summary>
	public class StringTableImpl_EN : ObjectJava
	{    
		/// <summary>
		/// Each line writes into StringTable rather than into this object, so the order of the
		/// lines only matters if the same member is assigned twice, in which case the later line
		/// wins. Nothing is checked or returned, and no literal here can fail, so the constructor
		/// either finishes all assignments or is not run at all.
		/// </summary>
		public StringTableImpl_EN()
		{
			// Two separate 3D messages, one for the missing product level and one for a missing
			// per-map license, so a caller can show either alone.
			StringTable.m3D_ApemapProRequired = "For 3D view 'ape@map Pro' is required.";
			StringTable.m3D_MapLicenseRequired = "A license for the current map is required.";
			
			// mLanguage receives the short code and mLanguageName the spelled-out name; together
			// they describe this table's language rather than labelling a single control.
			StringTable.mLanguage = "EN";
			StringTable.mLanguageName = "English";
			// The same 'Loading ...' text is also given to mMapCanvas_Loading further down. The
			// two are separate members, so rewording one leaves the other unchanged.
			StringTable.mLoading = "Loading ...";
			StringTable.mRepeat = "Repeat";
			StringTable.mApeMapInfos = "ape@map information";			
			StringTable.mCancel = "Cancel";
			StringTable.mOk = "Ok";
			StringTable.mYes = "Yes";
			StringTable.mNo = "No";
			StringTable.mLater = "Later";
			StringTable.mInformation = "Information";
			StringTable.mError = "Error";
			StringTable.mSelect = "Selection";
			// The '\n' splits the message into two display lines, the second a parenthesised time
			// estimate. The 30 seconds exist only as text and are not tied to any timeout in this
			// constructor.
			StringTable.mSearchGps = "Searching for GPS devices\n(Approx. 30 seconds)";
			StringTable.mNoGpsFound = "No GpsReader found!";
			StringTable.mNoGpsSelected = "No GpsReader chosen!";
			// Ends with 'error:' and no trailing space, so any detail placed after it runs
			// straight on unless whatever joins the texts adds a separator.
			StringTable.mGpsSearchFailed = "Search for GPS devices failed!\nerror:";
			
			// A two-element array: 'On' is at index 0 and 'Off' at index 1. Each construction
			// assigns a new array object, so any reference to the previous array that was taken
			// earlier still points at the old contents.
			StringTable.mBooleanChoices = new String[] { "On", "Off" };

			StringTable.mConfirm = "Confirm";
			StringTable.mPropertyReset  = "Do you really want to reset this property?";
			StringTable.mPropertyExit = "This change requires a reboot!";
			// The explanation and the closing question are separated by '\n\n', which leaves a
			// blank line. The two spaces before the first break, and the leading space after it,
			// are part of the string.
			StringTable.mPropertyRequiresRestart = "The settings you amended will take effect once ape@map is rebooted.  \n\n Close ape@map now?";
			StringTable.mEdit = "Edit";
			StringTable.mReset = "Reset";
			StringTable.mExit = "Exit";
			StringTable.mBack = "Back";
			// mUndo is the single character '<' rather than a word, so it can stay unchanged
			// across tables.
			StringTable.mUndo = "<";
			// Describes demo mode. mDemoRemainingDuration and mDemoUnlock below are a short label
			// and a yes/no question that go with it.
			StringTable.mDemoInfo = "Apemap is currently in demo mode, therefore, the current map is displayed.";
			StringTable.mDemoRemainingDuration = "Demo-duration";
			StringTable.mDemoUnlock = "Unlock Now?";
			
			// Three parts joined by '\n' and '\n\n': a statement, an explanation, and a closing
			// question set off by a blank line. The spaces that follow each break are kept in the
			// string.
			StringTable.mExitDuringTrackRecording = "A track is being recorded right now.\n If you exit ape@map now, the recording of the track will be interrupted and only continued when you start ape@map again. \n\n Exit anyway?";
			StringTable.mSaveEmptyTrack = "Track is empty";
			StringTable.mClose = "Close";

			// mProperties carries 'Settings' while mProperty carries the singular 'Property'.
			// These are different words, not singular and plural of one word.
			StringTable.mProperties = "Settings";
			StringTable.mProperty = "Property";

			StringTable.mOpen = "Open";
			StringTable.mSave = "Save";
			StringTable.mDelete = "Delete";
			StringTable.mWaiting = "Wait ...";
			StringTable.mImportant = "Important";
			StringTable.mCreateDirectory = "New Folder";
			StringTable.mRename = "Rename";
			StringTable.mCopy = "Copy";
			StringTable.mCut = "Cut";
			StringTable.mPaste = "Paste";
			// mSendFile and the next member, mSend, both receive 'Send'. Each has its own member,
			// so if both places must keep matching wording, a change has to be made twice.
			StringTable.mSendFile = "Send";
	
			StringTable.mSend = "Send";
			// The two license labels describe the standard and full product levels. mLicenseS and
			// mLicenseV are used as written.
			StringTable.mLicenseS = "Standard version";
			StringTable.mLicenseV = "Full Version";
			StringTable.mApemapDir = "Select Map Directory";
			StringTable.mSearchResult = "Search Results";
			StringTable.mSearchTerm = "Keyword";
			StringTable.mPCHelp = "PC / Help";
			StringTable.mHelp = "Help";
			StringTable.mAttention = "Attention";
			StringTable.mIgnore = "Ignore";
			StringTable.mHint = "Note:";
			StringTable.mMemoryCard = "Memory card";

			StringTable.mDestinationPoint = "Destination";
			// Ends with a colon, so it reads as a label for a distance value shown after it.
			StringTable.mDestinationPointIn = "Distance:";

			// Suche
			StringTable.mZoom = "Zoom";
			StringTable.mGpsConnection = "GPS connection";
			StringTable.mDifficulty = "Difficulty";
			StringTable.mAroundCircle = "Area";
			StringTable.mSortAbout = "Sort by";
			StringTable.mOffline = "Offline";
			StringTable.mSportsType = "Sport";
			
			// Status texts during GPS start-up and search. mWithNetwork and mWithoutNetwork are
			// lower-case fragments that read as qualifiers of a preceding phrase.
			StringTable.mSearchForSatellits = "Searching for Satellites ...";
			StringTable.mWithNetwork = "with Network";
			StringTable.mWithoutNetwork = "without Network";
			StringTable.mDistance = "Distance";
			StringTable.mSearchHasStarted = "Search has started ...";
			StringTable.mLoadTour = "Loading tour ...";
			StringTable.mLoadTrack = "Loading track ...";
			StringTable.mGoto = "Go to";
			StringTable.mKilometerShort = "km";
			// The single-quoted phrase names a menu action the user is told to pick. If that
			// action's label is reworded, this hint has to be reworded by hand to match.
			StringTable.mPreloadHint = "To save maps, please click on the arrow next to the desired map and select 'preload map'.";
			StringTable.mOnlineHelp = "Online Help";

			// A yes/no question that warns in parentheses about duration. The two texts after it
			// are plain statements about maps that cannot be stored offline.
			StringTable.mClearNotUsedMaps = "Delete unused online maps now (NOTE: This may take some time)?";
			StringTable.mTop50MapsNoPreload = "Top50 maps are not supported for offline storage.";
			StringTable.m3DMapsNoPreload = "3D maps are not supported for offline storage.";
			StringTable.mMapNotOpened = "Map could not be opened";

			// Karten Info
			StringTable.mTypeMapLicense = "/ License map";
			StringTable.mTypeMapOnline = "/ Online map";
			StringTable.mTypeMapOnline3D = "/ Online 3D map";
			StringTable.mMapSize = "Size";
			StringTable.mMapSizeWorldwide = "Size worldwide";
			StringTable.mMapGroup = "Map group";
			StringTable.mHeightData = "Elevation data";
			StringTable.mMore = "More ...";
			StringTable.mShow  = "Show";
			StringTable.mAsTarget = "As destination";
			StringTable.mNavigateTo = "Navigate to";
			StringTable.mNavStart = "Start";
			StringTable.mNavStartTour = "Start, Tour Info";
			StringTable.mNavEnd = "End";

			StringTable.mLoadMapPart = "Loading Maps"; 

			StringTable.mPeakfinder = "3D Peakfinder";
			// Instruction text for the peak view: calibrate first, then hold the phone upright. It
			// is shown as one sentence without line breaks.
			StringTable.mPeakfinderDetail = "Please calibrate the compass with a few 8-shaped movements and then hold the phone vertically!";

			// Produkt Einkauf
			StringTable.mActivate = "Unlock";
			// Purchase-screen labels. mReactivateProduct ('Restore') and mActivateProduct
			// ('Activate') are separate members, although mActivate above reads 'Unlock'.
			StringTable.mCustomersBought = "Customers also bought:";
			StringTable.mProducts = "Products";
			StringTable.mLoadProductInfo = "Loading product information ...";
			StringTable.mReactivateProduct = "Restore";
			StringTable.mActivateProduct = "Activate";
			StringTable.mProductDetails = "Details";
			
			// Ends with a colon so that a value can follow it. mLocationData below is labelled
			// 'Places', matching the place-search wording used elsewhere in this table.
			StringTable.mLicenseValidUntil = "License valid until:";
			StringTable.mLocationData = "Places";

			// Map category labels for the map list. The vector and pixel labels differ in
			// capitalisation ('Vector Maps' vs 'Pixel maps'), which is kept as written.
			StringTable.mFreeMaps = "Free Maps";
			StringTable.mLicMaps = "License Maps";
			StringTable.mVtMaps = "Vector Maps";
			StringTable.mPxMaps = "Pixel maps";
			StringTable.mOnlineMaps = "Online Maps";
			StringTable.mLoadOnlineMaps = "Load online maps";
			// Reasons a map cannot be opened, each a full sentence. mContainedOfflineMaps is the
			// one exception because it is a list header.
			StringTable.mNoLicenseForMap = "No license for this map.";
			StringTable.mNoApemapProForMap = "No license for ape@map Pro.";
			StringTable.mLowMemForMap = "Insufficient memory for this map.";
			StringTable.mIsNoCompleted = "The map is incomplete.";
			// Starts with '\n ' so that, when appended to another message, the list header begins
			// on a new line, indented by one space.
			StringTable.mContainedOfflineMaps = "\n contained offline maps:";
			
			StringTable.mFileName = "File Name";
			StringTable.mContinue = "Continue";
			// Two promotion startup texts. Each uses '\n' to separate a heading from the body and
			// ends at a single '@'. The second has a period after the '@' and the first does not.
			StringTable.mMapStartupInfoTMobile = "T-Mobile AustrianMap promotion\nThis map can be used freely until @";
			StringTable.mMapStartupInfoTelering = "Telering AustrianMap promotion\nThis map can be used freely until @.";
			// Sort labels as separate members: the direction pair first, then the field pair. They
			// are not grouped in an array, so no index order is defined here.
			StringTable.mSortAscending = "Ascending";
			StringTable.mSortDescending = "Descending";
			StringTable.mSortByName = "By name";
			StringTable.mSortByDate = "By Date";
	
			StringTable.mProductTransaction = "Transaction";
			StringTable.mProductTransactions = "Transactions";
			// Both outcome texts start in lower case, so they read as the end of a sentence whose
			// start comes from a transaction label or count.
			StringTable.mProductTransSuccess = "successfully restored";
			StringTable.mProductTransNoSuccess = "not restored";

			// Produkt Kauf
			StringTable.mProdcutYouHaveALicense = "You have a license, your code:";
			StringTable.mProdcutPrice = "Price";
			StringTable.mProdcutButtonBuy = "Purchase";
			StringTable.mProdcutButtonMoreInfo = "More information";
			StringTable.mProdcutPriceNotAvailable = "Unavailable";
			// The in-progress purchase warning. mPayErrorKaufInArbeit under the shop heading
			// carries similar wording in a separate member.
			StringTable.mProductPaymentInProgress = "A purchase is currently in progress, please complete the purchase!";
			// Each product has a short name member and a matching _Info member that adds the map
			// type and scale. The scales are written with a period as the thousands separator
			// ('1:25.000') and stay plain text; nothing here reads them as numbers.
			StringTable.mProduct_SwissMap_NW = "Swissmap North-West";
			StringTable.mProduct_SwissMap_NW_Info = "Hiking map of Switzerland 1:25.000 (North West)";
			StringTable.mProduct_SwissMap_NE = "Swissmap North-East";
			StringTable.mProduct_SwissMap_NE_Info = "Hiking map of Switzerland 1:25.000 (North-East)";
			StringTable.mProduct_SwissMap_SE = "Swissmap South-East";
			StringTable.mProduct_SwissMap_SE_Info = "Hiking Map Switzerland 1:25.000 (South-East)";
			StringTable.mProduct_SwissMap_SW = "Swissmap South-West";
			StringTable.mProduct_SwissMap_SW_Info = "Hiking Map Switzerland 1:25.000 (South-West)";
			// Product entries without a region suffix follow the same name/_Info pattern. One
			// variant name has no _Info member of its own in this list.
			StringTable.mProduct_AustrianMap = "AustrianMap";
			StringTable.mProduct_AustrianMap_TMobile = "AustrianMap T-Mobile";
			StringTable.mProduct_AustrianMap_Info = "Hiking map Austria 1:50.000";
			StringTable.mProduct_KompassKorsika = "Corsica";
			StringTable.mProduct_KompassKorsika_Info = "Hiking Map Corsica 1:50.000";
			StringTable.mProduct_KompassToscana = "Tuscany";
			StringTable.mProduct_KompassToscana_Info = "Hiking map Tuscany 1:50.000";
			StringTable.mProduct_KompassMadeira = "Madeira";
			StringTable.mProduct_KompassMadeira_Info = "Hiking Map Madeira 1:50.000";

			//Shadow
			StringTable.mDay = "Day";
			StringTable.mMonth = "Month";
			StringTable.mShadowtime = "Shadow time";
			StringTable.mShadowCalc = "Shadow calculation";

			// The two sync texts differ only in how they name the phone's own network-sharing
			// feature on each platform. The first has a double space before 'WiFi'.
			StringTable.mFileSyncInfo_iPhone = "Please start the ape@map desktop application on your PC.\nThe data synchronization only works if your PC and your phone are connected via  WiFi or a 'Personal Hotspot'.";
			StringTable.mFileSyncInfo_Android = "Please start the ape@map desktop application on your PC.\nThe data synchronization only works if your PC and your phone are connected via WiFi or 'tethering'.";

			// Refusal message for pasting a file onto itself. The preloader texts that follow
			// report memory and progress for map preloading.
			StringTable.mFileDialog_SrcEqDst = "Source and destination file are identical, insertion is not possible.";
			StringTable.mPreloaderNoAvailableMem = "Insufficient memory available!";
			StringTable.mPreloaderAvailableMem = "Memory available:";
			StringTable.mPreloaderSelectedMapsAvailable = "Selected maps already exist";
			StringTable.mPreloaderSelectedMapsLoaded = "Selected maps successfully loaded";
			StringTable.mPreloaderSelectedMapsDeleted = "Deleted map"; 
			// The yes/no question comes first. After '\n\n' a parenthesised note explains that
			// answering no keeps the partial data so the download can be resumed.
			StringTable.mPreloaderCanceled = "The map download was interrrupted, should the incomplete data be deleted now? \n\n (If NO the download can be continued later)";
		
			StringTable.mGpsNotPossibleTitle = "Note";
			// The '\n' breaks the short instruction after 'GPS'. The following texts cover an app
			// permission, a general location failure, and disabled background refresh.
			StringTable.mGpsNotPossibleSystem = "Please activate the GPS \n in the system settings!";
			StringTable.mGpsNotPossibleForApp = "Please allow the GPS usage for ape@map in the system settings!";
			StringTable.mGpsNotPossibleError = "Your location could not be determined.\nOn iPhone / iPad it is necessary that when enabling the GPS a network connection is available. The airplane mode must not be active.";
			// The parenthesised settings path uses '=>' as a plain-text separator between menu
			// levels; it is not markup.
			StringTable.mGpsNotPossibleBackground = "The 'background refresh' is disabled, track recording is interrupted when ape@map is in the background or the automatic lock locks your phone. (See Settings => General =>background refresh)";
			StringTable.mFileDlgTitel = "Explorer";
			StringTable.mQuestion = "Question";
			// Contains one '@' inside single quotes, so exactly one value is expected in that
			// slot.
			StringTable.mDeleteFileQuestion = "Do you really want to delete '@'?";
			
			StringTable.mDirectoryCreationTitel = "Create Directory";
			StringTable.mDirectoryCreationName = "Name";
			
			// Same single-'@' pattern as the delete question, with '\n\n' between the statement
			// and the question.
			StringTable.mOverwriteFileQuestion  = "File '@' already exists! \n\nOverwrite it?";
			
			StringTable.mRenameTitle = "Rename";
			StringTable.mRenameName = "New Name";

			// Lizenz
			StringTable.mWebLicenseInfo_ActivateProducts = "Activate the following products: @";
			StringTable.mWebLicenseInfo_ActivateSuccess = "Successfully imported:"; //without @, is followed by a list
			StringTable.mWebLicenseInfo_NoProducts = "No products selected!";
			// Holds two '@' markers in a fixed order, '@ of @'. A translation must keep the used
			// count first and the limit second; otherwise the values appear swapped.
			StringTable.mWebLicenseInfo_ActivationCount = "Number of activated devices: @ of @";
			StringTable.mWebLicenseInfo_ActivationEndDate = "Can be activated on a new device until: @";
			StringTable.mWebLicenseInfo_YourCode = "License code: @";
			
			//////////
			// Properties
			StringTable.mPropertiesGen = "General";
			StringTable.mPropertiesMap = "Maps";
			StringTable.mPropertiesTrack = "Track";
			StringTable.mPropertiesGPS = "GPS";
			StringTable.mPropertiesCom = "Communication";
			StringTable.mPropertiesAll = "All settings";
			StringTable.mPropertiesPlugins = "Plugins";
			StringTable.mPropertiesGui = "Display";
			StringTable.mPropertiesProfilSave = "Save Profile";
			StringTable.mPropertiesProfilLoad = "Load Profile";
			StringTable.mPropertiesWholeDisplay = "Full Screen";

			// The '\n' separates the success line from the restart request. The save counterpart
			// ends with a colon so that a path can follow.
			StringTable.mPropertiesProfilLoadInfo = "Profile successfully loaded!\nPlease restart ape@map for the new changes to take effect!";
			StringTable.mPropertiesProfilSaveInfo = "Profile successfully saved at:";
			
			// The '\n\n' in the feature-gating question leaves a blank line before 'Unlock now?'.
			StringTable.mPermissionsInfo = "This function requires 'ape@map Pro'. \n\n Unlock now?";

			// Two '\n' breaks put the product name on its own line between the two halves of the
			// sentence.
			StringTable.mVollversionInfoZoom = "To view this zoom level you need\n'ape@map Pro'\n(More info at www.hikingmaps.example).";
			
			StringTable.mMissingMapLicense = "For this map you need a license.";
			StringTable.mVersionInfo = "Version Information";
			
			StringTable.mGpsReaderInfo = "Saves the last successfully used GPS device!\nIf you want to reset this property, searching for new GPS devices is necessary when connecting the next time.";
			StringTable.mGpsSearchInfo = "Searching for GPS devices...";
			StringTable.mGpsConnectFailed = "Connecting to GPS failed";			
			StringTable.mMapInvalidDescriptors = "Faulty map descriptor(s) found!";
			StringTable.mNotFound = "Not found";
			// Both fragments start in lower case with no subject, so they read as the end of a
			// sentence that begins with the rejected input. mNotANumber adds a hint in parentheses
			// about the decimal separator.
			StringTable.mNotAWholeNumber = "is not an integer";
			StringTable.mNotANumber = "is not a number! (Wrong decimal separator?)";
			StringTable.mMapGpsPosOutOfMap = "GPS position outside the map!";

			// Properties-Definitions
			// Properties-Boxes
			StringTable.mPropGpsSource = "GPS Source";
			StringTable.mPropGpsSourceInfo = "Specifies which GPS connection should be used.";
			// mPropGpsSourceValues2 repeats the two entries of mPropGpsSourceValues in the same
			// order and adds a third at index 2. A selection index of 0 or 1 therefore names the
			// same source in either list.
			StringTable.mPropGpsSourceValues = new string[] { "GPS", "Bluetooth_GPS" };
			StringTable.mPropGpsSourceValues2 = new string[] { "GPS", "Bluetooth_GPS", "HGE-100" };
			StringTable.mPropDisplayOrientation = "Screen orientation";
			StringTable.mPropDisplayOrientationInfo = "Specifies whether the display is used vertically or horizontally. Whith 'sensor' the screen orientation is automatically adjusted depending on the mobile phone's orientation.";
			// Three entries in the order vertical, horizontal, sensor. The separate members
			// mPropDisplayOrient_Portait, _Land and _Sensor further down hold similar words and
			// are not linked to this array.
			StringTable.mPropDisplayOrientationValues = new string[] { "Vertically", "Horizontally", "Sensor" };
			StringTable.mPropAGpsAllowed = "A-GPS support";
			StringTable.mPropAGpsAllowedInfo = "With A-GPS support a connection to the internet (if available) is used to accelerate the search of your current position. This can lead to expenses depending on your mobile network operator."; 
			StringTable.mPropLocalDist = "Local distance calculation";
			StringTable.mPropLocalDistInfo = "Workaround for incorrect calculations of distance in the mobile phone OS / or Firemaware";
			// Three choices with the crosshair variant of 'On' at index 1. The help text two lines
			// down quotes both 'On' labels word for word, so the labels and that help text must
			// change together.
			StringTable.mPropTrackNavigation = new String[] { "On", "On (with crosshairs)", "Off" };
			StringTable.mPropTrackNavigationArrow = "Track navigation arrow";
			StringTable.mPropTrackNavigationArrowInfo = "When 'On' is selected, if you open a track and your current position is near the tracks, instead of the crosshairs the 'track navigation arrow' appears. When 'On (with crosshairs)' is selected the 'track navigation arrow' is also displayed.";
			StringTable.mPropUseCompass = "Use compass";
			StringTable.mPropUseCompassInfo = "If activated, the magnetic compass of your phone is used if you are not moving. You can see that the magnetic compass is used if the compass direction arrow blinks green instead of blue.";
			StringTable.mPropPerspective = "Perspective view";
			// Only two perspective choices, with '3D' at index 0.
			StringTable.mPropPerspectiveValues = new String[] { "3D", "2.5D" }; 
			StringTable.mPropCache = "3D map cache";
			StringTable.mPropCacheDetail = "Switching to 3D maps is accelerated using caching";
			// The allowed range 50-200 appears only inside the label. Nothing in this constructor
			// checks a value against it, so if the real bounds change, the text has to be updated
			// by hand.
			StringTable.mPropHeightFactor = "Height factor in % (50-200)";
			StringTable.mPropHeightFactorDetails = "Thus the mountain height can be changed artificially";
			StringTable.mProp3DBeta = "3D beta";
			// The 3D beta description warns in capitals that the function is not guaranteed. The
			// texts that follow are further 3D performance options, each with a details member.
			StringTable.mProp3DBetaDetails = "Unlock 3D for (weaker) mobile phones. Function is NOT guaranteed, can cause a crash of the app.";
			StringTable.mPropShadowDist = "Reduced shadow distance";
			StringTable.mPropShadowDistDetails = "Reduced shadow distance for higher rendering performance";
			StringTable.mPropFPS3dNormal = "Frames / second (Overview)";
			StringTable.mPropFPS3dDetails = "The number of frames / sec can be reduced for a better battery performance";
			StringTable.mPropFPS3dNavigation = "Frames / second (navigation)";
			StringTable.mPropClearLicenses = "Delete licenses from phone";
			StringTable.mInfoLicenses = "Without activating, the map for the tour will only be preloaded. You can activate the map later without downloading it again. A detailed view of the map is only possible after activation.";
			StringTable.mPropDisplayLight = "Continuous illumination";
			StringTable.mPropDisplayLightInfo = "When 'On' the backlight is active as long as ape@map is in the foreground. However, this increases the battery consumption considerably.";
			// Index 0 is 'Off', followed by '50%' and '100%'. The percentages are labels only, and
			// no level is computed from them here.
			StringTable.mPropDisplayLightLevels = new String[] { "Off", "50%", "100%" };
			StringTable.mPropWidgetHeight = "Function bar height";
			StringTable.mPropWidgetHeightInfo = "Specifies the height of the display relative to the height (1/4 or 1/3) of the function bars.";
			// Index 0 is the one-third option and index 1 the one-quarter option.
			StringTable.mPropWidgetHeightLevels = new String[] { "1/3 of the display", "1/4 of display" };
			StringTable.mPropCoordinateFormat = "Coordinate format";
			StringTable.mPropCoordinateFormatInfo = "Sets the standard GPS coordinate format for the display of coordinates.";
			StringTable.mPropAltAdjustment = "Height correction";
			StringTable.mPropAltAdjustmentInfo = "This value is added to the value supplied by the GPS altitude. This allows you to correct a permanent deviation of the height value of your GPS.";
			StringTable.mPropAltitudeSource = "Determine height values";
			// The help text quotes the source choices 'GPS', 'elevation model' and 'Pressure' by
			// name. Those choice labels are not defined as an array in this table.
			StringTable.mPropAltitudeSourceInfo = "Determines how the height values are determined. When 'GPS' is selected,  the height value from the GPS is used. When 'elevation model' is selected,  the value from the elevation model is used. When 'Pressure' is selected,  the height is determined by the barometric altimeter.";
			StringTable.mPropAltitudeFilter = "Height filter";
			StringTable.mPropAltitudeFilterInfo = "Determines how the height values are filtered. If strong filters are used outliers are better suppressed, however small variations of the height will no longer be recorded.";
			// Four filter strengths as separate members, from none to very strong. Because they
			// are not in an array, their display order depends on whoever lists them.
			StringTable.mPropAltFilterNo = "No Filter";
			StringTable.mPropAltFilterEasy = "Light Filter";
			StringTable.mPropAltFilterStrong = "Strong Filter";
			StringTable.mPropAltFilterVeryStrong = "Very Strong Filter";
			StringTable.mPropTrackRecordIntervallSeconds = "Track point every XX seconds";
			// Quotes the meters label word for word in lower case, so renaming
			// mPropTrackRecordIntervallMeters means editing this help text too. The 'XX' in both
			// labels is visible text, not a marker that gets filled in.
			StringTable.mPropTrackRecordIntervallSecondsInfo = "The next track point is logged at least after this time interval, if the 'track point every XX meters' distance set value has not been exceeded before.";
			StringTable.mPropTrackRecordIntervallMeters = "Track point every XX meters";
			StringTable.mPropTrackRecordIntervallMetersInfo = "The next track point is automatically recorded at the latest, when the difference in distance is reached.";
			StringTable.mPropTrackAutosavePoints = "Auto save interval";
			StringTable.mPropTrackAutosavePointsInfo = "The track is automatically saved once the pre-set number of new track points has been reached.";
			StringTable.mPropAutoTrackLength = "Track length in points";
			// Defines the term 'trace' for the user. mPropAutoTrackModeInfo below refers readers
			// here by a quoted label, so keep that quote in step with mPropAutoTrackLength.
			StringTable.mPropAutoTrackLengthInfo = "For better orientation, even if you are not recording a track, the last part of your movement is shown on the map. On  ape@map this is referred to as trace. The trace contains a maximum number of recorded points. The recording of the trace points follows the same criteria / parameters, as for the track recording.";
			StringTable.mPropAutoTrackMode = "Show trace";
			StringTable.mPropAutoTrackModeInfo = "Specifies the conditions under which the 'trace' is displayed (For an explanation of the term 'trace', check out the help of the property 'trace length in points'.)";
			// Three modes: index 0 never shows the trace, index 1 shows it only without an open
			// track, and index 2 always shows it.
			StringTable.mPropAutoTrackMode_Modes = new String[] { "Never", "If no track", "Always" };
			StringTable.mPropGpsAutoPosition = "Auto Position";
			// The 16-second delay exists only in this text; nothing here sets or reads a timer.
			StringTable.mPropGpsAutoPositionInfo = "When active, after 16 seconds without user interaction, the crosshairs will be activated and the position on the map updated automatically.";
			StringTable.mPropInfoPaneShowPosition = "Position information in header";
			StringTable.mPropInfoPaneShowPositionInfo = "This means that you can see your current position in the header.";
			StringTable.mPropTrackFilter = "Filter track";
			StringTable.mPropTrackFilterInfo = "The filter eliminates erroneous points when recording a track. For devices with poor GPS this can discard too many points, hence it can be necessary to disable the filter in this case.";
			StringTable.mPropTrackStart = "Create new track after restart";
			StringTable.mPropTrackStartInfo = "A new track is created after restart, when track recording was active on app close";
			StringTable.mPropCentralPoint = "Center";
			StringTable.mPropCentralPointInfo = "Sets the mode for the point on the current position.";
			StringTable.mPropDirectionPointer = "Direction indicator";
			StringTable.mPropDirectionPointerInfo = "Sets the mode for the direction indicator (Orange arrow in the middle).";
			StringTable.mPropCompass = "Direction indicator (compass)";
			StringTable.mPropCompassInfo = "Sets the mode for the compass-direction indicator (Orange triangular arrow on the compass circle).";
			// mPropAltAdjusment is spelled differently from mPropAltAdjustment above and is a
			// separate member, although both receive 'Height correction'.
			StringTable.mPropAltAdjusment = "Height correction";
			StringTable.mPropUseNMS = "Use NMS";
			// Spells out the NMS abbreviation letter by letter in parentheses. The following
			// contact options refer to NMS by that short form.
			StringTable.mPropUseNMSInfo = "NMS is the abbreviation for (N) avigation (M) essage (S) ystem. It is a SMS message containing location coordinates. Messages with your location data can be sent and received e.g. to inform someone of your current position.";
			StringTable.mPropUsePIM = "Use my contacts";
			StringTable.mPropUsePIMInfo = "Thereby, you have the possibility to choose the recipient of the NMS from your contact list.";
			StringTable.mPropSyncPIM = "Synchronize my contacts";
			StringTable.mPropSyncPIMInfo = "With some phones, the access to the contacts is very slow. In this case, it is recommended to let ape@map read your contacts and save them for a faster access. This process takes place exclusively on your phone and is saved in encrypted form. ";
			StringTable.mPropMinItemHeight = "Menu item minimum height";
			StringTable.mPropMinItemHeightInfo = "Determines the minimal height of he the individual menu items. The elements are at least as large as the text contained. To make selecting the elements easier, adjusting their size can be beneficial.";
			StringTable.mPropDisplayOrient = "Screen orientation";
			// Three standalone orientation words. Apart from the first, their wording differs from
			// the mPropDisplayOrientationValues array above.
			StringTable.mPropDisplayOrient_Portait = "Portrait";
			StringTable.mPropDisplayOrient_Land = "Landscape";
			StringTable.mPropDisplayOrient_Sensor = "Sensor";
			StringTable.mPropCurItemBold = "Current menu element bold";
			StringTable.mPropCurItemBoldInfo = "If 'On', the text of the current menu item is shown in bold font.";
			StringTable.mPropTrackPenSize = "Track line width";
			StringTable.mPropTrackPenSizeInfo = "Line width for displaying the track and trace.";
			StringTable.mPropNavigationPointerSize = "Navigation pointer size";
			StringTable.mPropNavigationPointerSizeInfo = "Size of the navigation arrows";
			StringTable.mPropNavigationPointSize = "Center piece size";
			StringTable.mPropNavigationPointSizeInfo = "Size of the center piece";
			StringTable.mPropNavigationPoiSize = "Poi size";
			StringTable.mPropNavigationPoiSizeInfo = "Size of the POIs.";
			// One-line summaries for the settings categories, with most ending in ', ...' to show
			// the list goes on. They are descriptions only and are not matched to any values here.
			StringTable.mPropInfoMap = "Display, direction indicator, changing of maps, ...";
			StringTable.mPropInfoTrack = "Display, distance, trace, storage, navigation pointers, signaling, ...";
			StringTable.mPropInfoWayPoints = "Search radius, waypoint distance";
			StringTable.mPropInfoGPS = "GPS Source (Internal, Bluetooth), altitude correction, A-GPS, ...";
			StringTable.mPropInfo3D = "3D map, display, cache";
			StringTable.mPropInfoPath = "Working directory path";
			StringTable.mPropInfoNavMsg = "Navigation messages, ...";
			StringTable.mPropInfoSounds = "Define sounds";
			StringTable.mPropInfoDisplay = "Screen orientation, lighting, color, ...";
			StringTable.mPropInfoStatistic = "Size, gender, age, weight, ...";
			StringTable.mPropStatisticCaloriesTitle = "Personal Data";

			// The three size arrays differ in length (four pen sizes, three point sizes, three POI
			// sizes) and in wording ('Large' vs 'Big'), so an index valid in one is not
			// interchangeable with the others.
			StringTable.mPropTrackPenSizeOptions = new string[] { "Small", "Normal", "Large", "Very large" };
			StringTable.mPropTrackPointSizeOptions = new string[] { "Normal", "Large", "XLarge" };
			StringTable.mPropPoiSizeOptions = new string[] { "Small", "Normal", "Big" };
			StringTable.mPropTrackColor = "Track Color";
			StringTable.mPropTrackColorInfo = "Color with which the currently open track is diplayed on the map. ";
			StringTable.mPropCourseColor = "Course Color";
			StringTable.mPropCourseColorInfo = "Color with the course will be illustrated using an arrow.";
			StringTable.mPropSpurColor = "Trace color";
			StringTable.mPropSpurColorInfo = "Color in which the recorded track or trace is shown on the map.";
			StringTable.mPropPointColor = "Position point color";
			StringTable.mPropPointColorInfo = "Color in which the center piece is drawn on the map.";
			StringTable.mPropNavigationPointerColor = "Pointer color";
			StringTable.mPropNavigationPointerColorInfo = "Color of the navigation arrow";
			// The whistle toggle has a label and an info member. mWhistleDetectionOn is the
			// confirmation shown once detection is on.
			StringTable.mPropWhistle = "Display activation whistle";
			StringTable.mPropWhistleInfo = "When on, the display can be unlocked / turned on with a whistle sound.";
			StringTable.mWhistleDetectionOn = "Whistle detection turned on.";
			// A setting label followed by a long info text that describes when the automatic map
			// switch happens.
			StringTable.mPropMapNext = "Automatic switching of maps";
			StringTable.mPropMapNextInfo = "Leads to an automatic switch of the map when the edge of the current map is reached and another map which covers the region is available.";
			StringTable.mPropGpsDeactBack = "Deactivate GPS in the background";
			StringTable.mPropGpsDeactBackInfo = "If 'on', the GPS is turned off when you put ape@map into the background, as long as no track is being recorded and no track containing navigation instructions is currently open. As a result, the power consumption is reduced, however it will take a few seconds until the current position is available after you put ape@map to the foreground again.";
			StringTable.mPropNmeaLog = "GPS logging";
			StringTable.mPropNmeaLogInfo = "Used for error analysis of GPS errors. All data that the GPS device provides, are written into the file 'nmea.log'.";
			
			// Sound entries come in Name/Description pairs. These members have no leading 'm' in
			// their names, and SoundRecordStart/SoundRecordStop hold plain button words rather
			// than a pair.
			StringTable.SoundViewTitle  = "Sounds";
			StringTable.SoundGpsSignalAvailableName = "GPS signal available";
			StringTable.SoundGpsSignalAvailableDescription = "Played when a GPS signal is available (even after temporary interruptions)";
			StringTable.SoundGpsSignalLostName = "GPS signal lost";
			StringTable.SoundGpsSignalLostDescription = "Played when the GPS signal is no longer available.";
			StringTable.SoundTrackLostName = "Lost track";
			StringTable.SoundTrackLostDescription = "Is played when you've moved too far away from the track. (See Setting 'null', under Tracks)";
			StringTable.SoundNmsReceivedName = "Received NMS";
			StringTable.SoundNmsReceivedDescription = "Is played when you receive a new NMS.";
			StringTable.SoundRecordStart = "Start";
			StringTable.SoundRecordStop = "Stop";

			// Coordinate ->NavBrowserCustomComponent
			StringTable.mCoordinateItemTitel = "Coordinates";
			
			// Colors
			StringTable.mColorMagenta = "Magenta";
			StringTable.mColorRed = "Red";
			StringTable.mColorBlue = "Blue";
			StringTable.mColorGreen = "Green";
			StringTable.mColorYellow = "Yellow";
			StringTable.mColorOrange = "Orange";
			StringTable.mColorBlack = "Black";
			StringTable.mColorWhite = "White";
			StringTable.mColorTuerkis = "Turquoise";
			StringTable.mColorTuerkisLight = "Bright Turquoise";
			StringTable.mColorYellowGreen = "Lime-green";
			StringTable.mColorLila = "Purple";
			StringTable.mColorDarkBlue = "Dark Blue";

			// ColorSelectionDialog
			// selection:
			StringTable.mColorMenu = "Menu";
			StringTable.mColorSelectionTitle = "Choose color";
			
			// composition:
			StringTable.mColorComposeTitle = "Define color";
			StringTable.mColorCurrent = "Current color";
			StringTable.mColorName = "Color name";
			StringTable.mColorNewName = "New color";

			// InfoPane
			StringTable.mInfoPaneLine1 = "Info line 1";
			StringTable.mInfoPaneLine2 = "Info line 2";
						
			// mInfoNoSat is the ongoing search message and mInfoNoSatPermanent the message for GPS
			// switched off. The tabs before '=' are only layout.
			StringTable.mInfoNoSat			 = "Searching for Satellites...";
			StringTable.mInfoNoSatPermanent  = "GPS is disabled on this phone.";
			
			// The '\n' puts 'Track saved as' on a second line, and the text stops there with no
			// trailing space or colon.
			StringTable.mTrackSavedInfo = "Track recording finished.\nTrack saved as";
			
			StringTable.mTrackNameAutoTitle = "Select track name";
			// The three automatic track-name choices: date only, address only, and date plus
			// address.
			StringTable.mTrackNameInfoDefault = "Date only";
			StringTable.mTrackNameInfoAddress = "Address of current map position";
			StringTable.mTrackNameInfoAddressWithDate = "Date + current address";

			// Main menue
			StringTable.mCmdMaps = "Maps";
			StringTable.mCmdGps = "Gps";
			StringTable.mCmdTracks = "Track management";
			StringTable.mCmdDest = "Set target point";
			StringTable.mCmdDestDetail = "Sets the current position on the map as target point";
			StringTable.mCmdClearDest = "Delete target point";
			StringTable.mCmdSearch = "Place Search";
			StringTable.mCmdSearchDetail = "Find a place by its name. This can either be done online (net) as well as offline, when local place databases have been downloaded.";
			StringTable.mCmdNavMsgs = "NMS management";
			StringTable.mCmdOpenTrack = "Open Track";
			StringTable.mCmdOpenTrackDetail = "Open existing track.";
			StringTable.mCmdCloseTrack = "Close track";
			StringTable.mCmdCloseTrackDetail = "Closes the currently open track.";
			StringTable.mCmdNavToCoord = "Navigation to coordinate";
			StringTable.mCmdNavToCoordDetail = "A coordinate can be entered and set as the target point.";

			//Touren
			StringTable.mCmdSearchTour = "Search Route";
			StringTable.mCmdCloseMap = "Close map";
			
			StringTable.mCmdAbout = "About ape@map";
			StringTable.mCmdEditTrack = "Edit Track";
			StringTable.mCmdEditTrackDetail = "Starts the drawing/editing mode for an existing track.";
			StringTable.mCmdClearLicenses = "Delete Licenses";
			StringTable.mCmdSpurReset = "Reset trace";
			
			StringTable.mCmdRecordTrack = "Record track";
			// The parenthesised note names the part of the screen the recording window uses. The
			// text only describes the layout and does not set it.
			StringTable.mCmdRecordTrackDetail = "Jumps immediately to the window which is recording the track (upper half of the screen)";
			StringTable.mCmdContinueTrack = "Or continue existing track";
			StringTable.mCmdStepTrack = "Selection on / off";
			StringTable.mCmdAddPoint = "Add Waypoint";
			StringTable.mCmdAddPointInfo = "Add a new waypoint";
			
			StringTable.mCmdSendLog = "Send error file";
			StringTable.mCmdLoadMaps= "Load maps";
			
			StringTable.mCmdHistory = "History";
			StringTable.mCmdHistoryDelete = "Delete history";

			// mCmdPreload receives 'Save' while the preload hint earlier tells users to select
			// 'preload map'. The two are separate members.
			StringTable.mCmdSucheErweitert = "Advanced Search";
			StringTable.mCmdSucheLokal = "Search locally (offline)";
			StringTable.mCmdNavigateToStart = "Navigate to the starting point";
			StringTable.mCmdPreload = "Save";

			//Waypoints/Route
			StringTable.mMyWaypoints = "My Waypoints";
			
			//POI
			StringTable.mPoiCategory_Waypoint = "Waypoint";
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
			StringTable.mPoiCategory_Taxi = "Cab";

			//Map Menu
			StringTable.mCmdMapScale = "Prescaling map";
			StringTable.mCmdAktualisieren = "Update";
			StringTable.mCmdKarteSpeichernGesamt = "Download map: total";
			StringTable.mCmdKarteSpeichern = "Download map: area";
			StringTable.mCmdKarteLoeschenArea = "Delete map: area";
			StringTable.mCmdKarteLoeschen = "Delete map";
			StringTable.mCmdCacheLoeschen = "Clear cache";
			StringTable.mCmdAddToGroup = "Add to Group";
			StringTable.mCmdRemoveFromGroup = "Remove from group";
			StringTable.mCmdRemoveGroup = "Remove Group";
			StringTable.mCmdRemoveAllGroups = "Remove all groups";
			StringTable.mCmdKarteTrackSpeichern = "Download Map: track";
			StringTable.mCmdOrtsdatenSpeichern = "Download places";
			
			// Group headings for command lists. Two of them have a _Detail member; the others have
			// only a label.
			StringTable.mCmdGrpSonstige = "Other commands";
			StringTable.mCmdGrpWegpunkt = "Waypoint Commands";
			StringTable.mCmdGrpWegpunktDetail = "Waypoint operations";
			StringTable.mCmdGrpTrack = "Track commands";
			StringTable.mCmdGrpTrackDetail = "Track operations";
			StringTable.mCmdGrpSearch = "Search commands";
			StringTable.mCmdGrp3D = "3D commands";
			StringTable.mCmdGrpVTM = "Vector commands";

			// The 3D view styles come as label/_Detail pairs. mCmd3DOpsGipfel is labelled the same
			// as mPeakfinder above minus the '3D' prefix.
			StringTable.mCmd3DOpsNormal = "Normal";
			StringTable.mCmd3DOpsNormalDetail = "Default 3D map style";
			StringTable.mCmd3DOpsSteigung = "Gradients";
			StringTable.mCmd3DOpsSteigungDetail = "Gradients in colors";
			StringTable.mCmd3DOpsSchatten = "Shadow";
			StringTable.mCmd3DOpsSchattenDetail = "Real-time shadows";
			StringTable.mCmd3DOpsGipfel = "Peakfinder";
			StringTable.mCmd3DOpsGipfelDetail = "View to find peaks";
			
			// The vector map styles come as label/_Detail pairs. mCmdVTMOpsStreet carries hiking
			// and bike wording despite its member name.
			StringTable.mCmdVTMOpsNormal = "Normal";
			StringTable.mCmdVTMOpsNormalDetail = "Default map style";
			StringTable.mCmdVTMOpsHiking = "Hiking trails";
			StringTable.mCmdVTMOpsHikingDetail = "Hiking trails in colors";
			StringTable.mCmdVTMOpsStreet = "Hiking and Bike trails";
			StringTable.mCmdVTMOpsStreetDetail = "Hiking and Bike Trails in colors";
			
			StringTable.mCmdVTMOpsOSMA = "OSMA";
			StringTable.mCmdVTMOpsOSMADetail = "OSMA style";
  
			// NMS
			StringTable.mNmsReceived = "Received NMS";
			StringTable.mNmsNotAvailable = "Connection is not available!";
			
			// GpsManagement
			StringTable.mGpsManagementTitle = "Gps management";
			StringTable.mGpsConnect = "Connect";
			StringTable.mGpsConnectEmu = "Connect (Emu)";
			StringTable.mGpsDisconnect = "Disconnect";
			StringTable.mGpsWatch = "Show GPS Data";
		    StringTable.mGpsSearch = "Search Devices";
			StringTable.mGpsCmdOnOff = "GPS on / off";
			StringTable.mGpsCmdOnOff_Info = "Disconnects the GPS when connected and vice versa";
			StringTable.mOpenLastMap = "Open last map";
			StringTable.mNoMapFound = "No matching map found";
			StringTable.mFileDoesNotExist = "File does not exist";
			StringTable.mGpsDeviceSelect = "Please choose a GPS device";

			// The latitude and longitude labels carry the hemisphere letters N and E in
			// parentheses as part of the text.
			StringTable.mGpsWatchLat = "Latitude (N)";
			StringTable.mGpsWatchLon = "Longitude (E)";
			StringTable.mGpsWatchAlt = "Height";

			//Properties
			StringTable.mPropNewValueTitel = "New value";

			// The label and the info member receive identical text.
			StringTable.mPropApplicationDir = "Application directory";
			StringTable.mPropApplicationDirInfo = "Application directory";

			StringTable.mStart = "Start";
			StringTable.mStop = "Stop";
			
			StringTable.mPluginsDynamicallyActivated = "Activated the following plugin(s):";
			StringTable.mCanceledByUser = "Canceled by the user";

			//HeartRateMonitor
			StringTable.mHeartRateDependencyNotInstalled = "Missing dependency";
			StringTable.mHeartRateUnrecognized = "Wrong version, maybe an update be necessary?";
			StringTable.mHeartRateUnkownError = "Unknown error";
			StringTable.mHeartRateOtherError = "Request Access failed. Check logcat for details.";
			StringTable.mHeartRateChannelNotAvailable = "Channel not available.";
			// The missing-dependency explanation is split across three numbered members in reading
			// order. The third is a yes/no question.
			StringTable.mHeartRateDependencyNotInstalledInfo1 = "A necessary service for ANT+ is missing.";
			StringTable.mHeartRateDependencyNotInstalledInfo2 = "Please install the ANT+ plugins service or update it.";
			StringTable.mHeartRateDependencyNotInstalledInfo3 = "Would you like to visit 'Google Play Store' to install it now?";
			StringTable.mHeartRateDevices = "HR devices";
			StringTable.mHeartRateBtLe_SearchForDevices = "Searching for devices ...";
			// Quotes the Bluetooth LE method name connectGatt literally, so it should not be
			// translated.
			StringTable.mHeartRateBtLe_ErrorConnectGatt = "connectGatt returned no result";
			StringTable.mHeartRateBtLe_Disconnected = "Disconnected.";
			StringTable.mHeartRateBtLe_NoHeartrateServiceFound = "No heart-rate service found on the device.";
			StringTable.mHeartRateBtLe_ErrorDiscoverServices = "Services could not be accessed.";
			
			// Heartrate Plugin Dlg
			StringTable.mHeartRatePlugin_Title = "Heart Rate";
			StringTable.mHeartRatePlugin_Type = "Type";
			StringTable.mHeartRatePlugin_CurrentValue = "Current Value";
			//Overlay Plugin Dlg
			StringTable.mOverlayPlugin_Title = "Overlays";
			StringTable.mOverlayPlugin_UpdateOverlays = "Update overlays ...";

			//MapCanvas
			StringTable.mMapCanvas_NetPos = "Position with network";
			StringTable.mMapCanvas_Loading = "Loading ...";
			StringTable.mMapCanvas_Connected = "GPS connected";
			StringTable.mMapCanvas_Disconnected = "GPS disconected";
			StringTable.mMapCanvas_MapReticle = "Position";
			StringTable.mMapCanvas_SendCurLoc = "Send position";
			StringTable.mMapCanvas_MapTrack = "Map <-> Track";
			StringTable.mMapCanvas_Sat = "Sat.";
			StringTable.mMapCanvas_hideMenu = "Close menu";
			StringTable.mMapCanvas_selectMap = "Zoom";
			StringTable.mMapCanvas_DirectionPointer = "Pointer in the current direction of motion";
			StringTable.mMapCanvas_NoValidPosition = "Valid position to send is not available!";
			StringTable.mMapCanvas_NoDefHelpCall = "Create an emergency call";
			StringTable.mMapCanvas_Display = "Display";
			// Asks for a restart after a screen size change. It is a single sentence without line
			// breaks.
			StringTable.mMapCanvas_DisplayChangeSize = "The screen dimensions have been changed, please restart ape@map!";

			// Five choices: 'Off' at index 0, three sensitivity levels at indexes 1 to 3, and
			// 'Compass' at index 4.
			StringTable.mMapCanvas_DirectionPointerValues = new String[] { "Off", "Sensitive", "Insensitive", "Very insensitive", "Compass" };
			// mMapCanvas_CompassPointerValues and mMapCanvas_CentralPointValues get equal
			// contents, but each comes from its own new array, so they are distinct objects and
			// changing one array does not change the other.
			StringTable.mMapCanvas_CompassPointerValues = new String[] { "Off", "On", "Flashing" };
			StringTable.mPropMapCanvasMapRotation = "Map rotation";
			StringTable.mPropMapCanvasMapRotationInfo = "Determines whether and in which angles the map is rotated.";
			// Two choices, with 'Off' at index 0 and 'On' at index 1.
			StringTable.mMapCanvas_MapRotationValues = new String[] { "Off", "On" };
			StringTable.mMapCanvas_CmdZoomInInfo = "Zoom direction details";
			StringTable.mMapCanvas_CmdZoomOutInfo = "Zoom direction overview";
			StringTable.mMapCanvas_CentralPointValues = new String[] { "Off", "On", "Flashing" };			
			StringTable.mMapCanvas_CmdMapOnfOff = "Map on / off";
			StringTable.mMapCanvas_CmdMapOnfOffInfo = "Closes the map when opened and vice versa";
			StringTable.mMapCanvas_CmdSpurOnOff = "Trace on / off";
			StringTable.mMapCanvas_CmdSpurOnOffInfo = "Hides or shows the trace.";
			StringTable.mMapCanvas_CmdToggleReticle = "Crosshair on / off";
			StringTable.mMapCanvas_CmdToggleReticleInfo = "Hides or shows the crosshair.";
			StringTable.mMapCanvas_CmdMapRotation = "Rotate map";
			// The angles 90 and 270 appear only in this text; no rotation is set here.
			StringTable.mMapCanvas_CmdRotationInfo = "Rotate the map 90 or 270 degrees.";
			StringTable.mMapCanvas_CmdShowGpsInfo = "Show GPS info";
			
			//MapList
			StringTable.mMapList_NoAvailableDB = "No place data available!";
			StringTable.mMapList_Title = "Select a map";
			StringTable.mMapList_MapNoAvailable = "No maps available";
			
			//MapDialog
			StringTable.mMapDlg_Title = "Maps";
			StringTable.mMapDlg_ShowAtlas = "Enter";
			StringTable.mMapDlg_Reload = "Reload";
			StringTable.mMapDlg_Up = "Up";
  
			//MapDownloader
			StringTable.mMapDownl	   = "Download";
			// The first and second point prompts guide the two-step selection of a download area.
			// The first prompt has a double space before 'area'.
			StringTable.mMapDownlFirst = "Select the first point of the  area.";
			StringTable.mMapDownlSecond= "Select the second point of the area.";
			// The limit '10,000 km²' is text only. The superscript two is a non-ASCII character,
			// so the source file's encoding must keep it intact.
			StringTable.mMapDownlTooLarge = "Download area is too large (max 10,000 km²)!";
			StringTable.mMapDownlChange= "Change Points for the download area and save.";

			StringTable.mMapDownlFinished = "Download successful:";
			StringTable.mMapDownlFinishedError = "Download summary:";
			StringTable.mMapDownlErrNoNetwork = "No network connection available";
			StringTable.mMapDownlErrNoNetworkMap = "The offline storage is only possible with network maps";
			StringTable.mMapDownlNoTrack = "No track opened!";
			// Contains one quoted '@' for the vector map already chosen. The next member states
			// the same free-version rule without a marker.
			StringTable.mMapDownlFirstSelectedVtMap = "A vector map ('@') has already been selected in the free ape@map version (with the Pro version, all countries are available).";
			StringTable.mMapDownlFirstVtMap = "The first country selected as a vector map is free in the ape@map standard version (with the Pro version, all countries are available).";
			
			// Both tile messages end with ' \n', so when they are joined with other text, the next
			// part starts on a new line. The error text after them has no trailing break.
			StringTable.mMapDownlMapsOk = "Tiles were loaded successfully. \n";
			StringTable.mMapDownlMapsExisted = "Tiles have already been saved. \n";
			StringTable.mMapDownlMapsErr = "Tiles could not be loaded!";
			
			StringTable.mMapDeleteMapsErr = "Tiles in the area have been deleted!";

			// Runtime error for an outdated map, pointing to the update option in the menu.
			StringTable.mMapLoadRuntimeErr = "Wrong map. Please update the maps in the options menu!";
			//NMSDialog
			StringTable.mNmsDlg_Title = "NMS";
			StringTable.mNmsDlg_ShowMap = "Show map";
			StringTable.mNmsDlg_New = "New template";
			StringTable.mNmsDlg_DeleteAll = "Delete all";
			StringTable.mNmsDlg_Responsable = "Request NMS";
			StringTable.mNmsDlg_SearchAddress = "Search for Address";
			StringTable.mNmsDlg_LoadContact = "Load contacts";
			StringTable.mNmsDlg_Addresses = "Addresses";

			//NmsSendDialog
			StringTable.mNmsSendDlg_Title = "Nav. message";
			// Field labels in the send dialog end with a colon because they precede an input or a
			// value. The command-style entries such as 'Use template' do not.
			StringTable.mNmsSendDlg_Coord = "Coordinates:";
			StringTable.mNmsSendDlg_Address = "Address:";
			StringTable.mNmsSendDlg_No = "Number:";
			StringTable.mNmsSendDlg_Subject = "Subject:";
			StringTable.mNmsSendDlg_Message = "Message:";
			StringTable.mNmsSendDlg_Template = "Use template";
			StringTable.mNmsSendDlg_Invalid = "Please delete invalid NMS";
			StringTable.mNmsSendDlg_TxtTemplate = "Text template:";
			StringTable.mNmsSendDlg_HelpCall = "Emergency call";
			StringTable.mNmsSendDlg_MsgToBig = "Message too long!";
			StringTable.mNmsSendDlg_HelpCallCheck = "As a emergency call";
				
			//NmsTemplateDialog
			StringTable.mNmsSendDlg_Vorlage = "NMS template";

			// NMS AdressenSuche
			StringTable.mNmsAdrSearchDlg_Address = "Address search:";
			StringTable.mNmsAdrSearchDlg_List = "Addresses:";
			StringTable.mNmsAdrDlg_Address = "Address:";
			StringTable.mNmsAdrDlg_Name = "Name:";
			StringTable.mNmsAdrDlg_Type = "Type:";
			
			//LocSearch
			StringTable.mLocSearchDlg_Search = "Search";
			StringTable.mLocSearchDlg_SearchNew = "New Search";
			StringTable.mLocSearchDlg_Reset = "Delete input";
			StringTable.mLocSearchDlg_Next = "Next";
			StringTable.mLocSearchDlg_Prev = "Previous";
			StringTable.mLocSearchDlg_Location = "Place name";
			StringTable.mLocSearchDlg_Dir = "Place Database";
			StringTable.mLocSearchDlg_List = "Place List";
			StringTable.mLocSearchDlg_NoResults = "No results";

			//TrackManagement
			StringTable.mTrackDlg_Title = "Track management";
			StringTable.mTrackDlg_OverwriteTitle = "Question";
			// Contains one quoted '@' followed by '\n\n' and a question, matching the shape of
			// mOverwriteFileQuestion.
			StringTable.mTrackDlg_Overwrite = "Track '@' already exists! \n\n Overwrite it?";
			StringTable.mTrackDlg_StartTrack = "Start track";
			StringTable.mTrackDlg_StartTrackName = "Name";
			StringTable.mTrackDlg_RecordTrackName = "Track name";
			StringTable.mTrackDlg_NewTrack = "New track";
			StringTable.mTrackDlg_DrawTrack = "Create/edit track";
			StringTable.mTrackDlg_DrawTrackDetail = "Starts track editing mode.";
			// The parenthesis states that a blank name means the point is not saved. That rule is
			// described here only, not enforced.
			StringTable.mTrackDlg_NewTrackName = "Name (If left blank, the point is not saved)";
			StringTable.mTrackDlg_AddPoint = "Add Point";
			StringTable.mTrackDlg_EditPoint = "Edit point";
			StringTable.mTrackDlg_ShowPoint = "Show point";
			StringTable.mTrackDlg_AppendTrack = "Continue track";
			StringTable.mTrackDlg_AddPointDesc = "Description";
			StringTable.mTrackDlg_BackupWarning = "Warning, this operation can reload, save or delete your NMS database";
			StringTable.mTrackDlg_StopTrack = "Stop track";
			StringTable.mTrackDlg_OpenTrack = "Open track";
			StringTable.mTrackDlg_CloseTrack = "Close track";
			StringTable.mTrackDlg_AppendSpur = "Do you want to add the current trace data to the track?";
			// Contains one quoted '@' inside a yes/no question.
			StringTable.mTrackDlg_LastTrack = "Continue last track '@'?";
			StringTable.mTrackDlg_AlreadyLoaded = "The tour maps have already been loaded!";
			StringTable.mTrackDlg_SRTMAdjust = "Adjust with SRTM heights";
			StringTable.mTrackDlg_StoreAsGPX = "Save as GPX file";
			StringTable.mTrackDlg_StoreAsGPXProg = "Save track as GPX";
			StringTable.mTrackDlg_ProcessProg = "Edit track...";
			StringTable.mTrackDlg_MirrorTrack = "Reverse track-direction";
			StringTable.mTrackDlg_StartEndTime = "Start and end times";
			StringTable.mTrackDlg_MirrorTrackInfo = "Mirror current track.";
			StringTable.mTrackDlg_SendTrackInfo = "Send current track.";
			StringTable.mTrackDlg_NavigateToStartInfo = "Starts an external street navigation system navigating the to the Track";
			StringTable.mTrackDlg_StartTime = "Start Time";
			StringTable.mTrackDlg_EndTime = "End Time";
			StringTable.mTrackRecordStart = "Start";
			StringTable.mTrackRecordStop = "Stop";
			StringTable.mTrackRecordAddSpurData = "Add trace to track";
			// Routing mode names for car, bike and walking; the walking mode is labelled 'Hiking'.
			StringTable.mRoutingModeName_Car = "Car";
			StringTable.mRoutingModeName_Bike = "Bike";
			StringTable.mRoutingModeName_Foot = "Hiking";
			StringTable.mTrackDrawingSettings_UseRouting = "Use routing";
			StringTable.mTrackDrawingSettings_TrackAppendMode = "Add points at the end only";
			StringTable.mTrackDrawingSettings_AddNavPois = "Insert turn instructions when routing";
			StringTable.mTrackNameTextField_Automatic = "auto";
			// Quotes the option 'Use Routing'. The option itself is labelled 'Use routing' by
			// mTrackDrawingSettings_UseRouting, so the quote refers to that member's text.
			StringTable.mTrackRoutingWarningMessage = "Warning, the option 'Use Routing' works best using the maps 'Open Street Map' or 'Open Cycle Map'. In conjunction with other maps, the routing is not always exact.";
			StringTable.mTrackPane_GetRoute = "Get directions ...";
			
			// The label says 0-50 m turns the alarm off, and the info repeats that values under 50
			// m are ignored. Both are descriptions only; nothing here applies the threshold.
			StringTable.mTrackPropMaxErrorDistance = "max. Error Distance in meters (0-50m = off)";
			StringTable.mTrackPropMaxErrorDistanceInfo = "If you move away from the currently open track further than this distance (in meters), an alarm signal will be played. Values under 50m are not taken into account and turn off the alarm completely. Explanation: Values which are too small would lead to frequent triggering of the alarm signal caused by the inaccuracy of the GPS.";
			StringTable.mTrackPropMaxSpeed = "max. Speed (m / s) for track recording";
			StringTable.mTrackPropMaxSpeedInfo = "Track points with higher speed than specified are not taken into account in the recording.";

			// Distance and time settings for waypoint marking and navigation points. Each has a
			// _Desc member with the longer explanation.
			StringTable.mTrackProp_WaypointDistance = "Waypoint marking distance (meters)";
			StringTable.mTrackProp_WaypointDistance_Desc = "The next waypoint which is closer than the specified distance is highlighted and its name displayed in the info line";
			StringTable.mTrackProp_NavPointDistanceM = "Nav.Punkt display distance (meters)";
			StringTable.mTrackProp_NavPointDistanceM_Desc = "At this distance the navigation point appears at the latest.";
			StringTable.mTrackProp_NavPointDistanceS = "Nav.Punkt display distance (seconds)";
			StringTable.mTrackProp_NavPointDistanceS_Desc = "Taking into account the current speed the navigation point appears when you will reach it within this period.";
			
			// TrackSelectDialog
			StringTable.mTrackSelectDlg_Title = "Select a track";
			
			//LicenceManagerDialog
			StringTable.mLicenceMgr_Title = "License";
			StringTable.mLicenceMgr_Sent = "License was requested."; 
			StringTable.mLicenceMgr_Clear = "Licenses have been deleted.";
			StringTable.mLicenceMgr_ClearInfo = "If this property is 'On', all maps licenses will be deleted and you can re-request them from another phone.";
			StringTable.mLicences = "Licenses";
			StringTable.mLicencesWhichActive = "Information which licenses are active and entering licenses";
			StringTable.mLicenceActivate = "Enter License";
			StringTable.mLicencesNoLicenseFound = "No licenses found.";
			
			// Properties Validator
			StringTable.mPropVal_Integer_TooSmall = "Invalid value '@'! must be greater than or equal to '@'.";
			StringTable.mPropVal_Integer_TooBig = "Invalid value '@'! must be less than '@'.";
			// Two '@' markers: the quoted rejected value, then a free reason placed after the
			// exclamation mark.
			StringTable.mPropVal_Integer_Unkown = "Invalid value '@'! @";

			StringTable.mPropVal_Choice_Error = "Invalid value '@'!";

			// Buttons:
			StringTable.mKeyAssign_KeyAssign = "Commands / buttons";
			StringTable.mKeyAssign_Execute = "Run command";
			StringTable.mKeyAssign_AssignKey = "Assign button";
			StringTable.mKeyAssign_RemoveKey = "Remove button";
			StringTable.mKeyAssign_Info = "Information";
			StringTable.mKeyAssign_PressKey = "Please press button";
			StringTable.mKeyAssign_Key = "Button";
			// Names five buttons in capitals. The labels for those buttons just below are separate
			// members, so renaming a label does not update this message.
			StringTable.mKeyAssign_ForbiddenKey = "The UP, DOWN, LEFT, RIGHT and SELECT buttons can not be assigned to other functions.\nPlease select another key.";
			StringTable.mKeyAssign_Up = "Up";
			StringTable.mKeyAssign_Down = "Down";
			StringTable.mKeyAssign_Left = "Left";
			StringTable.mKeyAssign_Right = "Right";
			StringTable.mKeyAssign_Fire = "Select";
			StringTable.mKeyAssign_Menue1 = "Menu1";
			StringTable.mKeyAssign_Menue2 = "Menu2";
			StringTable.mKeyAssign_KeyNo = "No button";

			// TrackStatisticOverlay
			StringTable.mTrackStatistic_TrackStatistic = "Track statistics";
			StringTable.mRecordingStatistic_RecordingStatistic = "Recording statistics";
			StringTable.mTrackStatistic_Settings = "Settings";
			StringTable.mTrackStatistic_TrackInfo = "Track information";
			StringTable.mTrackStatistic_TrackDistance = "Track distance";
			StringTable.mTrackStatistic_Height  = "Height";
			StringTable.mTrackStatistic_HeightM = "Height (m):";
			StringTable.mTrackStatistic_Duration = "Duration";
			StringTable.mTrackStatistic_DurationHours = "Duration (h):";
			StringTable.mTrackStatistic_Length = "Longitude";
			StringTable.mTrackStatistic_Width = "Latitude";
			StringTable.mTrackStatistic_Heightmeters = "Altimeter.";
			StringTable.mTrackStatistic_Speed = "Speed";
			StringTable.mTrackStatistic_Time = "Time";
			StringTable.mTrackStatistic_RecordingTrackLengthAlt = "Altim.";
			StringTable.mTrackStatistic_AltName = "Height prof.";
			StringTable.mTrackStatistic_AltModel = "Height profile";
			// Recording control labels in the order start, pause, resume, stop.
			// mTrackRecording_AddWaypoint uses the short form 'WP+'.
			StringTable.mTrackRecording_RecordStart = "Start";
			StringTable.mTrackRecording_RecordPause = "Pause";
			StringTable.mTrackRecording_RecordResume = "Continue";
			StringTable.mTrackRecording_RecordStop = "Stop";
			StringTable.mTrackRecording_AddWaypoint = "WP+";
			StringTable.mTrackRecording_AddTrackNameHint = "Enter track name";
			StringTable.mTrackRecording_WithFilter = "track smoothing";
			
			// Navigation instruction types, each with a _Desc member. mNavNo and mNavNo_Desc both
			// receive 'No'.
			StringTable.mNavPoi_GroupTitle = "Navigation info";
			StringTable.mNavTitle = "Navigation Type";
			StringTable.mNavNo = "No";
			StringTable.mNavNo_Desc = "No";
			StringTable.mNavTurnLeft = "Turn left";
			StringTable.mNavTurnLeft_Desc = "Instruction to Turn left";
			StringTable.mNavTurnRight = "Turn right";
			StringTable.mNavTurnRight_Desc = "Instruction to Turn right";
			// The numbered turn variants distinguish the first and second of two ways, in four
			// combinations of left/right and first/second.
			StringTable.mNavTurnLeft1 = "Turn left (first)";
			StringTable.mNavTurnLeft1_Desc = "Turn left onto the first of 2 ways.";
			StringTable.mNavTurnLeft2 = "Turn left (second)";
			StringTable.mNavTurnLeft2_Desc = "Turn left onto the second of 2 ways.";
			StringTable.mNavTurnRight1 = "Turn right (first)";
			StringTable.mNavTurnRight1_Desc = "Turn right onto the first 2 ways.";
			StringTable.mNavTurnRight2 = "Turn right (second)";
			StringTable.mNavTurnRight2_Desc = "Turn right onto the second of 2 ways.";

			StringTable.mNavQuickInsertList_Title = "Insert NavPoi";

			//Track statistic Properties
			StringTable.mTrackStatistic_Prop_ShowTrackLength = "Track length";
			StringTable.mTrackStatistic_Prop_ShowTrackHeight = "Track altitude";
			StringTable.mTrackStatistic_Prop_ShowWeg = "Distance/Altitude";
			StringTable.mTrackStatistic_Prop_ShowSpeed = "Speed";
			StringTable.mTrackStatistic_Prop_ShowTime = "Time";
			
			//TrackDraw
			StringTable.mTrackDraw_StartPoint = "Draw first point";
			StringTable.mTrackDraw_NextPoint = "Draw/delete the next point";	
			StringTable.mTrackDraw_ClearPoint = "Delete Point";
			StringTable.mTrackDraw_EditPoint = "Edit/delete Point";
			
			//Touren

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

			// Three fitness levels, from very athletic to unathletic, as separate lower-case
			// members.
			StringTable.mFitnessSehrSportlich = "very athletic";
			StringTable.mFitnessSportlich = "athletic";
			StringTable.mFitnessUnsportlich = "unathletic";

			// Search
			StringTable.mSearchModeAktuelleKartenPos = "Current map position";
			StringTable.mSearchModeAktuelleGpsPos = "Current GPS position";
			StringTable.mSearchLastGPSPosition = "Last position (GPS)";
			StringTable.mSearchLastScrollPosition = "Last position (before GPS)";
			StringTable.mSearchModeTourenName = "Tour Name";
			StringTable.mSearchModeOrtsName = "Place name";

			// The tour service hint explains what is lost without activation. The two option
			// labels after mTourenServiceActivate spell out both choices.
			StringTable.mTourenServiceActivateHint = "You have loaded a grayed-out tour, without activation of the tour service the track will not be shown on the map.";
			StringTable.mTourenServiceActivate = "Tour service activation";
			StringTable.mTourenServiceWOActivation = "without activation (without track)";
			StringTable.mTourenServiceWActivation = "with activation";
			// Difficulty filter choices, with 'whatever' for no filter first and then easy, medium
			// and hard.
			StringTable.mDifficultyEgal = "whatever";
			StringTable.mDifficultyLeicht = "easy";
			StringTable.mDifficultyMittel = "medium";
			StringTable.mDifficultySchwer = "hard";

			// Radius and duration filter labels. The numbers in them are text and are not parsed
			// here.
			StringTable.mDifficulty5km = "5 km";
			StringTable.mDifficulty20km = "20 km";
			StringTable.mDifficulty50km = "50 km";
			StringTable.mDifficulty100km = "100 km";
			
			StringTable.mDifficulty1h = "up to 1h";
			StringTable.mDifficulty2h = "up to 2h";
			StringTable.mDifficulty4h = "up to 4h";
			StringTable.mDifficulty4hmore = "more than 4 hours";

			// Sort fields for tour lists, under German-derived member names (Hohe, Erlebnis).
			StringTable.mSortName = "Name";
			StringTable.mSortDifficulty = "Difficulty";
			StringTable.mSortHohe = "Altitude";
			StringTable.mSortErlebnis = "Experience value"; 

			// InfoDetails
			StringTable.mPositionShort = "Position";
			StringTable.mPositionInfos = "Position details:";
			StringTable.mFlag = "Flag";
			StringTable.mSatellites = "Satellites";
			StringTable.mPraezision = "Precision";
			
			// Help
			StringTable.mHelpSendVoting = "Write Review";
			StringTable.mHelpSendVotingDetail = "Do you like ape@map? We are looking forward to your review.";
			
			StringTable.mHelpDoku = "Documentation & features";
			StringTable.mHelpDokuDetail = "The documentation is available online";
			StringTable.mHelpSendError = "Send error log file";
			StringTable.mHelpSendErrorDetail = "If there are any problems, please send us this information with a brief description";
			StringTable.mHelpUSBConnect = "PC connection via USB"; 
			StringTable.mHelpUSBConnectDetail = "Connect your mobile to the PC via USB cable. If necessary, switch to FTP connection. For more information, see Documentation & features.";
			StringTable.mHelpOfflineMaps = "Download offline maps and vector maps";			
			StringTable.mHelpOfflineMapsDetail = "Offline maps and vector maps downloads can be found on the disk icon 'Save maps: total'.\nThe download of large maps (over 1GB) can take several hours, interrupted downloads can be resumed later.";			
			StringTable.mHelpAbout = "About ape@map";
			StringTable.mHelpVersionInfo = "Version Information";
			StringTable.mHelpFTPConnect = "PC connection via FTP";

			// Platform-specific one-line FTP descriptions. mHelpFTPConnectDetail ends with the
			// lead-in to the address that the user is shown.
			StringTable.mHelpFTPConnectDetailAndroid = "For transmitting data via network (WiFi, tethering).";
			StringTable.mHelpFTPConnectDetailApple = "For transmitting data via network (WiFi, personal hotspot).";
			StringTable.mHelpFTPConnectDetail = "The data synchronization only works if your PC and your phone are connected via WLAN.\nYou can now access to your mobile phone via FTP at the following address";
			// Starts with '\n', so it reads as a continuation on a new line when appended after
			// the FTP detail text.
			StringTable.mHelpFTPConnectHint = "\n Note: The application must be in the foreground, otherwise the phone disconnects. (Automatic screen locking is therefore disabled)";
			StringTable.mHelpFTPStartServer = "Starting server...";
			StringTable.mHelpFTPNoNetwork = "No valid network";
			StringTable.mHelpFTPNoNetworkDetail = "A valid network could not be found, probably your phone is not connected to WiFi.";

			// Waypoints
			StringTable.mWaypoints = "Waypoints";
			StringTable.mWaypointsNone = "No waypoints";
			StringTable.mWaypointsInfo = "Display the waypoint list";
			StringTable.mWaypoints_SearchMode = "Search radius";
			// Quotes 'only from track', which matches index 1 of the values array on the next line
			// apart from capitalisation.
			StringTable.mWaypoints_SearchMode_Description = "Search radius for waypoints (from the global waypoint storage). With 'only from track' no points from global waypoint storage will be queried. With large areas this value can affect the performance negatively.";
			// Five choices: 'Off', track only, then three radii. The distances are labels only.
			StringTable.mWaypoints_SearchMode_Values = new String[] { "Off", "Only from track", "10km", "20km", "50km" };
			StringTable.mWaypoints_AutoPopupMode = "Open automatically";
			StringTable.mWaypoints_AutoPopupMode_Description = "Determines whether waypoints should be opened automatically (see 'Automatically open distance')";
			// Three choices: off, navigation points only, always.
			StringTable.mWaypoints_AutoPopupMode_Values = new String[] { "Off", "Navigation points", "Always" };
			StringTable.mWaypoints_AutoPopupDistanz = "open automatically: Distance";
			StringTable.mWaypoints_AutoPopupDistanz_Description = "Specifies the distance when waypoints are opened automatically.";
			// Five distance labels with no 'Off' entry. The close-mode array below starts with
			// 'Off' and then lists four durations, so index 0 means different things in the two
			// lists.
			StringTable.mWaypoints_AutoPopupDistanz_Values = new String[] { "10m", "50m", "100m", "500m", "1km" };
			StringTable.mWaypoints_AutoCloseMode = "close automatically";
			StringTable.mWaypoints_AutoCloseMode_Description = "Determines when waypoints, which were opened by 'open automatically', are closed again.";
			StringTable.mWaypoints_AutoCloseMode_Values = new String[] { "Off", "5s", "10s","30s", "60s" };

			StringTable.mWmList_Options = "Options";

			// The bracketed part tells the user to press a key. It is plain text, not a marker.
			StringTable.mTrack_InfoText = "[Press key] for details";
			
			// Tour-related prompts. mLoadNetMap names the 'OK' option and mOlineOfflineMap names
			// 'No network' as quoted option labels.
			StringTable.mZoomLoad_InfoText = "Save all zoom levels for offline storage of the currently open tour?";
			StringTable.mLoadNetMap = "There are no network maps on the phone which are necessary for the tour service. With the 'OK' option, these will now be loaded ONLINE.";
			StringTable.mOlineOfflineMap = "Note: with the option 'No network' only tours which have been preloaded for offline use can be opened.";
			StringTable.mMultiPOIs = "Found multiple places, please select one";
			StringTable.mDelMap = "The currently used map can not be deleted!";
			StringTable.mMapBadDisplaySize = "The current map does not support the display dimensions!";

			// LicenceProvider
			StringTable.mSecLicActivation = "For the license activation a secure and encrypted connection is established.";
			StringTable.mLicenseProvider_Canceled = "Canceled!";


			// Errors
			StringTable.mAutoTrackName = "Auto Track Name ...";
			// Most error texts begin with the four-digit number of their member name, so the
			// number reaches the user with the message. In a few the number sits inside the
			// sentence or is missing. Many carry '@' markers in quotes or after a colon.
			StringTable.mError_0001 = "0001 register component ('@') failed, Already registered!";
			StringTable.mError_0002 = "0002 Opening of map '@' failed!";
			StringTable.mError_0003 = "0003 ape@map NavBrowser could not be created!";
			StringTable.mError_0004 = "0004 ape@map start failed!";
			StringTable.mError_0005 = "0005 Save NMS failed!";
			StringTable.mError_0006 = "0006 Open MapManagementDialog failed!";
			StringTable.mError_0007 = "0007 Open GpsManagementDialog failed!";
			StringTable.mError_0008 = "0008 Open Track Management dialog failed!";
			StringTable.mError_0009 = "0009 Open NmsManagementDialog failed!";
			StringTable.mError_0010 = "0010 Open PropertiesDialog failed!";
			StringTable.mError_0011 = "0011 Open About dialog failed!";
			// A single quoted '@' inside a method-style reference. The method name is part of the
			// text.
			StringTable.mError_0012 = "0012 NavBrowserApplication.getDirectory ('@') Unkown directory!";
			// 0013 and 0016 both end with a timeout value after a colon.
			StringTable.mError_0013 = "0013 Device search timeout, timeout value: @";
			StringTable.mError_0014 = "0014 Failed to get FriendlyName";
			StringTable.mError_0015 = "0015 Readers create () - no service found!";
			StringTable.mError_0016 = "0016 search service timeout, timeout value: @";
			StringTable.mError_0017 = "0017 Connect failed with GPS!";
			StringTable.mError_0018 = "0018 Connect to GPS emulator failed!";
			StringTable.mError_0019 = "0019 Disconnect from the GPS device failed!";
			StringTable.mError_0020 = "0020 search failed to GPS devices!";
			StringTable.mError_0021 = "0021 Could not open file! '@'";
			StringTable.mError_0022 = "0022 Property '@' Expects a string as argument!";
			StringTable.mError_0023 = "0023 Property '@' not found!";
			StringTable.mError_0024 = "0024 create reader - No reader found.";
			StringTable.mError_0025 = "0025 GpsReceiver creation propertie (s) failed! @";
			// 0026 to 0028 are short state errors about connection and thread start.
			StringTable.mError_0026 = "0026 already connected!";
			StringTable.mError_0027 = "0027 protocol handler create () - not implemented";
			StringTable.mError_0028 = "Already 0028 thread which started!";
			// '\n\n' separates the failure with its attempt count from the restart advice.
			StringTable.mError_0029 = "0029 Failed to connect to the GPS! Try: @ \n\n Please turn your mobile phone off and on again and then start ape@map again.";
			// Two '@' markers: the index first, then the maximum after 'Max:'.
			StringTable.mError_0030 = "0030 CoordinateDialog :: addEntry () index out of bounds! @ Max: @";
			StringTable.mError_0031 = "0031 Invalid latitude: @";
			StringTable.mError_0032 = "0032 Invalid longitude: @";
			StringTable.mError_0033 = "0033 Add point failed!";
			StringTable.mError_0034 = "0034 Delete file failed!";
			StringTable.mError_0035 = "0035 Creating directory failed!";
			StringTable.mError_0036 = "0036 Copy / Cut failed!";
			StringTable.mError_0037 = "0037 This surgery is currently not supported for directories!";
			StringTable.mError_0038 = "0038 Paste failed!";
			StringTable.mError_0039 = "0039 Rename failed!";
			StringTable.mError_0040 = "0040 '@' is not a directory!";
			StringTable.mError_0041 = "0041 '@' does not exist!";
			StringTable.mError_0042 = "0042 Opening directory '@' failed!";
			// 0043 and 0044 are identical except for the leading show/hide word. Each quotes the
			// same setup call as a hint.
			StringTable.mError_0043 = "0043 show - display == null, did you forget to call 'GuiMaster.setDisplay (...)'?";
			StringTable.mError_0044 = "0044 hide - display == null, did you forget to call 'GuiMaster.setDisplay (...)'?";
			StringTable.mError_0045 = "0045 Failed to create PropertyViewerMe!";
			StringTable.mError_0046 = "0046 Removing @ property failed!";
			StringTable.mError_0047 = "0047 Edit Property '@' failed!";
			// Three '@' markers in order: the property name, the value, and the error after
			// '\nError: '.
			StringTable.mError_0048 = "0048 Setting property '@' to value '@' failed!\nError: @";
			StringTable.mError_0049 = "0049 File Not found: '@'!";
			StringTable.mError_0050 = "0050 Directory already exists: '@'";
			StringTable.mError_0051 = "0051 Rename directory '@' failed!\nDirectory not found!";
			// 0052 and 0053 repeat the wording of 0031 and 0032 apart from their numbers, so the
			// number is what tells them apart on screen.
			StringTable.mError_0052 = "0052 Invalid latitude: @";
			StringTable.mError_0053 = "0053 Invalid longitude: @";
			StringTable.mError_0054 = "0054 Calibration failed (RS WriteError)";
			StringTable.mError_0055 = "0055 map set anchor failed!";
			StringTable.mError_0056 = "0056 InfoPane - Creating properties failed!";
			// 0055, 0057 and 0072 share the same wording. Only the number differs.
			StringTable.mError_0057 = "0057 map set anchor failed!";
			StringTable.mError_0058 = "0058 MapAtlas.reload () - must be a root diretory!";
			StringTable.mError_0059 = "0059 setAnchor failed!";
			StringTable.mError_0060 = "0060 Set Location Falied";
			StringTable.mError_0061 = "0061 Map paint failed!";
			StringTable.mError_0062 = "0062 reload () - requires a valid mMapPath!";
			StringTable.mError_0063 = "0063 Write MapDescriptor failed to RS";
			StringTable.mError_0064 = "0064 No valid id MapDescriptor";
			StringTable.mError_0065 = "0065 Load MapDescriptor from RS failed";
			StringTable.mError_0066 = "0066 Reload failed!";
			// Contains a quoted '@' and ends with ' -', so a reason can follow after the dash.
			StringTable.mError_0067 = "0067 File Name '@' Is not parseable for tiled image -";
			StringTable.mError_0068 = "0068 No. tiled images found";
			StringTable.mError_0069 = "0069 Path does not exist";
			StringTable.mError_0070 = "0070 Tiledimage '@' dosen't exist.";
			StringTable.mError_0071 = "0071 load image failed!";
			StringTable.mError_0072 = "0072 map set anchor failed!";
			StringTable.mError_0073 = "0073 NMS Unknown Mime Type: '@'";
			StringTable.mError_0074 = "0074 NMS station Is not initialized";
			StringTable.mError_0075 = "0075 charging NMS store @";
			StringTable.mError_0076 = "Memory @ 0076 NMS";
			StringTable.mError_0077 = "0077 Could not open NMS store";
			StringTable.mError_0078 = "0078 Position failed!";
			StringTable.mError_0079 = "0079 NMS Senderror";
			StringTable.mError_0080 = "0080 NMS Save Error";
			StringTable.mError_0081 = "0081 readGpsInformation () - MReader == null";
			// Ends with an exclamation mark and then one '@', where a count or detail follows.
			StringTable.mError_0082 = "0082 readGpsInformation - too many invalid sentences! @";
			StringTable.mError_0083 = "0083 Invalid hhmmss string: '@'";
			StringTable.mError_0084 = "0084 Invalid character direction: '@'";
			StringTable.mError_0085 = "0085 Track :: checktype (@) Invalid type!";
			// Two '@' markers: the requested number inside 'nr = @', then the maximum.
			StringTable.mError_0086 = "0086 getTrackPoint (nr = @) argument out of range, max: @";
			StringTable.mError_0087 = "0087 Track.save () - track name == null!";
			StringTable.mError_0088 = "0088 Saving a track, Which was downloaded with preview is not allowed!";
			StringTable.mError_0089 = "0089 Illegal token in startsection '@'";
			StringTable.mError_0090 = "0090 Track.sectiontype2str (@)";
			StringTable.mError_0091 = "0091 Autosave failed!";
			StringTable.mError_0092 = "0092 track start failed!";
			StringTable.mError_0093 = "0093 Stop track failed!";
			StringTable.mError_0094 = "0094 open track failed!";
			StringTable.mError_0095 = "0095 track is empty!";
			// 0096 repeats the wording of 0094.
			StringTable.mError_0096 = "0096 open track failed!";
			StringTable.mError_0097 = "0097 Creating track select dialog failed!";
			StringTable.mError_0098 = "0098 Add point failed!";
			StringTable.mError_0099 = "0099 Open PropertiesDialog failed!";
			StringTable.mError_0100 = "0100 Track - Creating properties failed!";
			StringTable.mError_0101 = "0101 TrackPoint - str == null";
			StringTable.mError_0102 = "0102 TrackPoint ('@') no part found!";
			// The 2-4 dimension range is part of the message text only.
			StringTable.mError_0103 = "0103 TrackPoint - '@' not a vector with dimensions 2-4!";
			StringTable.mError_0104 = "0104 Could not create application directory!";
			StringTable.mError_0105 = "0105 Could not open file system root @";
			StringTable.mError_0106 = "0106 is not a root directory? @";
			StringTable.mError_0107 = "0107 (2) Could not open file system root @";
			StringTable.mError_0108 = "0108 create directory (@) a file with the same name already exists!";
			StringTable.mError_0109 = "0109 image can not be loaded (not enough memory)";
			StringTable.mError_0110 = "0110 Image dosen't exist.";
			StringTable.mError_0111 = "0111 InputStream must not be null!";
			StringTable.mError_0112 = "0112 load (File Connection) - fc == null";
			StringTable.mError_0113 = "0113 Mapdescriptor ('@') does not exist anymore, Please reload.";
			StringTable.mError_0114 = "0114 Mapdescriptor ('@') Could not open input stream!";
			StringTable.mError_0115 = "0115 Mapdescriptor ('@')";
			StringTable.mError_0116 = "0116 load (file_name) - file_name == null!";
			StringTable.mError_0117 = "0117 map was generated for a different phone!";
			StringTable.mError_0118 = "0118 contentkey could not be created!";
			// '\n' separates the requirement from the instruction to turn Bluetooth on and start
			// again.
			StringTable.mError_0119 = "0119 ape@map needs when first starting Turned on Bluetooth.\nPlease turn on Bluetooth and then start again.";
			StringTable.mError_0120 = "0120?";
			StringTable.mError_0121 = "0121 This is operational on an existing track not possible!";
			StringTable.mError_0122 = "0122 Your phone does not support all Java APIs erofderlichen!\nJSR75, JSR82, JSR120 (205) Sorry.";
			StringTable.mError_0123 = "0123 Please set application permissions before the start!\nFor further information, please see www.hikingmaps.example/rights.shtml \n\n Exit program?";
			// Two '@' markers joined by ' x ' give a width and height pair in that order.
			StringTable.mError_0124 = "0124 map too big!\nNon-commercial version is limited to the size of maps @ x @.";
			StringTable.mError_0125 = "0125 ape@map your license has expired, please renew your subscription at www.hikingmaps.example!";
			StringTable.mError_0126 = "0126 Invalid track point! (Binary)";
			StringTable.mError_0127 = "0127 Invalid track point! (String)";
			StringTable.mError_0128 = "0128 Open the map '@' from Atlas failed!";
			StringTable.mError_0129 = "0129 No available NMS server!\nPlease 'Settings' =&gt; 'Communications' = 'use NMS'&gt; to 'a' put!";
			StringTable.mError_0130 = "0130 creating the License Manager failed!";
			StringTable.mError_0131 = "131";
			// Two '@' markers (the quoted name and the number in parentheses), followed by '\n\n'
			// and a yes/no question.
			StringTable.mError_0132 = "0132 You do not have any license for '@' (No. @)! \n\n To obtain a license you must request a license (via SMS).\nRequest license now?";
			StringTable.mError_0133 = "0133 You do not have any license for '@'! \n\n This (free) ape@map version does not support licenses. Please check out www.hikingmaps.example and learn more.";
			StringTable.mError_0134 = "0134 You do not have any license. Please open first to apply the corresponding map for a license!";
			StringTable.mError_0135 = "0135 sending the license request failed!";
			StringTable.mError_0136 = "0136 No license found!";
			StringTable.mError_0137 = "0137 Failed to release license.\nPlease contact the support@hikingmaps.example";
			StringTable.mError_0138 = "0138 Failed to release license.\nReached max number.\nPlease contact the support@hikingmaps.example";
			// 0137 and 0138 share the first line and differ in the middle line. 0139 reports the
			// success case.
			StringTable.mError_0139 = "0139 License successfully released.\nYou can now request a license from another phone!";
			StringTable.mError_0140 = "0140 launch control groups failed!";
			// A first-start instruction listed among the errors. Its '\n' breaks separate three
			// sentences, and the answer options are quoted.
			StringTable.mError_0141 = "0141 You start ape@map now for the first time\nIn the following, you are asked whether you want to allow different requests from your phone.\nPlease answer 'Yes' or 'Yes, always'.";
			StringTable.mError_0142 = "0142 Failed to load profile!";
			StringTable.mError_0143 = "0143 Failed to save profile!";
			StringTable.mError_0144 = "Send to 0144 Heli failed!";
			StringTable.mError_0145 = "0145 Only the position of incoming messages can be sent to the heli!";
			StringTable.mError_0146 = "0146 No Heli TelefonNr to shipping available!";
			StringTable.mError_0147 = "0147 Failed to release license!";
			StringTable.mError_0148 = "0148 No licenses available!";
			StringTable.mError_0149 = "0149 document open track failed!";
			StringTable.mError_0150 = "Open the Waypoint 0150 document failed!";
			StringTable.mError_0151 = "0151 Invalid UTM Coordinate!";
			StringTable.mError_0152 = "0152 No value entered!";
			// 0153 to 0158 quote coordinate formats and sample inputs. The minimum lengths of 5
			// and 7 characters are stated in text only.
			StringTable.mError_0153 = "0153 'In the coordinate format' DD: MM: SS 'you can not use a decimal, please use the format' DD: MM: SS.SSS '";
			StringTable.mError_0154 = "0154 'In the coordinate format' DD: MM: SS.SSS 'Please enter a decimal point for seconds.";
			StringTable.mError_0155 = "0155 'A coordinate in the coordinate format' DD: MM: SS 'must be at least 5 characters. eg: 471214";
			StringTable.mError_0156 = "0156 'In the coordinate format' DD: MM.MMMMM 'Please enter a decimal point for seconds. eg: 4712.14";
			StringTable.mError_0157 = "0157 'A coordinate in the coordinate format' DD: MM.MMMMM 'must be at least 5 characters. eg: 4712.14";
			StringTable.mError_0158 = "0158 'A coordinate in the coordinate format' DD: MM: SS.SSSS 'must be at least 7 characters long. eg: 471214.0";
			StringTable.mError_0159 = "0159 Online search for routes failed. Please check your network connection (no APN active?).";
			StringTable.mError_0160 = "0160 Local search for tours failed. Maybe your memory card is not available. (Phone must not be connected with PC)";
			// The only error in this stretch without a number prefix.
			StringTable.mError_0161 = "Download canceled.";
			StringTable.mError_0162 = "0162 Either an error with your network connection, or not enough space on the memory card available.";
			StringTable.mError_0163 = "0163 No Matching map found. You're working with a prerelease version of the tour services. In this only maps of Austria and the Lake Constance region are integrated.\nFrom 09/2010, the final version will be available.";
			StringTable.mError_0164 = "0164 Failed to obtain license!";
			// Stops right after an opening single quote, so it reads as the start of a phrase that
			// something else completes.
			StringTable.mError_0165 = "0165 When running '";
			StringTable.mError_0166 = "0166 Please make sure that 'Settings => Communication => use NMS' is set to 'on', and that the application permissions are set correctly.";
			StringTable.mError_0167 = "0167 Input error!";
			// One quoted '@' where the field needing a value is named.
			StringTable.mError_0168 = "Please choose 0168 for '@' Value!";
			StringTable.mError_0169 = "0169 There is no network connection available. The routing requires an Internet connection!";
			StringTable.mError_0170 = "0170 Failed to change the track name!";
			// 0171 and 0172 share their first sentence and then give different reasons: no
			// internet connection versus no position.
			StringTable.mError_0171 = "0171 for the automatic determination of the track name, an address is determined from your current location on the map. An online service is used, so this function is available only when an Internet connection is available. \n\n You currently have no Internet connection.";
			StringTable.mError_0172 = "0172 for the automatic determination of the track name, an address is determined from your current location on the map. No position could be determined, have you openend a map?";
			StringTable.mError_0173 = "0173 routing is only possible with 'add points at the end only'. routing has been disabled.";
			StringTable.mError_0174 = "0174 No undo steps available.";
			StringTable.mError_0175 = "0175 Error using the automatically generated track name.";
			StringTable.mError_0176 = "0176 Search Error (place data can not be read)";
			StringTable.mError_0177 = "0177 Operation failed!";
			StringTable.mError_0178 = "0178 There are just trying too many users download maps files, please try it again later.";
			StringTable.mError_0179 = "0179 An error has occurred during download. Please try again, if the error persists, please get in touch support@hikingmaps.example. Error:";
			StringTable.mError_0180 = "0180 Invalid coordinate!";
			StringTable.mError_0181 = "0181 Please exit track edit mode before opening a track.";
			// 0182 and 0183 give two different reasons why a waypoint cannot be deleted.
			StringTable.mError_0182 = "0182 waypoint can not be deleted because it comes from a predefined source (online or preloaded waypoints)";
			StringTable.mError_0183 = "0183 waypoint can not be deleted because it is part of a track, please edit the track and then delete the waypoint.";
			
			
			StringTable.mID = "3335333136343030000000000000000000000000";
			
			// Statistics screen headings and page-change settings. mPropertyPageSlidingInfo ties
			// the rate to the cockpit view.
			StringTable.mOverlayHeader = "Statistics";
			StringTable.mPropertyHeader = "Statistical values";
			StringTable.mValueHeader = "Statistic values";
			StringTable.mSettingHeader = "Statistics setting";
			StringTable.mStatisticManagement = "Statistics Administration";
			StringTable.mPropertyPageSliding = "Page change rate (s)";
			StringTable.mPropertyPageSlidingInfo = "This value determines the speed of page changes for the statistical values in the cockpit view.";
			
			// Body data settings. Each info text says the value feeds the calorie calculation, and
			// the unit appears in the label's parentheses.
			StringTable.mPropertyWeight = "Body weight (kg)";
			StringTable.mPropertyWeightInfo = "This value specifies the user's body weight. It is required for the calculation of the calories consumed.";
			
			StringTable.mPropertySize = "Height (cm)";
			StringTable.mPropertySizeInfo = "This value specifies the user's body size. It is required for the calculation of the calories consumed.";
			
			StringTable.mPropertyAge  = "Age (years)";
			StringTable.mPropertyAgeInfo = "This value specifies the user's age. It is required for the calculation of the calories consumed.";
			
			StringTable.mPropertyActivateSwap  = "Activation of automatic page change";
			StringTable.mPropertyActivateSwapInfo = "With this option, you can activate or deactivate the automatic change of statistical values.";
			
			// Both mPropertySex and mPropertyGender receive the label 'Gender', with different
			// info texts. mPropertySex_Man and _Woman are the two choice words.
			StringTable.mPropertySex  = "Gender";
			StringTable.mPropertySexInfo  = "This value specifies the biological sex of a person.";
			
			StringTable.mPropertyGender  = "Gender";
			StringTable.mPropertyGenderInfo  = "This specifies the gender of a person.";
			
			StringTable.mPropertySex_Man = "Man";
			StringTable.mPropertySex_Woman = "Woman";
			
			// mPropertyMovement and mPropertySportType receive identical label and info texts.
			StringTable.mPropertyMovement = "Activity";
			StringTable.mPropertyMovementInfo = "This value specifies the potential sports";
			
			StringTable.mPropertySportType = "Activity";
			StringTable.mPropertySportTypeInfo  = "This value specifies the potential sports";
			
			StringTable.mPropertyFitness = "Fitness";
			StringTable.mPropertyFitnessInfo  = "This value specifies your level of fitness";
			
			// Unit choices for the calorie display: kilocalories followed by four food and drink
			// equivalents.
			StringTable.mCalorieEinheit = "Unit";
			StringTable.mCalorieEinheitInfo = "Specifies which unit should be used for calculations";
			StringTable.mCalorieEinheitKCAL = "KCal";
			StringTable.mCalorieEinheitBier = "Beer 0,5 l";
			StringTable.mCalorieEinheitApfelsaft = "Apple juice 0,5 l";
			StringTable.mCalorieEinheitSchnitzel = "Wiener Schnitzel 150g";
			StringTable.mCalorieEinheitFrankfurter = "Frankfurters (pair)";
			
			// Title and question for the reset confirmation of the statistic values.
			StringTable.mAlertBoxReset = "Reset statistic values";
			StringTable.mAlertBoxResetSu = "Do you really want to reset the current statistic values?";

			// The mIcon* members receive their own member names without the 'm' prefix, not
			// readable words.
			StringTable.mIconProperty = "IconProperty";
			StringTable.mIconReset  = "IconReset";
			StringTable.mIconSetting = "IconSetting";
			StringTable.mIconValues  = "IconValues";
			
			// Each statistic has a _Name label with its unit in parentheses and a _Desc sentence.
			// Units are text only, and no conversion happens here.
			StringTable.mValueCurSpeed_Name = "Speed (km/h)";
			StringTable.mValueCurSpeed_Desc = "This value indicates the current speed of the user.";
			
			StringTable.mValueMaxSpeed_Name = "Max.Speed(km/h)";
			StringTable.mValueMaxSpeed_Desc = "This value shows the maximum speed of the user.";
			
			StringTable.mValueMinSpeed_Name = "Min.Geschw. (km/h)";
			StringTable.mValueMinSpeed_Desc = "This value indicates the minimum speed of the user.";
			
			StringTable.mValueAvgSpeed_Name = "Average speed (km/h)";
			StringTable.mValueAvgSpeed_Desc = "This value indicates the average speed of the user.";
			
			StringTable.mValueDistance_Name = "Distance (km)";
			StringTable.mValueDistance_Desc = "This value indicates the distance traveled by the user.";
			
			StringTable.mValueTarget_Name = "Target distance (km)";
			StringTable.mValueTarget_Desc = "This value indicates the distance in meters from the current location to the tour destination.";
			
			StringTable.mValueTargetTotal_Name = "Tour length (km)";
			StringTable.mValueTargetTotal_Desc = "This value indicates the length of the current tour.";
			
			StringTable.mValueCurAltitude_Name = "Height (m)";
			StringTable.mValueCurAltitude_Desc = "This value indicates the current altitude of the user.";
			
			StringTable.mValueMaxAltitude_Name = "Max.height (m)";
			StringTable.mValueMaxAltitude_Desc = "This value indicates the highest level which the user has reached until now.";
			
			StringTable.mValueMinAltitude_Name = "Min.height (m)";
			StringTable.mValueMinAltitude_Desc = "This value indicates the lowest level that the user has reached until now.";
			
			// The gain and loss totals, followed by their per-hour rates, each as a _Name/_Desc
			// pair.
			StringTable.mValueGaiAltitude_Name = "Gain in altitude (m)";
			StringTable.mValueGaiAltitude_Desc = "This value indicates the total amount of altitude gains of the user.";
			
			StringTable.mValueLosAltitude_Name = "Loss of altitude (m)";
			StringTable.mValueLosAltitude_Desc = "This value indicates the total amount of loss of altitude of the user.";
			
			StringTable.mValueHighPerTimeGain_Name = "Altitude gain per hour (m/h)";
			StringTable.mValueHighPerTimeGain_Desc = "This value shows the gain in altitude per hour";
			
			StringTable.mValueHighPerTimeLoss_Name = "Altitude loss / hour (m/h)";
			StringTable.mValueHighPerTimeLoss_Desc = "This value shows the loss of altitude per hour";
			
			StringTable.mValueTime_Name = "Time (h: m: s)";
			StringTable.mValueTime_Desc = "This value indicates the time elapsed since the start of the statistic recordings.";
			
			// The pace entries measure minutes per kilometre, as stated in the labels.
			StringTable.mValueCurPace_Name = "Pace (min / km)";
			StringTable.mValueCurPace_Desc = "This value indicates the current speed of the user.";
			
			StringTable.mValueAvgPace_Name = "Average pace (min / km)";
			StringTable.mValueAvgPace_Desc = "This value indicates the average speed of the user.";
			
			StringTable.mValueMaxPace_Name = "Max.Pace (min / km)";
			StringTable.mValueMaxPace_Desc = "This value indicates the maximum speed of the user.";
			
			StringTable.mValueCalo_Name = "Calories (kcal)";
			StringTable.mValueCalo_Desc = "This value indicates the (estimated) calories burned.";
			
			// The food equivalents mirror the calorie unit choices above, each as a _Name/_Desc
			// pair.
			StringTable.mValueBier_Name = "Beer (0.5 l)";
			StringTable.mValueBier_Desc = "This value indicates the 'consumed' beers.";
			
			StringTable.mValueApfelsaft_Name = "Apple juice (0.5 l)";
			StringTable.mValueApfelsaft_Desc = "This value indicates the 'consumed' apple juice.";
			
			StringTable.mValueSchnitzel_Name = "Wiener Schnitzel (150g)";
			StringTable.mValueSchnitzel_Desc = "This value indicates the 'consumed' Wiener Schnitzel.";
			
			StringTable.mValueFrankfurter_Name = "Frankfurters (pair)";
			// The member name starts with lower-case 'mvalue', unlike its neighbours, and must be
			// referenced exactly that way.
			StringTable.mvalueFrankfurter_Desc = "This value indicates the 'consumed' frankfurters";
			
			StringTable.mValueCompAngle_Name = "Compass Angle (Deg)";
			StringTable.mValueCompAngle_Desc = "This value displays the current course angle.";
			
			// Voting
			StringTable.mVotingMessage = "Hello, if you like our app, we would be very pleased about a review.\n\n Would you like to leave a feedback now?";
			
			// Prio Statistik
			StringTable.mPrioStatItemInfo = "Display priority (order)";
			StringTable.mPrioValueStatItemInfo = "Priority value";
			StringTable.mSizeStatItemInfo = "Display Size";
			StringTable.mBigSizeStatItemInfo = "Large view";
			
			// Four priority bands in tens, from 30-39 down to 0-9. The bounds are text only.
			StringTable.mPrioRange1StatItemInfo = "Very high (30-39)";
			StringTable.mPrioRange2StatItemInfo = "High (20-29)";
			StringTable.mPrioRange3StatItemInfo = "Medium (10-19)";
			StringTable.mPrioRange4StatItemInfo = "Does not matter (0-9)";
			
			StringTable.mWarn3DNotOpenDirect = "3D maps can not be opened directly.";
			StringTable.mWarn3DNoDataAvailable = "No 3D data for this area yet!";
			// Uses '\n' and '- ' prefixes so that each available 3D map appears on its own line
			// under the heading.
			StringTable.mWarn3DMapNotAvailable = "Current map is not available in 3D mode.\nCurrent 3D maps:\n- Compass hiking map,\n- Austria / Tyrol,\n- Germany,\n- OpenStreetMap\n- OpenCycleMap,\n- SwissMap";
			StringTable.mWarn3DMapNotInOS = "3D map is not available on this OS.";
			// '\n' separates the notice from the 'Update Now?' question.
			StringTable.mWarnNewContentServer = "Contents have been updated on the server and can not be used without a local update.\nUpdate Now?";
			StringTable.mWarnAllProgrammRights = "Please click 'Always allow' on all applicatoin permissions! If this is not possible, the rights must be set before starting the program (you can find this information under www.hikingmaps.example / rights.shtml).";
			// Warnings about long copy jobs and low memory. mWarnMaybeDeleteStuff follows on from
			// the low-memory warning.
			StringTable.mWarnCopyWillLastLong = "Copying and deleting maps can take a long time, please make sure that the battery is charged!";
			StringTable.mWarnLowMemory = "Very little free memory available on the memory card!";
			StringTable.mWarnMaybeDeleteStuff = "Perhaps delete a net. Map or unnecessary data.";
			StringTable.mWarnFreeForOneYear = "This ape@map version has been unlocked for a year!";
			StringTable.mWarnNoExtMemoryCard = "No external memory card found. By clicking 'OK', the data is written on the internal (smaller) memory.";
			StringTable.mWarnGmailReopenTrack = "Because of a gmail restriction, please exit ape@map and then open the email attachment again!";

			StringTable.mChoiceCopyOptions = "Copy Options";
			// Two copy options: maps are copied (index 0), or the old directory is deleted (index
			// 1).
			StringTable.mChoiceCopyOptionsValues = new String[] { "Maps are copied", "The old directory is deleted" };
			// Ends with ' \n', so text appended after it starts on a new line.
			StringTable.mChoiceCopyOldDirUsed = "The old directory is maintained! \n";

			// Three pieces rather than whole choices: a heading, a joining word, and a tail that
			// begins with '. '. They read correctly only when joined in this order.
			StringTable.mChoiceApemapDir = new String[] { "Change Apemap directory", "to", ". modify" };
			// Index 0 is the title, index 1 the decline button and index 2 the accept button.
			StringTable.mChoiceTermsOfUse = new String[] { "Terms of Use", "Decline", "Accept" };
			// Startup choice texts come in pairs of a label and its details member. The connection
			// error pair ends in a retry question.
			StringTable.mChoiceMapOpen = "Open Maps";
			StringTable.mChoiceMapOpenDetails = "Please choose a map from the map menu!";
			StringTable.mChoiceTourSearch = "Tour Search";
			StringTable.mChoiceTourSearchDetails = "Search for Tours";
			StringTable.mChoiceTourInfo = "Tour information";
			StringTable.mChoiceConnectErr = "Connection Error";
			StringTable.mChoiceConnectErrDetails = "Try again?";
			StringTable.mDoYouWantToCancel = "Do you really want to cancel?";

			// Miscellaneous dialog texts. mClientServiceQuestion says in parentheses that a
			// restart is needed after installing.
			StringTable.mAppCommandExecutionListTitle = "Operations";
			StringTable.mLizenzeingabe = "License input";
			StringTable.mBlockingRead = "Blocking read";
			StringTable.mDatenAbgleichAbbruch = "Synchronization in progress, do you really want to abort?";
			StringTable.mClientServiceQuestion = "This feature requires the ApemapService, install now via Google Play? (If so, ape@map must be restarted)";
			
			StringTable.mAppCmdsTitle = "Quick Commands";
			// The three visibility choices for quick commands are separate members: not visible,
			// left, right.
			StringTable.mAppCmdsVisNo = "Not visible";
			StringTable.mAppCmdsVisLeft = "Left";
			StringTable.mAppCmdsVisRight = "Right";

			// The '->' in both display labels is plain text.
			StringTable.mAnsichtDialog = "Display -> Dialog";
			StringTable.mAnsichtFunktionszeile = "Display -> Functional line";
			
			// Shop
			StringTable.mPayErrorKaufInArbeit = "A purchase is already in progress, please complete it before.";
			// Ends with '(Code:' and an open parenthesis, so the code and the closing bracket have
			// to come after it.
			StringTable.mPayLicenseAlreadyActive = "An active license for this product is already on your phone, a purchase is not necessary. (Code:";
			StringTable.mPayNoPriceDownload = "The price of this product could not be downloaded, do you have an internet connection?";
			StringTable.mPayWaitForPayment = "Waiting for payment ...";
			// The purchase question has no closing mark, and mPayProductQuestionBuy holds only
			// '?', so the two read as one sentence only when a product name and the mark are
			// placed after it.
			StringTable.mPayProductQuestion = "Do you want to buy this product";
			StringTable.mPayProductQuestionBuy = "?";
			StringTable.mPayPrice = "Price:";
			StringTable.mPayErrorPayment = "Payment failed!";
			
			//Sounds
			StringTable.mSoundsRecord = "Record";
			StringTable.mSoundsSource = "Source";
			StringTable.mSoundsRecordingTimeMax = "Max. Recording time is 30 seconds";
			StringTable.mSoundsNoRecordingSupp = "Recording audio is not supported!";
			StringTable.mSoundsRecordUntilNow = "so far:";
			// The sound view actions are select, record, play, vibrate, reset and choose an audio
			// file.
			StringTable.mSoundsViewSelect = "Select";
			StringTable.mSoundsViewRecord = "Record"; 
			StringTable.mSoundsViewPlay = "Play";
			StringTable.mSoundsViewVibrate = "Vibrate";
			StringTable.mSoundsViewReset = "Reset";
			StringTable.mSoundsViewSelectAudio = "Select audio file";

			// MapManagement
			StringTable.mMapDownlFinishedRestart = "Download successful, please restart ApeMap now!";
			
			//PoiDetails
			StringTable.mDeletePoi = "Delete POI";
			StringTable.mPoiDetails = "Details";
			StringTable.mImage = "Image";
			StringTable.mCamera = "Camera";
			StringTable.mGallery = "Gallery";
			StringTable.mCategory = "Category";
			// One quoted '@' at the end of a deletion question that covers the item and all its
			// children.
			StringTable.mDeletePoiAndChildren = "Do you really want to delete this poi and all children of '@'?";
			StringTable.mCanNotDeletePoiFromTour = "Poi can not be deleted because it is part of a tour";
			StringTable.mLoadingThumbnail = "Loading picture...";
			StringTable.mFunctionNotAvailableForMap = "This function is only available in 2D mode.";
			StringTable.mShowPois = "Show Pois";
			StringTable.mPoiCategories = "Poi Categories";
			// Prompt that new 3D elevation data can be downloaded online.
			StringTable.mNewHeightDataAvailable = "New 3D elevation data available - please download online!";
			
			// Whistle
			StringTable.mCmdWhistleDetection = "Whistle detection";
			StringTable.mCmdWhistleDetectionDetail = "Whistle detection will automatically unlock your device and turn on screen when a whistling sound is detected";

			// BuildInfo
			StringTable.mBuildInfoTitle = "(C) Valderen Technology, all rights reserved";
			// Attribution text for the bundled map library and map data, shown with the build
			// information.
			StringTable.mBuildInfo = "This software contains the OpenScienceMap library and map data of OpenStreetMap.";

			// mOf receives 'from', a joining word rather than a full label.
			StringTable.mOf = "from";

			// mOutOfValidArea and mOutOfValidAreaPl receive identical text. Both end with a colon,
			// so the map name or names can follow.
			StringTable.mOutOfValidArea = "You have a license for the following compass map, but are located outside the supported area:";
			StringTable.mOutOfValidAreaPl = "You have a license for the following compass map, but are located outside the supported area:";
			
			// The final assignment in the sequence.
			StringTable.mLoading3DData = "Loading 3D data ...";
		}		  
  	}
}
