/*
 * Holds the app's German user-interface text as public static string fields and string arrays on
 * one class, plus one method that returns a fixed language label. Nothing is computed: each field
 * gets its value from its initializer when the type is first used, and the class offers no lookup,
 * so every text is reached by its field name. The fields are neither const nor readonly, so any
 * code can assign a new text at run time, and a reader sees whatever the field holds at the moment
 * it reads it. The arrays are read by position, so the order of their entries is part of their
 * meaning. Many texts carry '@' markers at the spots where values belong, or end in a colon or
 * space so that further text can be joined on.
 */
namespace pelvabex.lang {
    using System;
    using java.lang;
    
    
    /// <summary>
    /// Derives from java.lang.ObjectJava and adds only static members, so the text is reached
    /// through the type itself and an instance would carry nothing of its own. The static
    /// initializers below run in the order they are written, once, before the first static field of
    /// the class is read. Because the strings are immutable references, code that copied a field
    /// before it was reassigned keeps the old text, while code that reads the field again gets the
    /// new one.
    /// </summary>
    public class StringTable : java.lang.ObjectJava {
        
        /// <summary>
        /// Returns a literal and reads no field, so its result does not follow mLanguage or
        /// mLanguageName. Assigning new values to those two fields leaves what this method returns
        /// unchanged, and a change to this literal leaves them unchanged as well.
        /// </summary>
        public static string getLanguage() {
            return "English";
        }
        
        /// <summary>
        /// The backslash-escaped quotes put double quotes around the product name inside the
        /// message. Dropping a backslash ends the literal early and the class no longer compiles.
        /// Both 3D messages are full sentences ending in a period, so they can be shown as they are
        /// without any added text.
        /// </summary>
        public static string m3D_ApemapProRequired = "Für die 3D Ansicht ist \"ape@map Pro\" erforderlich.";
        
        public static string m3D_MapLicenseRequired = "Für die Aktuelle Karte ist eine Lizenz erforderlich.";
        
        /// <summary>
        /// A two-letter code kept apart from the display name in mLanguageName. The two are set
        /// independently, so assigning one leaves the other as written. Neither is read by
        /// getLanguage, which keeps its own fixed result.
        /// </summary>
        public static string mLanguage = "DE";
        
        public static string mLanguageName = "Deutsch";
        
        public static string mLoading = "Lade...";
        
        public static string mRepeat = "Wiederholen";
        
        public static string mApeMapInfos = "ape@map Infos";
        
        public static string mCancel = "Abbrechen";
        
        /// <summary>
        /// Short button labels. Because each is a mutable static reference rather than a constant,
        /// assigning a new string here changes the label for every later read without touching the
        /// code that reads it. Code that copied the old reference earlier keeps the old text.
        /// </summary>
        public static string mOk = "Ok";
        
        public static string mYes = "Ja";
        
        public static string mNo = "Nein";
        
        public static string mLater = "Später";
        
        public static string mInformation = "Information";
        
        public static string mError = "Fehler";
        
        public static string mSelect = "Auswahl";
        
        /// <summary>
        /// The \n starts a second line that gives the expected duration, about 30 seconds, written
        /// in English inside an otherwise German message. The message is a notice, not a question,
        /// so it fits a progress display rather than a yes/no prompt.
        /// </summary>
        public static string mSearchGps = "Suche nach GPS Geräten\n(approx. 30 seconds)";
        
        /// <summary>
        /// This field and the next differ in one word, 'gefunden' (found) against 'gewählt'
        /// (selected). They are separate fields, so one can be reworded without changing the other.
        /// Both end in an exclamation mark and need no text joined on.
        /// </summary>
        public static string mNoGpsFound = "Kein GpsReader gefunden!";
        
        public static string mNoGpsSelected = "Kein GpsReader gewählt!";
        
        /// <summary>
        /// Ends with 'error: ' and a trailing space, so text appended after it follows the colon
        /// with one space. For example, appending 'timeout' gives 'Suche nach GPS Geräten
        /// fehlgeschlagen!\nerror: timeout', with the error part on its own line because of the \n
        /// before it.
        /// </summary>
        public static string mGpsSearchFailed = "Suche nach GPS Geräten fehlgeschlagen!\nerror: ";
        
        /// <summary>
        /// Two entries read by index: 0 is 'Ein' (on) and 1 is 'Aus' (off). Any other index throws
        /// IndexOutOfRangeException. The array object itself is shared and mutable, so assigning an
        /// element changes it for every holder of the reference, not just for one dialog.
        /// </summary>
        public static string[] mBooleanChoices = new string[] {
                "Ein",
                "Aus"};
        
        public static string mConfirm = "Bestätige";
        
        public static string mPropertyReset = "Willst du diese Eigenschaft wirklich zurücksetzen?";
        
        public static string mPropertyExit = "Diese Änderung erfordert einen Neustart!";

        /// <summary>
        /// Unlike mPropertyExit, which only states that a restart is needed, this text ends in a
        /// yes/no question. The \n\n puts a blank line between the explanation and the question.
        /// </summary>
        public static string mPropertyRequiresRestart = "Die von dir geänderten Einstellungen werden erst wirksam, wenn ape@map neu gestartet wird.\n\nape@map jetzt beenden?";
        
        /// <summary>
        /// These three labels are English words in the German table. They are plain fields like the
        /// rest, so replacing them with German text needs nothing more than a new literal.
        /// </summary>
        public static string mEdit = "Edit";
        
        public static string mReset = "Reset";
        
        public static string mExit = "Exit";
        
        public static string mBack = "Zurück";

        /// <summary>
        /// A single '&lt;' character instead of a word, which keeps the label narrow. Since it is a
        /// field like the others, it can be replaced by a word, but then it takes up more room
        /// wherever it is drawn.
        /// </summary>
        public static string mUndo = "<";

        public static string mDemoInfo = "Apemap befindet sich zur Zeit im Demo Modus, daher wird die aktuelle Karte angezeigt.";
        
        /// <summary>
        /// The label has no colon after it. Any remaining time written next to it needs its own
        /// separator, so 'Demo-Restdauer' + ' 5' gives 'Demo-Restdauer 5'.
        /// </summary>
        public static string mDemoRemainingDuration = "Demo-Restdauer";
        
        public static string mDemoUnlock = "Jetzt freischalten?";
        
        /// <summary>
        /// Three line breaks split the message into a statement, an explanation of when recording
        /// resumes, and a closing question after a blank line. The final question mark makes it a
        /// yes/no prompt about exiting anyway.
        /// </summary>
        public static string mExitDuringTrackRecording = "Es wird gerade ein Track aufgezeichnet.\nWenn du ape@map beendest wird die Trackaufzeichnung unterbrochen und erst wieder fortgesetzt, wenn du ape@map wieder startest.\n\nTrotzdem beenden?";
        
        public static string mSaveEmptyTrack = "Track ist leer";
        
        public static string mClose = "Schließen";
        
        public static string mProperties = "Einstellungen";
        
        public static string mProperty = "Eigenschaft";
        
        public static string mOpen = "Öffnen";
        
        public static string mSave = "Speichern";
        
        public static string mDelete = "Löschen";
        
        public static string mWaiting = "Warten...";
        
        public static string mImportant = "Wichtig";
        
        public static string mCreateDirectory = "Neuer Ordner";
        
        public static string mRename = "Umbenennen";
        
        public static string mCopy = "Kopieren";
        
        public static string mCut = "Ausschneiden";
        
        public static string mPaste = "Einfügen";
        
        /// <summary>
        /// mSendFile ('Versenden') and the next field, mSend ('Senden'), are separate fields with
        /// different wording. Changing the label for sending a file therefore does not change the
        /// plain send label.
        /// </summary>
        public static string mSendFile = "Versenden";

        public static string mSend = "Senden";
        
        public static string mLicenseS = "Standard Version";
        
        public static string mLicenseV = "Voll Version";
        
        public static string mApemapDir = "Karten Verzeichnis wählen";
        
        public static string mSearchResult = "Suchergebnis";
        
        public static string mSearchTerm = "Suchbegriff";
        
        public static string mPCHelp = "PC / Hilfe";
        
        public static string mHelp = "Hilfe";
        
        public static string mAttention = "Achtung";
        
        public static string mIgnore = "Ignorieren";
        
        /// <summary>
        /// Ends with a colon and no trailing space, so text joined directly after it runs on:
        /// 'Hinweis:' + 'x' gives 'Hinweis:x'. A separating space or line break has to come from
        /// the joined text.
        /// </summary>
        public static string mHint = "Hinweis:";

        public static string mMemoryCard = "Speicherkarte";
        
        // MapCanvas Peripheriebezeichnungen
        public static string mDestinationPoint = "Zielpunkt";

        /// <summary>
        /// The value is a distance label ending in a colon with no space, so a number joined
        /// straight after it reads 'Distanz:12'. The text does not match the 'In' in the field
        /// name. Go by the text.
        /// </summary>
        public static string mDestinationPointIn = "Distanz:";
        
        public static string mZoom = "Zoom";

        public static string mGpsConnection = "Gps-Verbindung";
        
        public static string mDifficulty = "Schwierigkeit";
        
        public static string mAroundCircle = "Umkreis";

        public static string mSortAbout = "Sortieren nach";
        
        public static string mOffline = "Offline";

        public static string mSportsType = "Sportart";
        
        public static string mSearchForSatellits = "Suche Satelliten...";
        
        /// <summary>
        /// This field and the next start in lower case and are fragments rather than sentences,
        /// which fits them as suffixes after another word, e.g. 'Suche' + ' ' + mWithNetwork gives
        /// 'Suche mit Netz'.
        /// </summary>
        public static string mWithNetwork = "mit Netz";
        
        public static string mWithoutNetwork = "ohne Netz";
        
        public static string mDistance = "Entfernung";
        
        public static string mSearchHasStarted = "Suche gestartet...";
        
        public static string mLoadTour = "Lade Tour...";
        
        public static string mLoadTrack = "Lade Track...";
        
        public static string mGoto = "Gehe zu";
        
        /// <summary>
        /// A bare unit with no leading space. Joining a number straight onto it gives '12km', so a
        /// space between value and unit has to come from the joining code.
        /// </summary>
        public static string mKilometerShort = "km";

        /// <summary>
        /// Ends with a trailing space after 'auswählen' and has escaped quotes around a menu
        /// entry's name. Text appended after it starts one space later. Removing a backslash before
        /// a quote ends the literal early and breaks compilation.
        /// </summary>
        public static string mPreloadHint = "Um Karten zu speichern, bitte auf den Pfeil rechts neben der gewünschten Karte klicken und dann \"Karte vorladen\" auswählen ";

        public static string mOnlineHelp = "Online Hilfe";

        /// <summary>
        /// Ends in a question mark, so it reads as a yes/no prompt. The parenthesised note about
        /// duration sits inside the sentence, before the question mark.
        /// </summary>
        public static string mClearNotUsedMaps = "Nicht verwendete online Karten jetzt löschen, (Hinweis: das kann etwas dauern)?";

        public static string mTop50MapsNoPreload = "Top50 Karten unterstützen das offline speichern nicht.";
        
        public static string m3DMapsNoPreload = "3D Karten unterstützen offline speichern nicht.";

        public static string mMapNotOpened = "Karte konnte nicht geöffnet werden";
        
        /// <summary>
        /// The three map-type labels are built the same way, a word plus 'Karte'. The online 3D
        /// variant differs from the online one only by the inserted '3D'.
        /// </summary>
        public static string mTypeMapLicense = "Lizenz Karte";
        
        public static string mTypeMapOnline = "Online Karte";

        public static string mTypeMapOnline3D = "Online 3D Karte";
        
        public static string mMapSize = "Größe";
        
        public static string mMapSizeWorldwide = "Größe weltweit";
        
        public static string mMapGroup = "Karten Gruppe";
        
        public static string mHeightData = "Höhendaten";

        /// <summary>
        /// Ends in three dots, not one ellipsis character. The same form appears in mLoading and
        /// mWaiting, so the labels look alike where they are shown together.
        /// </summary>
        public static string mMore = "Mehr...";

        public static string mShow = "Anzeigen";
        
        public static string mAsTarget = "Als Zielpunkt";
        
        public static string mNavigateTo = "Navigiere zu";

        public static string mNavStart = "Start";

        /// <summary>
        /// Unlike mNavStart, this label holds a comma and a second word with no space after the
        /// comma. It stays one string, so it is shown as one label rather than split.
        /// </summary>
        public static string mNavStartTour = "Start, TourInfo";

        public static string mNavEnd = "Ende";

        public static string mLoadMapPart = "Lade Karten";

        public static string mPeakfinder = "3D Gipfelsucher";
        
        /// <summary>
        /// A full sentence with an instruction, ending in an exclamation mark. It names a
        /// figure-eight motion ('8er-Bewegungen') for compass calibration, written with a digit
        /// inside the word.
        /// </summary>
        public static string mPeakfinderDetail = "Bitte kalibrieren Sie den Kompass mit einigen 8er-Bewegungen und halten dann das Handy senkrecht!";
        
        public static string mActivate = "Freischalten";
        
        public static string mCustomersBought = "Kunden kauften auch:";
        
        public static string mProducts = "Produkte";
        
        public static string mLoadProductInfo = "Lade Produkt-Info...";
        
        public static string mReactivateProduct = "Wiederherstellen";
        
        public static string mActivateProduct = "Aktivieren";
        
        public static string mProductDetails = "Details";
        
        /// <summary>
        /// Ends with a colon and no trailing space, so a date joined directly after it reads
        /// 'Lizenz gültig bis:' followed by that date with no gap.
        /// </summary>
        public static string mLicenseValidUntil = "Lizenz gültig bis:";
        
        public static string mLocationData = "Ortsdaten";
        
        public static string mFreeMaps = "Freie Karten";
        
        public static string mLicMaps = "Lizenz Karten";

        public static string mVtMaps = "Vektor Karten";

        public static string mPxMaps = "Pixel Karten";

        public static string mOnlineMaps = "Online Karten";

        public static string mLoadOnlineMaps = "Lade Online-Karten";
        
        public static string mNoLicenseForMap = "Keine Lizenz für diese Karte.";

        public static string mNoApemapProForMap = "Keine Lizenz für ape@map Pro.";
        
        public static string mLowMemForMap = "Zu wenig Speicher für diese Karte!";
        
        public static string mIsNoCompleted = "Die Karte ist unvollständig!";

        /// <summary>
        /// Starts with \n and one space, so appending it to another message puts the heading on a
        /// new line, indented by one space. It ends in a colon, ready for the list of maps after
        /// it.
        /// </summary>
        public static string mContainedOfflineMaps = "\n enthaltene offline Karten:";
        
        public static string mFileName = "Dateiname";
        
        public static string mContinue = "Weiter";
        
        /// <summary>
        /// This field and the next each hold one '@' marker, inside the sentence about until when
        /// the map may be used for free, and a \n after the first line. The two texts differ only
        /// in the name before the first space. A date put in place of the marker would read, for
        /// example, 'bis zum 31.12. frei nutzen.'
        /// </summary>
        public static string mMapStartupInfoTMobile = "T-Mobile AustrianMap Aktion\nDiese Karte können Sie bis zum @ frei nutzen.";

        public static string mMapStartupInfoTelering = "Telering AustrianMap Aktion\nDiese Karte können Sie bis zum @ frei nutzen.";

        public static string mSortAscending = "Aufsteigend";
        
        public static string mSortDescending = "Absteigend";
        
        public static string mSortByName = "Nach Namen";
        
        public static string mSortByDate = "Nach Datum";
        
        public static string mProductTransaction = "Transaktion";
        
        public static string mProductTransactions = "Transaktionen";
        
        /// <summary>
        /// This field and the next start in lower case and are sentence tails. They fit after a
        /// product or transaction name, e.g. name + ' ' + mProductTransSuccess.
        /// </summary>
        public static string mProductTransSuccess = "erfolgreich wieder hergestellt";
        
        public static string mProductTransNoSuccess = "nicht wieder hergestellt";
        
        /// <summary>
        /// Ends with a colon and no trailing space, ready for a license code joined right after it.
        /// </summary>
        public static string mProdcutYouHaveALicense = "Du hast eine Lizenz, dein Code:";
        
        public static string mProdcutPrice = "Preis";
        
        public static string mProdcutButtonBuy = "Kaufen";
        
        public static string mProdcutButtonMoreInfo = "Mehr Info";
        
        public static string mProdcutPriceNotAvailable = "Nicht verfügbar";
        
        public static string mProductPaymentInProgress = "Ein Kauf ist gerade in Arbeit, bitte schließen den Kauf vorher ab!";
        
        /// <summary>
        /// Each of these product pairs has a short name field and an _Info field with the scale. In
        /// the scales the dot is the German thousands separator, so '1:25.000' means one to
        /// twenty-five thousand, not 25.0, and '1:50.000' means one to fifty thousand.
        /// </summary>
        public static string mProduct_SwissMap_NW = "SwissMap Nord-West";
        
        public static string mProduct_SwissMap_NW_Info = "Wanderkarte Schweiz 1:25.000 (Nord-West)";
        
        public static string mProduct_SwissMap_NE = "SwissMap Nord-Ost";
        
        public static string mProduct_SwissMap_NE_Info = "Wanderkarte Schweiz 1:25.000 (Nord-Ost)";
        
        public static string mProduct_SwissMap_SE = "SwissMap Süd-Ost";
        
        public static string mProduct_SwissMap_SE_Info = "Wanderkarte Schweiz 1:25.000 (Süd-Ost)";
        
        public static string mProduct_SwissMap_SW = "SwissMap Süd-West";
        
        public static string mProduct_SwissMap_SW_Info = "Wanderkarte Schweiz 1:25.000 (Süd-West)";
        
        public static string mProduct_AustrianMap = "AustrianMap";

        /// <summary>
        /// Shares its first word with mProduct_AustrianMap and adds a suffix. The two are separate
        /// fields, so either can be changed alone.
        /// </summary>
        public static string mProduct_AustrianMap_TMobile = "AustrianMap T-Mobile";
        
        public static string mProduct_AustrianMap_Info = "Wanderkarte Österreich 1:50.000";
        
        public static string mProduct_KompassKorsika = "Korsika";
        
        public static string mProduct_KompassKorsika_Info = "Wanderkarte Korsika 1:50.000";
        
        public static string mProduct_KompassToscana = "Toskana";
        
        public static string mProduct_KompassToscana_Info = "Wanderkarte Toskana 1:50.000";
        
        public static string mProduct_KompassMadeira = "Madeira";
        
        public static string mProduct_KompassMadeira_Info = "Wanderkarte Madeira 1:50.000";

        public static string mDay = "Tag";

        public static string mMonth = "Monat";

        public static string mShadowtime = "Schattenzeit";

        public static string mShadowCalc = "Schattenberechnung";

        /// <summary>
        /// This text and the next use \r\n, a carriage return plus line feed, as the break, where
        /// mSearchGps and others use \n alone. They differ only in the quoted name of the phone's
        /// network-sharing feature.
        /// </summary>
        public static string mFileSyncInfo_iPhone = "Bitte starte den ape@map Desktop auf deinem PC.\r\nDer Datenabgleich funktioniert nur, wenn dein PC und dein Handy über ein WLan oder \"Persönlicher Hotspot\" miteinander verbunden sind.";

        public static string mFileSyncInfo_Android = "Bitte starte den ape@map Desktop auf deinem PC.\r\nDer Datenabgleich funktioniert nur, wenn dein PC und dein Handy über ein WLan oder \"Tethering\" miteinander verbunden sind.";

        public static string mFileDialog_SrcEqDst = "Quell- und Zieldatei sind identisch, einfügen nicht möglich!";

        public static string mPreloaderNoAvailableMem = "Zu wenig verfügbarer Speicher!";

        /// <summary>
        /// Ends with a colon and a trailing space, so an amount appended after it is separated by
        /// one space. For example, appending '2 GB' gives 'Verfügbarer Speicher: 2 GB'.
        /// </summary>
        public static string mPreloaderAvailableMem = "Verfügbarer Speicher: ";

        public static string mPreloaderSelectedMapsAvailable = "Gewählte Karten bereits vorhanden";

        public static string mPreloaderSelectedMapsLoaded = "Gewählte Karten erfolreich geladen";

        public static string mPreloaderSelectedMapsDeleted = "Karte gelöscht";

        /// <summary>
        /// A yes/no question followed by a blank line (\n\n) and a note in brackets about what
        /// answering no does. The note says that the download can be continued later.
        /// </summary>
        public static string mPreloaderCanceled = "Der Karten-Download wurde abgebrochen, sollen die unvollständigen Daten jetzt gelöscht werden?\n\n(Bei NEIN kann später der Download fortzgesetzt werden)";

        public static string mGpsNotPossibleTitle = "Hinweis";
        
        /// <summary>
        /// The \n falls in the middle of the sentence and is followed by a space, so the second
        /// line of the displayed text starts with one space before 'das GPS aktivieren!'.
        /// </summary>
        public static string mGpsNotPossibleSystem = "Bitte in den Systemeinstellungen \n das GPS aktivieren!";

        public static string mGpsNotPossibleForApp = "Bitte in den Systemeinstellungen für ape@map die Verwendung des GPS erlauben!";

        public static string mGpsNotPossibleError = "Dein Standort konnte nicht ermittelt werden.\nAm iPhone/iPad ist es notwendig, dass beim Einschalten des GPS eine Netzverbindung vorhanden ist. Der Flugzeugmodus darf nicht aktiv sein.";

        /// <summary>
        /// Uses single quotes around the setting's name, so it needs no backslash escapes. The path
        /// in brackets uses '=&gt;' between menu levels.
        /// </summary>
        public static string mGpsNotPossibleBackground = "Die 'Hintergrundaktualisierung' is deaktiviert, Trackaufzeichnung wird unterbrochen, wenn ape@map im Hintergrund ist oder die automatische Sperre dein Telefon sperrt. (siehe Einstellungen => Allgemein => Hintergrundaktualisierung)";

        public static string mFileDlgTitel = "Explorer";

        public static string mQuestion = "Frage";

        /// <summary>
        /// The one '@' sits inside escaped double quotes, so a file name put in its place comes out
        /// quoted. With 'a.gpx' the text reads 'Willst du "a.gpx" wirklich löschen?'.
        /// </summary>
        public static string mDeleteFileQuestion = "Willst du \"@\" wirklich löschen?";

        public static string mDirectoryCreationTitel = "Erzeuge Directory";

        public static string mDirectoryCreationName = "Name";

        /// <summary>
        /// Same pattern as mDeleteFileQuestion: one '@' inside escaped quotes, then \n\n and a
        /// short yes/no question. With 'a.gpx' in place of the marker the first line reads 'Datei
        /// "a.gpx" existiert bereits!'.
        /// </summary>
        public static string mOverwriteFileQuestion = "Datei \"@\" existiert bereits!\n\nÜberschreiben?";

        public static string mRenameTitle = "Umbenennen";

        public static string mRenameName = "Neuer Name";

        /// <summary>
        /// One '@' at the end, after a colon and a space, where the list of products goes. With two
        /// products in place of the marker: 'Die folgenden Produkte aktivieren: A, B'.
        /// </summary>
        public static string mWebLicenseInfo_ActivateProducts = "Die folgenden Produkte aktivieren: @";

        public static string mWebLicenseInfo_ActivateSuccess = "Erfolgreich eingespielt:";
        
        public static string mWebLicenseInfo_NoProducts = "Keine Produkte ausgewählt!";
        
        /// <summary>
        /// Two '@' markers on the second line, in order: the count of activated devices first, then
        /// the maximum. With 3 and 5 the second line reads '3 von 5'.
        /// </summary>
        public static string mWebLicenseInfo_ActivationCount = "Anzahl der aktivierten Geräte:\n@ von @";
        
        /// <summary>
        /// The \n is followed by one space before the '@', so the date on the second line is
        /// indented by one character.
        /// </summary>
        public static string mWebLicenseInfo_ActivationEndDate = "Auf neuem Gerät aktivierbar bis:\n @";
        
        /// <summary>
        /// One '@' after 'Lizencode: ' with a space, so the code appears after the colon and one
        /// space.
        /// </summary>
        public static string mWebLicenseInfo_YourCode = "Lizencode: @";

        public static string mPropertiesGen = "Allgemein";

        public static string mPropertiesMap = "Karten";
        
        public static string mPropertiesTrack = "Track";

        public static string mPropertiesGPS = "GPS";

        public static string mPropertiesCom = "Kommunikation";

        public static string mPropertiesAll = "Alle Einstellungen";
        
        public static string mPropertiesPlugins = "Plugins";
        
        public static string mPropertiesGui = "Anzeige";

        public static string mPropertiesProfilSave = "Profil speichern";

        public static string mPropertiesProfilLoad = "Profil laden";
        
        public static string mPropertiesWholeDisplay = "Ganzer Display";

        /// <summary>
        /// The \n splits a success line from the restart request. The text has no question mark, so
        /// it is a notice, not a prompt.
        /// </summary>
        public static string mPropertiesProfilLoadInfo = "Profil erfolgreich geladen!\nBitte starte ape@map neu damit die geänderten Einstellungen wirksam werden!";

        public static string mPropertiesProfilSaveInfo = "Profil erfolgreich gespeichert unter:";

        /// <summary>
        /// A statement, a blank line (\n\n) and a short question. The product name sits in escaped
        /// quotes.
        /// </summary>
        public static string mPermissionsInfo = "Diese Funktion benötigt die \"ape@map Pro\".\n\nJetzt freischalten?";
        
        /// <summary>
        /// Two \n breaks put the quoted product name on its own line between the sentence and the
        /// bracketed hint. The sentence before the first break ends in a space before it.
        /// </summary>
        public static string mVollversionInfoZoom = "Zum Anzeigen dieser Zoomstufe benötigst du \n\"ape@map Pro\"\n(mehr dazu unter www.mapvendor.example).";
        
        public static string mMissingMapLicense = "Für diese Karte benötigst du eine Lizenz.";

        public static string mVersionInfo = "Version Info";

        /// <summary>
        /// Two sentences separated by \n. The second explains that resetting this property means a
        /// new device search at the next connect.
        /// </summary>
        public static string mGpsReaderInfo = "Speichert das letzte erfolgreich verwendete GPS Gerät!\nWenn du diese property zurücksetzt muss nach neuen GPS Geräten gesucht werden beim nächsten Verbinden.";

        public static string mGpsSearchInfo = "Suche GPS Geräte...";

        public static string mGpsConnectFailed = "GPS Verbinden fehlgeschlagen";

        public static string mMapInvalidDescriptors = "Fehlerhafte(r) Mapdescriptor(en) gefunden!";
        
        public static string mNotFound = "Nicht gefunden";
        
        /// <summary>
        /// This text and the next start in lower case with no leading space, so they read as the
        /// tail of a sentence after the rejected input. 'abc' + ' ' + mNotANumber gives 'abc ist
        /// keine Zahl! ...'; without the space it gives 'abcist keine Zahl! ...'.
        /// </summary>
        public static string mNotAWholeNumber = "ist keine ganze Zahl";
        
        public static string mNotANumber = "ist keine Zahl! (Falsches Dezimal Trennzeichen?)";
        
        public static string mMapGpsPosOutOfMap = "GPS Position außerhalb der Karte!";
        
        public static string mPropGpsSource = "GPS Quelle";
        
        public static string mPropGpsSourceInfo = "Gibt an, welche GPS Anbindung verwendet werden soll.";
        
        /// <summary>
        /// Two choices read by index: 0 is 'GPS', 1 is 'Bluetooth_GPS'. The underscore form is kept
        /// as written, since the entries work as values as well as labels.
        /// </summary>
        public static string[] mPropGpsSourceValues = new string[] {
                "GPS",
                "Bluetooth_GPS"};

        /// <summary>
        /// Same first two entries in the same order as mPropGpsSourceValues, plus a third at index
        /// 2. An index of 0 or 1 therefore names the same source in either array, and 2 is valid
        /// only here.
        /// </summary>
        public static string[] mPropGpsSourceValues2 = new string[] {
                "GPS",
                "Bluetooth_GPS",
                "HGE-100"};
        
        public static string mPropDisplayOrientation = "Displayausrichtung";
        
        public static string mPropDisplayOrientationInfo = "Legt fest ob der Display im \"Hoch\" bzw. \"Quer\"-Format verwendet wird. Bei \"Sensor\" wird die Ausrichtung automatisch der Lage des Handys angepasst.";
        
        /// <summary>
        /// Index 0 'Hoch' (portrait), 1 'Quer' (landscape), 2 'Sensor'. The same three words are
        /// also held in mPropDisplayOrient_Portait, _Land and _Sensor, which are separate strings,
        /// so changing an entry here does not change those fields.
        /// </summary>
        public static string[] mPropDisplayOrientationValues = new string[] {
                "Hoch",
                "Quer",
                "Sensor"};
        
        public static string mPropAGpsAllowed = "A-GPS Unterstützung";
        
        public static string mPropAGpsAllowedInfo = "Durch A-GPS Unterstüzung wird um die Suche der aktuellen Position zu beschleunigen eine Verbindung ins Internet aufgebaut, sofern verfügbar. Das kann unter Umständen in Abhängigkeit von Ihrem Mobilfunkvertrag Kosten verursachen.";

        public static string mPropLocalDist = "Lokale Distanzberechung";

        public static string mPropLocalDistInfo = "Workaround für fehlerhafte Berechnung der Distanz im Handy OS oder der Firmware";

        /// <summary>
        /// Three entries: 0 'Ein', 1 'Ein(mit Fadenkreuz)', 2 'Aus'. 'Aus' is at index 2 here but
        /// at index 1 in mBooleanChoices, so the same index means different things in the two
        /// arrays.
        /// </summary>
        public static string[] mPropTrackNavigation = new string[] {
                "Ein",
                "Ein(mit Fadenkreuz)",
                "Aus"};

        public static string mPropTrackNavigationArrow = "Track Navigationspfeil";

        public static string mPropTrackNavigationArrowInfo = "Bei \"Ein\" wird, wenn du einen Track geöffnet hast und deine aktuelle Position sich in der Nähe des Tracks befindet, statt dem Fadenkreuz der \"Track Navigationspfeil\" eingeblendet. Bei \"Ein (mit Fadenkreuz)\" wird der \"Track-Navigationspfeil\" zusätzlich eingeblendet.";

        public static string mPropUseCompass = "Kompass verwenden";

        public static string mPropUseCompassInfo = "Wenn aktiv wird der magnetische Kompass deines Telefons verwendet, wenn du dich gerade nicht bewegst. Du erkennst, dass der magnetische Kompass verwendet wird, wenn der Kompass-Richtungspfeil statt blau hellgrün blinkt.";
        
        public static string mPropPerspective = "Perspektivische Darstellung";
        
        /// <summary>
        /// Two entries: 0 '3D', 1 '2.5D'. The dot in '2.5D' is a decimal point, unlike the
        /// thousands dot in the map scales.
        /// </summary>
        public static string[] mPropPerspectiveValues = new string[] {
                "3D",
                "2.5D"};
        
        public static string mPropCache = "3D Karten Cache";
        
        public static string mPropCacheDetail = "Umschalten auf 3D Karten erfolgt sehr schnell";
        
        /// <summary>
        /// The range in brackets is display text only. Nothing in this class checks a value against
        /// 50 or 200.
        /// </summary>
        public static string mPropHeightFactor = "Höhen-Faktor in % (50-200)";
        
        public static string mPropHeightFactorDetails = "Damit kann die Berghöhe künstlich geändert werden";
        
        public static string mProp3DBeta = "3D beta";
        
        public static string mProp3DBetaDetails = "3D für (schwächere) Handys freischalten. Funktion ist NICHT garantiert, kann einen Absturz der App verursachen.";
        
        public static string mPropShadowDist = "Schattendistanz reduziert";
        
        public static string mPropShadowDistDetails = "Reduzierte Schattendistanz für höhere Render-Performance";
        
        public static string mPropFPS3dNormal = "Frames/Sekunde (Übersicht)";
        
        public static string mPropFPS3dDetails = "Die Anzahl der Frames/sec kann für bessere Akkuleistung reduziert werden";
        
        public static string mPropFPS3dNavigation = "Frames/Sekunde (Navigation)";
        
        public static string mPropClearLicenses = "Lizenzen vom Handy löschen";
        
        public static string mInfoLicenses = "Ohne Aktivierung wird die Karte für die Tour nur vorgeladen. Du kannst Sie dann später Aktivieren, ohne Sie erneut herunterladen zu müssen. Eine detaillierte Kartenansicht ist erst nach der Aktivierung möglich.";
        
        public static string mPropDisplayLight = "Dauer-Beleuchtung";
        
        public static string mPropDisplayLightInfo = "Wenn \"Ein\" bleibt die Bildschirmbeleuchtung aktiv so lange ape@map im Vordergrund ist. Das erhöht jedoch den Akku-Verbrauch erheblich.";
        
        /// <summary>
        /// Index 0 'Aus' (off), 1 '50%', 2 '100%'. Built with 'new String[]', it holds three
        /// entries like the other arrays here.
        /// </summary>
        public static string[] mPropDisplayLightLevels = new String[] {
                "Aus",
                "50%",
                "100%"};
        
        public static string mPropWidgetHeight = "Funktions-Bar Höhe";
        
        public static string mPropWidgetHeightInfo = "Gibt die Höhe relativ von der Displayhöhe (1/4 oder 1/3) des Funktionsbars an.";
        
        /// <summary>
        /// Index 0 is '1/3 von Display' and 1 is '1/4 von Display'. mPropWidgetHeightInfo names the
        /// fractions the other way round, '1/4 oder 1/3'; for any index lookup the order of this
        /// array is what counts.
        /// </summary>
        public static string[] mPropWidgetHeightLevels = new String[] {
                "1/3 von Display",
                "1/4 von Display"};
        
        public static string mPropCoordinateFormat = "Koordinaten Format";
        
        public static string mPropCoordinateFormatInfo = "Legt das Standard GPS Koordinatenformat für die Anzeige von Koordinaten fest.";
        
        public static string mPropAltAdjustment = "Höhenkorrektur";
        
        /// <summary>
        /// Describes an offset added to the altitude. The sign is not given in the text, so a
        /// negative value reads as a subtraction, e.g. -15 turns 500 into 485.
        /// </summary>
        public static string mPropAltAdjustmentInfo = "Dieser Wert wird zum vom GPS gelieferten Höhenwert addiert. Dadurch kannst du eine permanente Abweichung des Höhenwertes deines GPS korrigieren.";
        
        public static string mPropAltitudeSource = "Höhenwerte ermitteln";
        
        /// <summary>
        /// Names three choices in escaped quotes, 'GPS', 'Höhenmodell' and 'Luftdruck'. No array in
        /// this class holds the last two, so the choice list shown with this text comes from
        /// elsewhere.
        /// </summary>
        public static string mPropAltitudeSourceInfo = "Legt fest, wie die Höhenwerte ermittelt werden. Bei \"GPS\" wird der Höhenwert aus dem GPS verwendet. Bei \"Höhenmodell\" wird der Wert aus dem Höhenmodell verwendet. Bei \"Luftdruck\" wird die Höhe über den barometrischen Höhenmesser ermittelt.";
        
        // Höhenfilter
        public static string mPropAltitudeFilter = "Höhenfilter";
        
        public static string mPropAltitudeFilterInfo = "Legt fest, wie die Höhenwerte gefiltert werden. Bei Starken Filter werden zwar Ausreißer besser unterdrückt, dafür werden geringe Schwankungen der Höhe nicht mehr aufgezeichnet.";
        
        /// <summary>
        /// Four filter levels stored as separate fields rather than an array, in rising strength:
        /// none, light, strong, very strong. A list built from them takes its order from the code
        /// that builds it.
        /// </summary>
        public static string mPropAltFilterNo = "Kein Filter";
        
        public static string mPropAltFilterEasy = "Leichter Filter";
        
        public static string mPropAltFilterStrong = "Starker Filter";
        
        public static string mPropAltFilterVeryStrong = "Sehr Starker Filter";

        /// <summary>
        /// The 'XX' is literal text, not a marker; no '@' appears.
        /// mPropTrackRecordIntervallSecondsInfo quotes the meters label word for word, so renaming
        /// that label leaves the quoted copy as written.
        /// </summary>
        public static string mPropTrackRecordIntervallSeconds = "Trackpunkt alle XX Sekunden";

        public static string mPropTrackRecordIntervallSecondsInfo = "Der nächste Track-Punkt wird mindestens in diesem Zeitintervall aufgezeichnet, wenn nicht bereits vorher der bei \"Trackpunkt alle XX Meter\" eingestellte Distanzwert überschritten wurde.";
        
        public static string mPropTrackRecordIntervallMeters = "Trackpunkt alle XX Meter";
        
        public static string mPropTrackRecordIntervallMetersInfo = "Der nächste Track-Punkt wird spätestens aufgezeichnet, wenn dieser Distanzunterschied erreicht wird";
        
        public static string mPropTrackAutosavePoints = "Auto Speicher Intervall";
        
        public static string mPropTrackAutosavePointsInfo = "Der Track wird automatisch gespeichert sobald wieder die hier eingestellte Zahl von neuen Trackpunkten erreicht wurde.";
        
        /// <summary>
        /// The label says 'in Punkten', a count of points. Its Info text says the trail holds at
        /// most this many points and is recorded by the same criteria as a track.
        /// </summary>
        public static string mPropAutoTrackLength = "Spurlänge in Punkten";
        
        public static string mPropAutoTrackLengthInfo = "Zur besseren Orientierung wird auch, wenn du gerade keinen Track aufzeichnest, das letzte Stück deiner Bewegung auf der Karte angezeigt. In ape@map wird das als Spur bezeichnet. Die Spur enthält maximal diese Anzahl von aufgezeichneten Punkten. Bei der Aufzeichnung der Punkte für die Spur gelten die selben Kriterien/Parameter, wie bei der Trackaufzeichnung.";
        
        public static string mPropAutoTrackMode = "Spur anzeigen";
        
        public static string mPropAutoTrackModeInfo = "Legt fest, unter welchen Bedingungen die \"Spur\" angezeigt werden soll (Eine Erklärung für den Begriff \"Spur\" findest du in der Hilfe der Eigenschaft \"Spurlänge in Punkten\".";
        
        /// <summary>
        /// Index 0 'Nie' (never), 1 'Wenn kein Track' (when no track), 2 'Immer' (always), rising
        /// from least to most display.
        /// </summary>
        public static string[] mPropAutoTrackMode_Modes = new string[] {
                "Nie",
                "Wenn kein Track",
                "Immer"};

        public static string mPropGpsAutoPosition = "Auto-Position";

        /// <summary>
        /// The 16 seconds are written into the text. Nothing in this class ties that number to a
        /// timer, so a change to the delay elsewhere leaves this text unchanged.
        /// </summary>
        public static string mPropGpsAutoPositionInfo = "Wenn aktiv, wird nach 16 Sekunden ohne Benutzer-Interaktion das Fadenkreuz aktiviert und die Karte mit der aktuellen Position mitgeführt.";
        
        public static string mPropInfoPaneShowPosition = "Positionsinfo in Kopfzeile";

        public static string mPropInfoPaneShowPositionInfo = "Dadurch kannst du die aktuelle Position in der Informations-Zeile anzeigen lassen.";

        public static string mPropTrackFilter = "Track filtern";

        public static string mPropTrackFilterInfo = "Der Filter eliminiert fehlerhafte Punkte beim Aufzeichnen eines Tracks. Bei Geräten mit schlechtem GPS kann das auch dazu führen, dass zu viele Punkt verworfen werden, so dass es sinnvoll sein kann den Filter zu deaktivieren.";
        
        public static string mPropTrackStart = "Neuen Track bei Neustart verwenden";
        
        public static string mPropTrackStartInfo = "Es wird ein neuer Track beim Start angelegt, wenn beim Beenden ein Track in Aufzeichnug war";
        
        public static string mPropCentralPoint = "Mittelpunkt";
        
        public static string mPropCentralPointInfo = "Legt den Modus für den Punkt auf der aktuellen Position fest.";
        
        public static string mPropDirectionPointer = "Richtungszeiger";
        
        public static string mPropDirectionPointerInfo = "Legt den Modus für den Richtungszeiger (Oranger Pfeil in der Mitte) fest.";

        public static string mPropCompass = "Richtungszeiger(Kompass)";
        
        public static string mPropCompassInfo = "Legt den Modus für den Kompass-Richtungszeiger (Oranger dreieckiger Pfeil am Kompasskreis) fest.";
        
        public static string mPropAltAdjusment = "Höhenkorrektur";
        
        public static string mPropUseNMS = "NMS verwenden";

        public static string mPropUseNMSInfo = "NMS ist die Kurzbezeichnung für (N)avigation (M)essage (S)ystem. Dabei handelt es sich um SMS Nachrichten die Ortskoordinaten enthalten. So können einfach Nachrichten mit Position verschickt und empfangen werden um z.B jemandem deine Position zu übermitteln.";
        
        public static string mPropUsePIM = "Eigene Kontakte verwenden";
        
        public static string mPropUsePIMInfo = "Dadurch hast du die Möglichkeit bei der Auswahl der Empfänger für eine NMS aus deiner Kontaktliste zu wählen.";
        
        public static string mPropSyncPIM = "Eigene Kontakte synchronisieren";
        
        public static string mPropSyncPIMInfo = "Bei manchen Telefonen ist der Zugriff auf die Kontakte sehr langsam. In diesem Fall ist es sinnvoll, dass ape@map deine Kontakte ausliest und auf für den schnelleren Zugriff zwischenspeichert. Die Speicherung erfolgt ausschließlich auf deinem Telefon und in verschlüsselter Form.";
        
        public static string mPropMinItemHeight = "Menu-Element Mindesthöhe";
        
        /// <summary>
        /// States that menu items are never smaller than their text, so the setting can only make
        /// items taller.
        /// </summary>
        public static string mPropMinItemHeightInfo = "Bestimmt die Mindeshöhe der einzelnen Menüelemente. Die Elemente sind immer mindestens so groß, wie der enthaltene Text, zum leichteren Drücken der Element kann es sinnvoll sein die Höhe der Elemente zu erhöhen.";
        
        public static string mPropDisplayOrient = "Displayausrichtung";

        /// <summary>
        /// These three hold the same words as mPropDisplayOrientationValues at indexes 0, 1 and 2
        /// but are separate strings. Assigning one does not change the array, and the reverse holds
        /// as well.
        /// </summary>
        public static string mPropDisplayOrient_Portait = "Hoch";
        
        public static string mPropDisplayOrient_Land = "Quer";
        
        public static string mPropDisplayOrient_Sensor = "Sensor";
        
        public static string mPropCurItemBold = "Akt.Menu-Element Fett";
        
        /// <summary>
        /// Names the choice 'Ein' in escaped quotes, the same word as index 0 of mBooleanChoices.
        /// </summary>
        public static string mPropCurItemBoldInfo = "Wenn \"Ein\" wird der Text des aktuellen Menü-Elements mit Fetter Schrift dargestellt.";
        
        public static string mPropTrackPenSize = "Track-Liniendicke";
        
        /// <summary>
        /// The parenthesised 'und Spur' says the one line width applies to both the track and the
        /// trail.
        /// </summary>
        public static string mPropTrackPenSizeInfo = "Liniendicke für die Track (und Spur) Darstellung.";

        public static string mPropNavigationPointerSize = "Zeigergrösse";

        public static string mPropNavigationPointerSizeInfo = "Größe der Navigationspfeile.";

        public static string mPropNavigationPointSize = "Mittelpunktgrösse";

        public static string mPropNavigationPointSizeInfo = "Größe des Mittelpunkts.";

        public static string mPropNavigationPoiSize = "Poigröße";

        public static string mPropNavigationPoiSizeInfo = "Größe der POIs.";
        
        public static string mPropInfoMap = "Darstellung, Richtungszeiger, Kartenwechsel, ...";
        
        public static string mPropInfoTrack = "Darstellung, Abstand, Spur, Speicherung, Navigationszeiger, Signalisierung, ...";
        
        public static string mPropInfoWayPoints = "Suchumkreis, Wegpunktdistanz";

        public static string mPropInfoGPS = "GPS Quelle(Intern, Bluetooth), Höhenkorrektur, A-GPS, ...";
        
        public static string mPropInfo3D = "3D Karte, Darstellung, Cache";
        
        public static string mPropInfoPath = "Pfad des Arbeitsverzeichnisses";
        
        public static string mPropInfoNavMsg = "Navigationsnachrichten, ...";
        
        public static string mPropInfoSounds = "Festlegen der verwendeten Sounds";
        
        public static string mPropInfoDisplay = "Displayausrichtung, Beleuchtung, Farbe, ...";

        public static string mPropInfoStatistic = "Größe, Geschlecht, Alter, Gewicht, ...";

        public static string mPropStatisticCaloriesTitle = "Persönliche Daten";

        /// <summary>
        /// Four width steps, 0 'Schmal' (narrow) to 3 'Sehr dick' (very thick), with 'Normal' at
        /// index 1, so the default is not the first entry.
        /// </summary>
        public static string[] mPropTrackPenSizeOptions = new string[] {
                "Schmal",
                "Normal",
                "Dick",
                "Sehr dick"};

        /// <summary>
        /// Three size steps with 'Normal' at index 0, unlike mPropTrackPenSizeOptions, where
        /// 'Normal' is at index 1. The same word therefore sits at different indexes in the two
        /// arrays.
        /// </summary>
        public static string[] mPropTrackPointSizeOptions = new string[] {
                "Normal",
                "Groß",
                "Sehr Groß"};
        
        /// <summary>
        /// 'Normal' is at index 1 here, between 'Klein' (0) and 'Groß' (2), so the three size
        /// arrays place 'Normal' at indexes 1, 0 and 1.
        /// </summary>
        public static string[] mPropPoiSizeOptions = new string[] {
                "Klein",
                "Normal",
                "Groß"};

        /// <summary>
        /// Each color setting below comes as a label field and an Info field with the same stem and
        /// 'Info' added, e.g. mPropCourseColor and mPropCourseColorInfo.
        /// </summary>
        public static string mPropTrackColor = "Trackfarbe";
        
        public static string mPropTrackColorInfo = "Farbe mit der der gerade geöffnete Track auf der Karte eingezeichnet wird.";
        
        public static string mPropCourseColor = "Kursfarbe";

        public static string mPropCourseColorInfo = "Farbe mit der der Kurs mithilfe eines Pfeiles dargestellt wird.";
        
        public static string mPropSpurColor = "Spurfarbe";
        
        public static string mPropSpurColorInfo = "Farbe mit der die Spur bzw. der gerade aufgezeichnete Track auf der Karte eingezeichnet wird.";
        
        public static string mPropPointColor = "Positionspunktfarbe";

        public static string mPropPointColorInfo = "Farbe mit der der Mittelpunk auf der Karte eingezeichnet wird.";

        public static string mPropNavigationPointerColor = "Zeigerfarbe";

        public static string mPropNavigationPointerColorInfo = "Farbe der Navigatonszeiger.";
        
        public static string mPropWhistle = "Displayaktivierung Pfeifen";
        
        /// <summary>
        /// States that whistling unlocks the display. mWhistleDetectionOn is the short notice that
        /// detection is on.
        /// </summary>
        public static string mPropWhistleInfo = "Wenn eingeschaltet wird der Display durch Pfeifen entsperrt.";

        public static string mWhistleDetectionOn = "Pfeif-Erkennung eingeschaltet.";

        public static string mPropMapNext = "Autom. Kartenwechsel";
        
        public static string mPropMapNextInfo = "Führt zum automatischen Wechsel der Karte wenn bei der aktuellen Karte der Rand erreicht wird und eine andere Karte vorhanden ist, die den Bereich abdeckt.";

        public static string mPropGpsDeactBack = "Im Hintergrund GPS Deaktivieren";

        public static string mPropGpsDeactBackInfo = "Wenn \"Ein\", wird das GPS ausgeschaltet, wenn du ape@map in den Hintegrund schaltest, sofern gerade kein Track aufgezeichnet wird oder keine Statistik läuft. Dadurch wird der Stromverbrauch reduziert, jedoch kann es dazu führen, dass es ein paar Sekunden dauert, bis die aktuelle Position wieder verfügbar ist, wenn du ape@map in den Vordergrund bringst.";

        public static string mPropNmeaLog = "Gps Protokollierung";

        /// <summary>
        /// The log file name 'nmea.log' appears in escaped quotes. The text only states the name; a
        /// change to the real file name is not reflected here.
        /// </summary>
        public static string mPropNmeaLogInfo = "Dient der Fehleranalyse bei GPS Fehlern. Es werden alle Daten, die das GPS liefert, in die Datei \"nmea.log\" geschrieben.";

        public static string SoundViewTitle = "Töne";
        
        public static string SoundGpsSignalAvailableName = "GPS Signal verfügbar";
        
        public static string SoundGpsSignalAvailableDescription = "Wird abgespielt, wenn das GPS-Signal verfügbar ist (auch nach temporären Unterbrechungen)";
        
        public static string SoundGpsSignalLostName = "GPS Signal verloren";
        
        public static string SoundGpsSignalLostDescription = "Wird abgespielt, wenn das GPS-Signal nicht mehr verfügbar ist.";
        
        public static string SoundTrackLostName = "Track verloren";
        
        /// <summary>
        /// The message is built from three literals joined with '+'. The middle literal repeats the
        /// text of mTrackPropMaxErrorDistance instead of reading that field, so a change to one
        /// leaves the other as written.
        /// </summary>
        public static string SoundTrackLostDescription = "Wird abgespielt, wenn du dich zu weit vor Track entfernt hast. (siehe Einstellung \""
                        + "max. Fehlerdistanz in Meter 0-50m = Aus" + "\", unter Tracks)";
        
        public static string SoundNmsReceivedName = "NMS empfangen";
        
        public static string SoundNmsReceivedDescription = "Wird abgespielt, wenn du eine neue NMS empfangen hast.";
        
        /// <summary>
        /// Two one-word labels, 'Start' and 'Stop'. The same words also appear in mStart, mStop,
        /// mTrackRecording_RecordStart and mTrackRecording_RecordStop as separate strings.
        /// </summary>
        public static string SoundRecordStart = "Start";
        
        public static string SoundRecordStop = "Stop";
        
        // **************************
        // Koordinaten-Dialog
        // **************************
        public static string mCoordinateItemTitel = "Koordinaten";
        
        // Farbselection
        public static string mColorMagenta = "Magenta";

        /// <summary>
        /// Color names, one field per color. mColorMenu at the end of the group is a word rather
        /// than a color.
        /// </summary>
        public static string mColorRed = "Rot";

        public static string mColorBlue = "Blau";

        public static string mColorGreen = "Grün";
        
        public static string mColorYellow = "Gelb";

        public static string mColorOrange = "Orange";

        public static string mColorBlack = "Schwarz";

        public static string mColorWhite = "Weiß";
        
        public static string mColorTuerkis = "Türkis";

        public static string mColorTuerkisLight = "Helltürkis";

        public static string mColorYellowGreen = "Gelbgrün";
        
        public static string mColorLila = "Lila";

        public static string mColorDarkBlue = "Dunkelblau";

        public static string mColorMenu = "Menu";
        
        public static string mColorSelectionTitle = "Farbe auswählen";
        
        public static string mColorComposeTitle = "Farbe definieren";
        
        public static string mColorCurrent = "Aktuelle Farbe";
        
        public static string mColorName = "Farbname";
        
        /// <summary>
        /// Holds the text offered for a newly defined color, distinct from mColorName, which labels
        /// the name field itself.
        /// </summary>
        public static string mColorNewName = "Neue Farbe";

        // Info-Zeile

        public static string mInfoPaneLine1 = "Infozeile 1";

        /// <summary>
        /// The two info-line labels differ only in the digit at the end.
        /// </summary>
        public static string mInfoPaneLine2 = "Infozeile 2";

        public static string mInfoNoSat = "Suche nach Satelliten...";

        /// <summary>
        /// Unlike mInfoNoSat, which says a search is in progress, this text says GPS is turned off
        /// on the phone.
        /// </summary>
        public static string mInfoNoSatPermanent = "GPS ist am Handy deaktiviert.";

        /// <summary>
        /// The second line ends with 'gespeichert als' and no space or colon, so a track name
        /// joined on runs straight into the last word unless the joining code adds a space.
        /// </summary>
        public static string mTrackSavedInfo = "Track-Aufzeichnung beendet.\nTrack gespeichert als";

        public static string mTrackNameAutoTitle = "Tracknamen wählen";
        
        /// <summary>
        /// Three naming choices: date only, the current address, and date plus address. They are
        /// separate fields, not an array, so any order between them comes from the code that lists
        /// them.
        /// </summary>
        public static string mTrackNameInfoDefault = "Nur Datum";
        
        public static string mTrackNameInfoAddress = "Aktuelle Adresse der momentanten Kartenposition";
        
        public static string mTrackNameInfoAddressWithDate = "Datum + aktuelle Adresse";

        public static string mCmdMaps = "Karten";
        
        public static string mCmdGps = "Gps";

        public static string mCmdTracks = "Track Verwaltung";
        
        public static string mCmdDest = "Zielpunkt setzen";

        /// <summary>
        /// A longer description kept next to the short label mCmdDest. The same label/Detail
        /// pairing appears for several commands below.
        /// </summary>
        public static string mCmdDestDetail = "Setzt die aktuelle Position auf der Karte als Zielpunkt";

        public static string mCmdClearDest = "Zielpunkt löschen";
        
        public static string mCmdSearch = "Ortssuche";

        /// <summary>
        /// The text names two sources for place search, online and offline local place databases,
        /// and marks the online one with '(net)'.
        /// </summary>
        public static string mCmdSearchDetail = "Suchen eines Ortes nach dessen Namen. Das kann sowohl online erfolgen (net) als auch offline, wenn lokale Ortsdatenbanken heruntergeladen worden sind.";

        public static string mCmdNavMsgs = "NMS Verwaltung";

        // mCmdOpenTrack;Infotext für das Menü auf der Karte
        public static string mCmdOpenTrack = "Track öffnen";

        /// <summary>
        /// Each pair here is a short label plus a '...Detail' sentence ending in a period. The two
        /// open/close pairs use 'öffnen' and 'Schließe'/'Schließt' as their verbs.
        /// </summary>
        public static string mCmdOpenTrackDetail = "Öffnen eines bestehenden Tracks.";

        public static string mCmdCloseTrack = "Schließe Track";

        public static string mCmdCloseTrackDetail = "Schließt den aktuell geöffneten Track.";

        public static string mCmdNavToCoord = "Navigation zu Koordinate";

        public static string mCmdNavToCoordDetail = "Es kann eine Koordinate eingegeben werden und diese wird dann als Zielpunkt gesetzt.";
        
        public static string mCmdSearchTour = "Route suchen";
        
        public static string mCmdCloseMap = "Schließe Karte";
        
        public static string mCmdAbout = "Über ape@map";
        
        /// <summary>
        /// 'Edit Track' is in English, like mEdit, while its Detail text in the next field is
        /// German.
        /// </summary>
        public static string mCmdEditTrack = "Edit Track";

        public static string mCmdEditTrackDetail = "Startet den Zeichenmodus für einen bestehenden Track.";
        
        public static string mCmdClearLicenses = "Lösche Lizenzen";
        
        public static string mCmdSpurReset = "Spur zurücksetzen";

        public static string mCmdRecordTrack = "Track aufzeichnen";
        
        /// <summary>
        /// The text in brackets names the upper half of the screen as the place of the recording
        /// window.
        /// </summary>
        public static string mCmdRecordTrackDetail = "Springt sofort zum Track aufzeichnen Fenster (obere Screenhälfte)";
        
        /// <summary>
        /// Starts with 'Oder' ('or'), so it reads as the alternative to starting a new recording
        /// rather than as a command on its own.
        /// </summary>
        public static string mCmdContinueTrack = "Oder alten Track fortsetzen";
        
        public static string mCmdStepTrack = "Auswahl ein/aus";

        public static string mCmdAddPoint = "Wegpunkt hinzufügen";

        public static string mCmdAddPointInfo = "Einen neuen Wegpunkt hinzufügen";
        
        public static string mCmdSendLog = "Fehlerdatei senden";
        
        public static string mCmdLoadMaps = "Karten laden";
        
        public static string mCmdHistory = "Verlauf";
        
        public static string mCmdHistoryDelete = "Verlauf löschen";
        
        public static string mCmdSucheErweitert = "Erweiterte Suche";
        
        public static string mCmdSucheLokal = "Lokal suchen (ohne Netz)";

        public static string mCmdNavigateToStart = "Zum Startpunkt navigieren";
        
        public static string mCmdPreload = "Speichern";

        public static string mMyWaypoints = "Meine Wegpunkte";

        // Define the POI categories here as well
        public static string mPoiCategory_Waypoint = "Wegpunkt";

        /// <summary>
        /// POI category names, one field per category. The set includes both plain places (city,
        /// town, village) and services.
        /// </summary>
        public static string mPoiCategory_Navpoint = "Navigationspunkt";

        public static string mPoiCategory_Camera = "Webcam";

        public static string mPoiCategory_Peak = "Gipfel";

        public static string mPoiCategory_AlpineHut = "Hütte";

        public static string mPoiCategory_Capital = "Hauptstadt";

        public static string mPoiCategory_City = "Stadt";

        public static string mPoiCategory_Town = "Kleinstadt";

        public static string mPoiCategory_Village = "Dorf";

        public static string mPoiCategory_Parking = "Parkplatz";

        public static string mPoiCategory_Restaurant = "Restaurant";

        public static string mPoiCategory_Fuel = "Tankstelle";

        public static string mPoiCategory_Fastfood = "Fastfood";

        public static string mPoiCategory_Cafe = "Cafe";

        public static string mPoiCategory_Hospital = "Krankenhaus";

        public static string mPoiCategory_Pub = "Pub";

        public static string mPoiCategory_BusStation = "Bus-Haltestelle";

        public static string mPoiCategory_Toilets = "WC";

        public static string mPoiCategory_Atm = "Bankomat";

        public static string mPoiCategory_Bar = "Bar";

        public static string mPoiCategory_Theater = "Theater";

        public static string mPoiCategory_Cinema = "Kino";

        public static string mPoiCategory_Nightclub = "Nachtclub";

        public static string mPoiCategory_Biergarten = "Biergarten";

        public static string mPoiCategory_IceCream = "Eisdiele";

        public static string mPoiCategory_Taxi = "Taxi";
        
        public static string mCmdMapScale = "Kartenvorskalierung";

        public static string mCmdAktualisieren = "Aktualisieren";
        
        /// <summary>
        /// The map-saving commands share the prefix 'Karte speichern:' with no space after the
        /// colon, followed by the scope: 'Gesamt' (whole), 'Bereich' (area) or 'Track'.
        /// </summary>
        public static string mCmdKarteSpeichernGesamt = "Karte speichern:Gesamt";
        
        public static string mCmdKarteSpeichern = "Karte speichern:Bereich";

        public static string mCmdKarteLoeschenArea = "Karte löschen:Bereich";

        public static string mCmdKarteLoeschen = "Karte löschen";

        public static string mCmdCacheLoeschen = "Cache löschen";
        
        public static string mCmdAddToGroup = "Zu Gruppe hinzufügen";

        public static string mCmdRemoveFromGroup = "Von Gruppe entfernen";

        public static string mCmdRemoveGroup = "Gruppe entfernen";

        public static string mCmdRemoveAllGroups = "Alle Gruppen entfernen";
        
        public static string mCmdKarteTrackSpeichern = "Karte speichern:Track";

        public static string mCmdOrtsdatenSpeichern = "Ortsdaten speichern";
        
        //Grp sonstige
        public static string mCmdGrpSonstige = "Sonstige-Befehle";
        
        // Wegpunkt Kommandos
        public static string mCmdGrpWegpunkt = "Wegpunkt-Befehle";

        /// <summary>
        /// Each command group has a short title ending in '-Befehle' and, for some groups, a Detail
        /// field ending in 'Operationen'.
        /// </summary>
        public static string mCmdGrpWegpunktDetail = "Wegpunkt Operationen";

        // Track Kommandos
        public static string mCmdGrpTrack = "Track-Befehle";

        public static string mCmdGrpTrackDetail = "Track Operationen";
        
        // Suche Kommandos
        public static string mCmdGrpSearch = "Such-Befehle";

        // 3d-ops-grp
        public static string mCmdGrp3D = "3D-Befehle";
        
        // vtm-ops/vol
        public static string mCmdGrpVTM = "Vektor-Befehle";
        
        // 3dops Level-5:
        public static string mCmd3DOpsNormal = "Normal";
        
        /// <summary>
        /// Three 3D styles, each a label plus a Detail text: normal, gradients shown in colors, and
        /// real-time shadows.
        /// </summary>
        public static string mCmd3DOpsNormalDetail = "Standard 3D-Kartenstil";

        public static string mCmd3DOpsSteigung = "Steigungen";

        public static string mCmd3DOpsSteigungDetail = "Steigung in Farben";

        public static string mCmd3DOpsSchatten = "Schatten";

        public static string mCmd3DOpsSchattenDetail = "Echtzeit-Schatten";

        // 3dops:
        public static string mCmd3DOpsGipfel = "Gipfelsucher";

        public static string mCmd3DOpsGipfelDetail = "Ansicht zum Finden von Berggipfeln";

        // Vektor-Ops
        public static string mCmdVTMOpsNormal = "Normal";
        
        /// <summary>
        /// The vector styles follow the same label/Detail pairing as the 3D styles. Both 'Normal'
        /// labels are the same word but separate fields.
        /// </summary>
        public static string mCmdVTMOpsNormalDetail = "Standard Kartenstil";

        public static string mCmdVTMOpsHiking = "Wanderwege";

        public static string mCmdVTMOpsHikingDetail = "Wanderwege in Farben";

        public static string mCmdVTMOpsStreet = "Fuß und Radwege";

        public static string mCmdVTMOpsStreetDetail = "Fuß und Radwege in Farben";

        public static string mCmdVTMOpsOSMA = "OSMA";

        // OSMA Stil
        public static string mCmdVTMOpsOSMADetail = "OSMA Stil";
        
        public static string mNmsReceived = "NMS empfangen";
        
        public static string mNmsNotAvailable = "Verbindung nicht verfügbar!";
        
        //
        // GpsManagementDialog
        //
        public static string mGpsManagementTitle = "Gps Management";
        
        public static string mGpsConnect = "Verbinden";

        /// <summary>
        /// The label is mGpsConnect with ' (Emu)' added, so the two differ only by that suffix.
        /// </summary>
        public static string mGpsConnectEmu = "Verbinden (Emu)";
        
        public static string mGpsDisconnect = "Trennen";
        
        public static string mGpsWatch = "Zeige GPS Daten";
        
        public static string mGpsSearch = "Suche Geräte";

        // GPS Cmds ein, aus
        public static string mGpsCmdOnOff = "GPS ein/aus";

        /// <summary>
        /// The text says the command toggles: it disconnects when connected and connects otherwise.
        /// </summary>
        public static string mGpsCmdOnOff_Info = "Trennt die GPS Verbindung wenn verbunden und umgekehrt";
        
        public static string mOpenLastMap = "Letzte Karte öffnen";

        public static string mNoMapFound = "Keine passende Karte gefunden";

        public static string mFileDoesNotExist = "Datei nicht vorhanden";
        
        public static string mGpsDeviceSelect = "Bitte wähle ein GPS Gerät";
        
        /// <summary>
        /// Latitude and longitude labels carry a fixed hemisphere letter in brackets, N and E.
        /// </summary>
        public static string mGpsWatchLat = "Breite (N)";
        
        public static string mGpsWatchLon = "Länge (E)";
        
        public static string mGpsWatchAlt = "Höhe";
        
        public static string mPropNewValueTitel = "Neuer Wert";
        
        /// <summary>
        /// This field and the next hold the same text. They are separate fields, so the Info text
        /// can be reworded without changing the label.
        /// </summary>
        public static string mPropApplicationDir = "Anwendungs Verzeichnis";
        
        public static string mPropApplicationDirInfo = "Anwendungs Verzeichnis";
        
        public static string mStart = "Start";

        public static string mStop = "Stop";
        
        public static string mPluginsDynamicallyActivated = "Folgende Plugin(s) aktiviert:";
        
        public static string mCanceledByUser = "Abgebrochen durch Benutzer";
        
        // PluginsDynamically.cs
        public static string mHeartRateDependencyNotInstalled = "Fehlende Abhängigkeit";

        public static string mHeartRateUnrecognized = "Falsche Version, eventuell ist ein Update notwendg?";

        public static string mHeartRateUnkownError = "Unbekannter Fehler";
        
        public static string mHeartRateOtherError = "RequestAccess fehlgeschlagen. Prüfe logcat für Details.";
        
        public static string mHeartRateChannelNotAvailable = "Kanal nicht verfügbar.";
        
        /// <summary>
        /// Three numbered info pieces that read in order: a missing service, a request to install
        /// or update it, and a yes/no question about opening the app store.
        /// </summary>
        public static string mHeartRateDependencyNotInstalledInfo1 = "Eine für ANT+ notwendiges Service fehlt.";
        
        public static string mHeartRateDependencyNotInstalledInfo2 = "Bitte installiere das ANT+ Plugins Service oder aktualisiere es.";
        
        public static string mHeartRateDependencyNotInstalledInfo3 = "Möchtest du jetzt den \"Google Play Store\" öffnen um es zu installieren?";
        
        public static string mHeartRateDevices = "HR Geräte";

        public static string mHeartRateBtLe_SearchForDevices = "Suche nach Geräten...";

        /// <summary>
        /// Names the platform call connectGatt in the text, so the message is technical rather than
        /// aimed at everyday users.
        /// </summary>
        public static string mHeartRateBtLe_ErrorConnectGatt = "connectGatt lieferte kein Ergebnis";

        public static string mHeartRateBtLe_Disconnected = "Verbindung getrennt.";

        public static string mHeartRateBtLe_NoHeartrateServiceFound = "Kein Heart-Rate Service auf Gerät gefunden.";

        public static string mHeartRateBtLe_ErrorDiscoverServices = "Services konnten nicht abgerufen werden.";

        public static string mHeartRatePlugin_Title = "HeartRate";

        public static string mHeartRatePlugin_Type = "Typ";

        public static string mHeartRatePlugin_CurrentValue = "Aktueller Wert";
        
        // GPS/MapCanvas.cs
        public static string mOverlayPlugin_Title = "Overlays";
        
        public static string mOverlayPlugin_UpdateOverlays = "aktualisiere Overlays...";
        
        public static string mMapCanvas_NetPos = "Position mit Netzwerk";
        
        public static string mMapCanvas_Loading = "Laden...";
        
        public static string mMapCanvas_Connected = "GPS verbunden";
        
        public static string mMapCanvas_Disconnected = "GPS getrennt";

        public static string mMapCanvas_MapReticle = "Position";
        
        public static string mMapCanvas_SendCurLoc = "Position versenden";

        public static string mMapCanvas_MapTrack = "Karte<->Track";
        
        public static string mMapCanvas_Sat = "Sat.";
        
        public static string mMapCanvas_hideMenu = "Menu verlassen";
        
        public static string mMapCanvas_selectMap = "Zoom";
        
        public static string mMapCanvas_DirectionPointer = "Zeiger der aktuellen Bewegungsrichtung";
        
        public static string mMapCanvas_NoValidPosition = "Keine gültige Position zum Versenden vorhanden!";
        
        public static string mMapCanvas_NoDefHelpCall = "Hilferuf erstellen";

        public static string mMapCanvas_Display = "Display";

        /// <summary>
        /// Tells the user to restart after the display size changed, a notice rather than a yes/no
        /// prompt.
        /// </summary>
        public static string mMapCanvas_DisplayChangeSize = "Die Displayabmessungen wurden verändert, bitte ape@map neu starten!";

        /// <summary>
        /// Five entries: 0 'Aus' (off), 1 to 3 rising inertia ('Sensibel', 'Träge', 'Sehr träge'),
        /// 4 'Kompass'. An index of 4 is valid only in this array among the pointer arrays.
        /// </summary>
        public static string[] mMapCanvas_DirectionPointerValues = new string[] {
                "Aus",
                "Sensibel",
                "Träge",
                "Sehr träge",
                "Kompass" };
        
        /// <summary>
        /// Same three entries as mMapCanvas_CentralPointValues but a separate array object, so
        /// assigning an element of one does not change the other.
        /// </summary>
        public static string[] mMapCanvas_CompassPointerValues = new string[] {
                "Aus",
                "Ein",
                "Blinkend"};
        
        public static string mPropMapCanvasMapRotation = "Drehen der Karte";
        
        public static string mPropMapCanvasMapRotationInfo = "Legt fest, ob und in welchen Winkeln die Karte gedreht wird.";
        
        /// <summary>
        /// Two entries, 0 'Aus' and 1 'Ein', the reverse of mBooleanChoices, where 'Ein' is at 0.
        /// The same index gives opposite words in the two arrays.
        /// </summary>
        public static string[] mMapCanvas_MapRotationValues = new string[] {
                "Aus",
                "Ein"};

        public static string mMapCanvas_CmdZoomInInfo = "Zoom Richtung Details";

        public static string mMapCanvas_CmdZoomOutInfo = "Zoom Richtung Übersicht";
        
        public static string[] mMapCanvas_CentralPointValues = new string[] {
                "Aus",
                "Ein",
                "Blinkend"};
        
        public static string mMapCanvas_CmdMapOnfOff = "Karte ein/aus";

        public static string mMapCanvas_CmdMapOnfOffInfo = "Schließt die Karte wenn geöffnet und umgekehrt";
        
        public static string mMapCanvas_CmdSpurOnOff = "Spur ein/aus";
        
        public static string mMapCanvas_CmdSpurOnOffInfo = "Blendet die Spur ein bzw. wieder aus.";
        
        public static string mMapCanvas_CmdToggleReticle = "Fadenkreuz ein/aus";

        public static string mMapCanvas_CmdToggleReticleInfo = "Blendet das Fadenkreuz ein bzw. wieder aus.";
        
        public static string mMapCanvas_CmdMapRotation = "Karte drehen";

        /// <summary>
        /// Names 90 and 270 degrees as the rotation angles. Nothing in this class ties these
        /// numbers to code that turns the map.
        /// </summary>
        public static string mMapCanvas_CmdRotationInfo = "Karte um 90 oder 270 Grad drehen.";
        
        public static string mMapCanvas_CmdShowGpsInfo = "GPS-Info anzeigen";
        
        // MapList.java
        public static string mMapList_NoAvailableDB = "Keine Ortsdaten vorhanden!";
        
        public static string mMapList_Title = "Karte auswählen";
        
        public static string mMapList_MapNoAvailable = "Keine Karten vorhanden";
        
        // MapManagementDialog.java
        public static string mMapDlg_Title = "Karten";
        
        /// <summary>
        /// 'Enter' is an English word kept as the label for showing the atlas.
        /// </summary>
        public static string mMapDlg_ShowAtlas = "Enter";
        
        public static string mMapDlg_Reload = "Neu Laden";
        
        public static string mMapDlg_Up = "Rauf";
        
        public static string mMapDownl = "Download";
        
        /// <summary>
        /// The two area-selection prompts differ only in 'Ersten' against 'Zweiten', first point
        /// against second point.
        /// </summary>
        public static string mMapDownlFirst = "Ersten Punkt des Bereichs wählen.";
        
        public static string mMapDownlSecond = "Zweiten Punkt des Bereichs wählen.";
        
        /// <summary>
        /// The dot in '10.000' is the German thousands separator, so the limit reads as ten
        /// thousand square kilometres. The number is text only; nothing here checks an area against
        /// it.
        /// </summary>
        public static string mMapDownlTooLarge = "Download-Bereich zu groß (max 10.000 km²)!";
        
        public static string mMapDownlChange = "Punkte für den Bereich ändern und speichern.";
        
        /// <summary>
        /// Both summary headings end in a colon with no trailing space, ready for a result list
        /// after them.
        /// </summary>
        public static string mMapDownlFinished = "Download erfolgreich:";
        
        public static string mMapDownlFinishedError = "Download Zusammenfassung:";

        public static string mMapDownlErrNoNetwork = "Keine Netzwerkverbindung vorhanden";

        public static string mMapDownlErrNoNetworkMap = "Das offline Speichern ist nur bei Netzkarten möglich";
        
        public static string mMapDownlNoTrack = "Kein Track geöffnet!";

        // mMapDownlFirstSelectedVtMap;Teil1 dann Karten Name Teil 2
        public static string mMapDownlFirstSelectedVtMap = "Es wurde bereits eine Vektorkarte ( \"@\" ) in der freien ape@map Version ausgewählt (mit der Pro-Version sind alle Länder verfügbar)";

        public static string mMapDownlFirstVtMap = "Das erste gewählte Land als Vektorkarte ist in der ape@map Standard-Version frei (mit der Pro-Version sind alle Länder verfügbar)";

        /// <summary>
        /// This field and the next end in \n, so when several such lines are joined each starts on
        /// its own line. For example, count + ' ' + mMapDownlMapsOk + count + ' ' +
        /// mMapDownlMapsExisted gives two lines.
        /// </summary>
        public static string mMapDownlMapsOk = "Kacheln wurden erfolgreich geladen.\n";
        
        public static string mMapDownlMapsExisted = "Kacheln waren bereits gespeichert.\n";

        /// <summary>
        /// Unlike the two before it, this text ends with '!' and no \n, so text joined after it
        /// stays on the same line.
        /// </summary>
        public static string mMapDownlMapsErr = "Kacheln konnten nicht geladen werden!";

        public static string mMapDeleteMapsErr = "Kacheln im Bereich wurden gelöscht!";

        public static string mMapLoadRuntimeErr = "Falsche Karte. Bitte aktualisieren sie die Karten im Karten-Optionsmenü!";
        
        // NmsManagementDialog.java
        public static string mNmsDlg_Title = "NMS";
        
        public static string mNmsDlg_ShowMap = "Karte zeigen";
        
        public static string mNmsDlg_New = "Neue Vorlage";
        
        public static string mNmsDlg_DeleteAll = "Alle löschen";
        
        public static string mNmsDlg_Responsable = "Anfrage NMS";
        
        public static string mNmsDlg_SearchAddress = "Suche Adresse";
        
        public static string mNmsDlg_LoadContact = "Lade Kontakte";
        
        public static string mNmsDlg_Addresses = "Adressen";
        
        // NmsSendDialog.java
        public static string mNmsSendDlg_Title = "Nav. Message";
        
        public static string mNmsSendDlg_Coord = "Koordinaten:";
        
        public static string mNmsSendDlg_Address = "Adresse:";
        
        public static string mNmsSendDlg_No = "Nummer:";
        
        /// <summary>
        /// 'Subject:' is English, while the neighbouring send-dialog labels are German and also end
        /// in a colon.
        /// </summary>
        public static string mNmsSendDlg_Subject = "Subject:";
        
        public static string mNmsSendDlg_Message = "Nachricht:";
        
        public static string mNmsSendDlg_Template = "Vorlage verwenden";
        
        public static string mNmsSendDlg_Invalid = "Nicht gültige NMS bitte löschen";
        
        public static string mNmsSendDlg_TxtTemplate = "Textvorlage:";
        
        public static string mNmsSendDlg_HelpCall = "Hilferuf";
        
        /// <summary>
        /// Ends with a trailing space after the exclamation mark, so a detail appended after it,
        /// such as a length, is separated by one space.
        /// </summary>
        public static string mNmsSendDlg_MsgToBig = "Nachricht zu lange! ";
        
        public static string mNmsSendDlg_HelpCallCheck = "Als Hilferuf";
        
        public static string mNmsSendDlg_Vorlage = "NMS-Vorlage";
        
        // NmsAdrSearchDialog.java
        public static string mNmsAdrSearchDlg_Address = "Adressensuche:";
        
        public static string mNmsAdrSearchDlg_List = "Adressen:";
        
        // NmsAdrDialog.java
        public static string mNmsAdrDlg_Address = "Adresse:";
        
        public static string mNmsAdrDlg_Name = "Name:";
        
        public static string mNmsAdrDlg_Type = "Typ:";
        
        // LocSearchDialog.java
        public static string mLocSearchDlg_Search = "Suche";

		public static string mLocSearchDlg_SearchNew = "Neue Suche";
        
        public static string mLocSearchDlg_Reset = "Eingabe Löschen";

        /// <summary>
        /// Forward and back paging labels, 'Vorblättern' and 'Zurückblättern', both one word.
        /// </summary>
        public static string mLocSearchDlg_Next = "Vorblättern";

        public static string mLocSearchDlg_Prev = "Zurückblättern";
        
        public static string mLocSearchDlg_Location = "Ortsname";

        public static string mLocSearchDlg_Dir = "Ortsverzeichnis";

        public static string mLocSearchDlg_List = "Ortsliste";

        public static string mLocSearchDlg_NoResults = "Keine Treffer";
        
        // TrackManagementDialog.java
        public static string mTrackDlg_Title = "Track Verwaltung";
        
        public static string mTrackDlg_OverwriteTitle = "Frage";
        
        /// <summary>
        /// One '@' inside escaped quotes for the track name, then \n\n and a one-word question.
        /// With 'Tour1' the first line reads 'Track "Tour1" bereits vorhanden!'.
        /// </summary>
        public static string mTrackDlg_Overwrite = "Track \"@\" bereits vorhanden!\n\nÜberschreiben?";

        public static string mTrackDlg_StartTrack = "Start Track";

        public static string mTrackDlg_StartTrackName = "Name";
        
        public static string mTrackDlg_RecordTrackName = "Trackname";
        
        public static string mTrackDlg_NewTrack = "Neuer Track";
        
        public static string mTrackDlg_DrawTrack = "Track zeichnen/editieren";
        
        public static string mTrackDlg_DrawTrackDetail = "Startet den Zeichenmodus für einen neuen Track.";
        
        /// <summary>
        /// The bracketed note says a point with an empty name is not saved. That rule lives in the
        /// text only.
        /// </summary>
        public static string mTrackDlg_NewTrackName = "Name (Wenn leer, wird der Punkt nicht gespeichert)";
        
        public static string mTrackDlg_AddPoint = "Punkt hinzufügen";
        
        public static string mTrackDlg_EditPoint = "Punkt bearbeiten";
        
        public static string mTrackDlg_ShowPoint = "Punkt anzeigen";
        
        public static string mTrackDlg_AppendTrack = "Track fortsetzen";
        
        public static string mTrackDlg_AddPointDesc = "Beschreibung";
        
        public static string mTrackDlg_BackupWarning = "Warnung diese Operation kann Deine NMS Datenbank neu Laden bzw. Sichern oder löschen";

        public static string mTrackDlg_StopTrack = "Stop Track";

        public static string mTrackDlg_OpenTrack = "Track öffnen";

        public static string mTrackDlg_CloseTrack = "Track schließen";

        public static string mTrackDlg_AppendSpur = "Willst du die Daten aus der Spur in den Track übernehmen?";

        /// <summary>
        /// One '@' inside escaped quotes for the last track's name, and the whole text is a yes/no
        /// question.
        /// </summary>
        public static string mTrackDlg_LastTrack = "Letzen Track \"@\" fortsetzen?";

        public static string mTrackDlg_AlreadyLoaded = "Die Touren-Karten wurden bereits vollständig geladen!";

        public static string mTrackDlg_SRTMAdjust = "Mit SRTM-Höhen adjustieren";

        public static string mTrackDlg_StoreAsGPX = "Als GPX Datei speichern";

        public static string mTrackDlg_StoreAsGPXProg = "Speichere Track als GPX";

        public static string mTrackDlg_ProcessProg = "Bearbeite Track...";

        public static string mTrackDlg_MirrorTrack = "Track-Richtung umkehren";

        public static string mTrackDlg_StartEndTime = "Start- und Endzeit";

        public static string mTrackDlg_MirrorTrackInfo = "Aktuellen Track spiegeln.";

        public static string mTrackDlg_SendTrackInfo = "Aktuellen Track versenden.";

        public static string mTrackDlg_NavigateToStartInfo = "Started ein extenes Strassennavi mit Zielpunkt zum Track";
        
        public static string mTrackDlg_StartTime = "Startzeit";
        
        public static string mTrackDlg_EndTime = "Endzeit";
        
        /// <summary>
        /// Recording on/off labels: 'Ein' for start and 'Beenden' (finish) rather than 'Aus' for
        /// stop.
        /// </summary>
        public static string mTrackRecordStart = "Ein";
        
        public static string mTrackRecordStop = "Beenden";

        public static string mTrackRecordAddSpurData = "Spur übernehmen";

        // Track - Routing-Menü
        
        public static string mRoutingModeName_Car = "Auto";

        /// <summary>
        /// Routing modes for bike and walking. The car mode is the field just above, with the same
        /// prefix.
        /// </summary>
        public static string mRoutingModeName_Bike = "Rad";

        public static string mRoutingModeName_Foot = "Wandern";
        
        /// <summary>
        /// The track-drawing settings are phrased as options: with routing, append points only at
        /// the end, and add turn info when routing.
        /// </summary>
        public static string mTrackDrawingSettings_UseRouting = "Mit Routing";

        public static string mTrackDrawingSettings_TrackAppendMode = "Nur Punkte am Ende anfügen";
        
        public static string mTrackDrawingSettings_AddNavPois = "Beim Routing Abbiegeinfos einfügen";
        
        /// <summary>
        /// An abbreviation ending in a period, short enough to sit in a text field as a hint.
        /// </summary>
        public static string mTrackNameTextField_Automatic = "autom.";
		
        /// <summary>
        /// Uses single quotes around the routing option and the map names, so no escapes are
        /// needed.
        /// </summary>
        public static string mTrackRoutingWarningMessage = "Achtung, die Option 'Mit Routing' funktioniert am besten unter Verwendung der Karten 'Open Street Map' oder 'Open Cycle Map'. In Verbindung mit anderen Karten stimmt das Routing nicht immer exakt.";

        public static string mTrackPane_GetRoute = "Route berechnen...";

        /// <summary>
        /// The label states '0-50m = Aus', and its Info text says values under 50 switch the alarm
        /// off. This class only holds the wording, nothing here applies the threshold, and the same
        /// text is copied literally into SoundTrackLostDescription.
        /// </summary>
        public static string mTrackPropMaxErrorDistance = "max. Fehlerdistanz in Meter 0-50m = Aus";
        
        public static string mTrackPropMaxErrorDistanceInfo = "Wenn du dich weiter als diese Distanz (in Meter) vom aktuell geöffneten Track entfernst, ertönt ein Alarmsignal. Werte unter 50m werden nicht berücksichtig und schalten den Alarm ganz aus. Zur Erkärung: Zu kleine Werte würden durch die Ungenauigkeit des GPS zu sehr häufigem Auslösen des Alarms führen.";
        
        /// <summary>
        /// The unit in the label is metres per second. As a worked figure, 10 m/s is 36 km/h, and
        /// the Info text says faster points are left out of the recording.
        /// </summary>
        public static string mTrackPropMaxSpeed = "max. Speed (m/s) für Trackaufzeichnung";

        public static string mTrackPropMaxSpeedInfo = "Trackpunkte die eine höhere Geschwindigkeit als angegeben werden bei der Aufzeichnung nicht berücksichtigt.";

        public static string mTrackProp_WaypointDistance = "Wegpunkt Markier-Distanz (Meter)";

        /// <summary>
        /// The label gives the distance in metres. The description says the nearest waypoint within
        /// it is marked and named in the info line.
        /// </summary>
        public static string mTrackProp_WaypointDistance_Desc = "Der nächste Wegpunkt der näher als diese eingestellte Entfernung ist, wird markiert und seine Bezeichnung in der Info-Zeile angezeigt";
        
        /// <summary>
        /// A distance setting in metres and a time setting in seconds for when a navigation point
        /// appears. The seconds version takes speed into account, as its description says.
        /// </summary>
        public static string mTrackProp_NavPointDistanceM = "Nav.Punkt Anzeige Distanz (Meter)";
        
        public static string mTrackProp_NavPointDistanceM_Desc = "Ab dieser Entfernung wird der Navigations-Punkt spätestens eingeblendet.";
        
        public static string mTrackProp_NavPointDistanceS = "Nav.Punkt Anzeige Distanz (Sekunden)";
        
        public static string mTrackProp_NavPointDistanceS_Desc = "Unter berücksichtigung der Geschwindikeit wird der Navigations-Punkt eingeblendet wenn du diesen in ca. dieser Zeit erreichen wirst.";
        
        // TrackSelectDialog
        public static string mTrackSelectDlg_Title = "Track auswählen";

        // LicenceManagementDialog
        public static string mLicenceMgr_Title = "Lizenz";

        public static string mLicenceMgr_Sent = "Lizenz wurde angefordert.";

        /// <summary>
        /// The Info text after this one puts 'ein' in escaped quotes, lower case, while
        /// mBooleanChoices holds 'Ein'.
        /// </summary>
        public static string mLicenceMgr_Clear = "Lizenzen wurden gelöscht.";

        public static string mLicenceMgr_ClearInfo = "Wenn du diese Eigenschaft auf \"ein\" setzt werden alle Karten Lizenzen gelöscht und du kannst Sie von einem anderen Handy neu anfordern.";

        public static string mLicences = "Lizenzen";

        public static string mLicencesWhichActive = "Informationen welche Lizenzen aktiv sind und Eingabe von Lizenzen";

        public static string mLicenceActivate = "Lizenz eingeben";

        public static string mLicencesNoLicenseFound = "Keine Lizenzen gefunden.";
        
        // PropertyViewer.java
        public static string mPropVal_Integer_TooSmall = "Ungültiger Wert \"@\"! muss größer gleich \"@\" sein.";
        
        /// <summary>
        /// Also two markers, value then limit, but 'kleiner als' means strictly smaller, so the
        /// limit itself is not allowed. Together with mPropVal_Integer_TooSmall the wording
        /// describes a range that includes its lower end and excludes its upper end.
        /// </summary>
        public static string mPropVal_Integer_TooBig = "Ungültiger Wert \"@\"! muss kleiner als \"@\" sein.";
        
        /// <summary>
        /// The second '@' is not inside quotes and follows the first after a space, so it reads as
        /// a reason joined to the rejected value.
        /// </summary>
        public static string mPropVal_Integer_Unkown = "Ungültiger Wert \"@\"! @";
        
        public static string mPropVal_Choice_Error = "Ungültiger Wert \"@\"!";
        
        // KeyAssignmentForm.java
        public static string mKeyAssign_KeyAssign = "Befehle/Tasten";

        public static string mKeyAssign_Execute = "Befehl ausführen";

        public static string mKeyAssign_AssignKey = "Taste zuweisen";

        public static string mKeyAssign_RemoveKey = "Taste entfernen";

        public static string mKeyAssign_Info = "Information";

        public static string mKeyAssign_PressKey = "Bitte Taste Drücken";

        public static string mKeyAssign_Key = "Taste";

        /// <summary>
        /// Names five reserved keys in capitals, and the \n starts the request to pick another key
        /// on its own line.
        /// </summary>
        public static string mKeyAssign_ForbiddenKey = "Die Tasten RAUF,RUNTER,LINKS,RECHTS und AUSWAHL können nicht mit anderen Funktionen belegt werden.\nBitte eine andere Taste wählen.";

        /// <summary>
        /// These key names match the five reserved keys named in mKeyAssign_ForbiddenKey, in the
        /// same order: up, down, left, right, select.
        /// </summary>
        public static string mKeyAssign_Up = "Rauf";

        public static string mKeyAssign_Down = "Runter";

        public static string mKeyAssign_Left = "Links";

        public static string mKeyAssign_Right = "Rechts";
        
        public static string mKeyAssign_Fire = "Auswahl";

        public static string mKeyAssign_Menue1 = "Menü1";

        public static string mKeyAssign_Menue2 = "Menü2";

        public static string mKeyAssign_KeyNo = "Keine Taste";
        
        // TrackStatistic 
        public static string mTrackStatistic_TrackStatistic = "Track (aktuell geöffnet)";

        /// <summary>
        /// This label and mTrackStatistic_TrackStatistic differ only in the bracketed state: open
        /// ('aktuell geöffnet') against recording ('in Aufzeichnung').
        /// </summary>
        public static string mRecordingStatistic_RecordingStatistic = "Track (in Aufzeichnung)";

        public static string mTrackStatistic_Settings = "Einst.";

        public static string mTrackStatistic_TrackInfo = "Track Info";

        public static string mTrackStatistic_TrackDistance = "Track Distanz";

        public static string mTrackStatistic_Height = "Höhe";

        /// <summary>
        /// Both unit labels put the unit in brackets before a colon, metres for height and hours
        /// for duration.
        /// </summary>
        public static string mTrackStatistic_HeightM = "Höhe(m):";

        public static string mTrackStatistic_Duration = "Dauer";

        public static string mTrackStatistic_DurationHours = "Dauer(h):";
        
        public static string mTrackStatistic_Length = "Länge";
        
        public static string mTrackStatistic_Width = "Breite";
        
        public static string mTrackStatistic_Heightmeters = "Höhenm.";
        
        public static string mTrackStatistic_Speed = "Geschw.";
        
        public static string mTrackStatistic_Time = "Zeit";
        
        public static string mTrackStatistic_RecordingTrackLengthAlt = "Höhenm.";
        
        public static string mTrackStatistic_AltName = "Höhenver.";
        
        public static string mTrackStatistic_AltModel = "Höhenverlauf";
        
        /// <summary>
        /// Recording control labels: start, pause, resume and stop. 'WP+' in the last of them is a
        /// short add-waypoint label.
        /// </summary>
        public static string mTrackRecording_RecordStart = "Start";
        
        public static string mTrackRecording_RecordPause = "Pause";
        
        public static string mTrackRecording_RecordResume = "Fortsetzen";
        
        public static string mTrackRecording_RecordStop = "Stop";
        
        public static string mTrackRecording_AddWaypoint = "WP+";
        
        public static string mTrackRecording_AddTrackNameHint = "Track-Name eingeben";

        public static string mTrackRecording_WithFilter = "mit Filter";
        
        public static string mNavPoi_GroupTitle = "Navigation Info";

        public static string mNavTitle = "Navigationstyp";

        /// <summary>
        /// Both fields hold 'Keine'. The label and its description are separate, so either can be
        /// reworded alone.
        /// </summary>
        public static string mNavNo = "Keine";

        public static string mNavNo_Desc = "Keine";

        public static string mNavTurnLeft = "Links abbiegen";

        public static string mNavTurnLeft_Desc = "Hinweis links abzubiegen";

        public static string mNavTurnRight = "Rechts abbiegen";

        public static string mNavTurnRight_Desc = "Hinweis rechts abzubiegen";

        /// <summary>
        /// The numbered turn labels start with '1.' or '2.'. Each description says which of two
        /// possible turns is meant.
        /// </summary>
        public static string mNavTurnLeft1 = "1. Links abbiegen";

        public static string mNavTurnLeft1_Desc = "Links abbiegen die Erste von 2 Möglichkeiten.";

        public static string mNavTurnLeft2 = "2. Links abbiegen";

        public static string mNavTurnLeft2_Desc = "Links abbiegen die Zweite von 2 Möglichkeiten.";

        public static string mNavTurnRight1 = "1. Rechts abbiegen";

        public static string mNavTurnRight1_Desc = "Rechts abbiegen die Erste von 2 Möglichkeiten.";

        public static string mNavTurnRight2 = "2. Rechts abbiegen";

        public static string mNavTurnRight2_Desc = "Rechts abbiegen die Zweite von 2 Möglichkeiten.";
        
        public static string mNavQuickInsertList_Title = "Nav.Punkt einfügen";
        
        /// <summary>
        /// Statistic display options named by what they show: length, height metres,
        /// distance/height, speed, time.
        /// </summary>
        public static string mTrackStatistic_Prop_ShowTrackLength = "Track-Länge";
        
        public static string mTrackStatistic_Prop_ShowTrackHeight = "Track-Höhenmeter";
        
        public static string mTrackStatistic_Prop_ShowWeg = "Weg/Höhenmeter";
        
        public static string mTrackStatistic_Prop_ShowSpeed = "Geschwindigkeit";
        
        public static string mTrackStatistic_Prop_ShowTime = "Zeit";
        
        // TrackMap.java
        public static string mTrackDraw_StartPoint = "Ersten Punkt zeichnen";
        
        /// <summary>
        /// Drawing prompts: the first point, then next point or delete, then clear or edit a point.
        /// </summary>
        public static string mTrackDraw_NextPoint = "Nächsten Punkt zeichnen/löschen";
        
        public static string mTrackDraw_ClearPoint = "Punkt löschen";
        
        public static string mTrackDraw_EditPoint = "Punkt editieren/löschen";
        
        /// <summary>
        /// Sport names, one field per sport, mostly German words, with some English ones such as
        /// 'Nordic Walking' and 'Snowboard'.
        /// </summary>
        public static string mSportsWandern = "Wandern";

        public static string mSportsMountainbiken = "Mountainbiken";

        public static string mSportsRadfahren = "Radfahren";

        public static string mSportsSkitouren = "Skitouren";

        public static string mSportsNordicWalking = "Nordic Walking";

        public static string mSportsReiten = "Reiten";

        public static string mSportsRodeln = "Rodeln";

        public static string mSportsSchneeschuh = "Schneeschuh";

        public static string mSportsSnowboard = "Snowboard";

        public static string mSportsKlettern = "Klettern";

        public static string mSportsKlettersteig = "Klettersteig";
        
        public static string mSportsRunning = "Laufen";
        
        /// <summary>
        /// Three fitness levels from very sporty to unsporty, as separate fields with no array
        /// order.
        /// </summary>
        public static string mFitnessSehrSportlich = "Sehr Sportlich";
        
        public static string mFitnessSportlich = "Sportlich";
        
        public static string mFitnessUnsportlich = "Unsportlich";

        /// <summary>
        /// Search origin choices: current map position, current GPS position, last GPS position,
        /// and last position before GPS.
        /// </summary>
        public static string mSearchModeAktuelleKartenPos = "Aktuelle Karten-Position";

        public static string mSearchModeAktuelleGpsPos = "Aktuelle GPS-Position";

        public static string mSearchLastGPSPosition = "Letzte Position (GPS)";

        public static string mSearchLastScrollPosition = "Letzte Position (vor GPS)";

        public static string mSearchModeTourenName = "Tourenname";

        public static string mSearchModeOrtsName = "Ortsname";

        /// <summary>
        /// Three tour-service texts: the hint, the activation title, and two choices, without
        /// activation (and without track) or with activation.
        /// </summary>
        public static string mTourenServiceActivateHint = "Sie haben eine ausgegraute Tour geladen, für diese wird ohne Aktivierung des Tourenservice der Track auf der Karte nicht angezeigt.";

        public static string mTourenServiceActivate = "Tourenservice-Aktivierung";

        public static string mTourenServiceWOActivation = "ohne Aktivierung(und ohne Track)";

        public static string mTourenServiceWActivation = "mit Aktivierung";
        
        /// <summary>
        /// The lower-case difficulty words begin with 'egal' (any), followed by easy, medium and
        /// hard.
        /// </summary>
        public static string mDifficultyEgal = "egal";
        
        public static string mDifficultyLeicht = "leicht";
        
        public static string mDifficultyMittel = "mittel";
        
        public static string mDifficultySchwer = "schwer";
        
        /// <summary>
        /// Distance choices written with a space before 'km': 5, 20, 50 and 100.
        /// </summary>
        public static string mDifficulty5km = "5 km";
        
        public static string mDifficulty20km = "20 km";
        
        public static string mDifficulty50km = "50 km";
        
        public static string mDifficulty100km = "100 km";
        
        /// <summary>
        /// Duration choices: the first three read 'bis' (up to) 1h, 2h and 4h, and the last covers
        /// everything above 4 hours.
        /// </summary>
        public static string mDifficulty1h = "bis 1h";
        
        public static string mDifficulty2h = "bis 2h";
        
        public static string mDifficulty4h = "bis 4h";
        
        public static string mDifficulty4hmore = "mehr als 4h";
        
        /// <summary>
        /// Sort criteria: name, difficulty, height metres and experience value.
        /// </summary>
        public static string mSortName = "Name";
        
        public static string mSortDifficulty = "Schwierigkeit";
        
        public static string mSortHohe = "Höhenmeter";
        
        public static string mSortErlebnis = "Erlebniswert";

        public static string mPositionShort = "Pos.";
        
        public static string mPositionInfos = "Positionsinfos:";
        
        public static string mFlag = "Flag";
        
        public static string mSatellites = "Satelliten";

        public static string mPraezision = "Präzision";
        
        public static string mHelpSendVoting = "Bewertung";
        
        public static string mHelpSendVotingDetail = "Gefällt Dir ape@map, wir freuen uns über Deine Bewertung";
        
        public static string mHelpDoku = "Dokumentation & Funktionen";
        
        public static string mHelpDokuDetail = "Die Dokumentation steht online zu Verfügung";

        public static string mHelpSendError = "Fehlerdatei senden";
        
        public static string mHelpSendErrorDetail = "Wenn's Probleme gibt, dann sende uns diese Info mit einer kurzen Beschreibung";

        public static string mHelpUSBConnect = "PC Verbindung über USB";

        public static string mHelpUSBConnectDetail = "Verbinden Sie ihr Mobile via USB Kabel mit dem PC. Stellen Sie gegebenenfalls auf MTP Verbindung um. Mehr Infos finden unter Dokumentation & Funktionen.";

        public static string mHelpOfflineMaps = "Download von offline Karten und Vektorkarten";

        public static string mHelpOfflineMapsDetail = "Offline Karten und Vektorkarten Downloads finden Sie im Festplattensymbol unter 'Karten speichern:Gesamt'.\nDer Download großer Karten (über 1GB) kann über mehrere Stunden dauern, abgebrochene Downloads können später fortgesetzt werden.";
        
        public static string mHelpAbout = "Über ape@map";
        
        public static string mHelpVersionInfo = "Versionsinfos";

        public static string mHelpFTPConnect = "PC Verbindung über FTP";

        public static string mHelpFTPConnectDetailAndroid = "Zum Übertragen von Daten über das Netzwerk (WLAN, Tethering).";

        public static string mHelpFTPConnectDetailApple = "Zum Übertragen von Daten über das Netzwerk (WLAN, Persönlicher Hotspot).";
        
        public static string mHelpFTPConnectDetail = "Der Datenabgleich funktioniert nur, wenn dein PC und dein Handy über ein Wlan miteinander verbunden sind.\nDu kannst nun auf dein Handy über FTP unter folgender Adresse zugreifen:";
        
        public static string mHelpFTPConnectHint = "\nHinweis: Die Applikation muss im Vordergrund bleiben, sonst trennt das Telefon die Verbindung. (Automat. Bildschirm Abschalten ist daher deaktiviert)";
        
        public static string mHelpFTPStartServer = "Starte Server...";
        
        public static string mHelpFTPNoNetwork = "Kein gültiges Netzwerk";
        
        public static string mHelpFTPNoNetworkDetail = "Es wurde kein gültiges Netzwerk gefunden, wahrscheinlich ist dein Telefon nicht mit einem WLan verbunden.";

        public static string mWaypoints = "Wegpunkte";

        public static string mWaypointsNone = "Keine Wegpunkte";
        
        public static string mWaypointsInfo = "Anzeigen der Wegpunktliste";
        
        // Wegpunkte
        public static string mWaypoints_SearchMode = "Suchumkreis";

        public static string mWaypoints_SearchMode_Description = "Suchumkreis für Wegpunkte (aus dem globalen Wegpunkt Speicher). Bei \"nur vom Track\" werden keine Punkte des globalen Wegpunktspeichers abgefragt. Bei großen Umkreisen kann dieser Wert die Performance negativ beeinflussen.";

        /// <summary>
        /// Five entries: 0 'Aus', 1 'Nur vom Track' (track only), and 2 to 4 radii of 10, 20 and 50
        /// km. The radius doubles from 10 to 20 and then rises to 50, so the steps are not even.
        /// </summary>
        public static string[] mWaypoints_SearchMode_Values = new string[] {
            "Aus",
            "Nur vom Track",
            "10km",
            "20km",
            "50km"};

        public static string mWaypoints_AutoPopupMode = "automatisch  öffnen";

        public static string mWaypoints_AutoPopupMode_Description = "Legt fest, ob Wegpunkte automatisch geöffnet werden sollen (siehe \"automatisch öffnen Distanz\")";

        /// <summary>
        /// Three entries: 0 'Aus', 1 'Navi-Punkte' (navigation points only), 2 'Immer' (always).
        /// </summary>
        public static string[] mWaypoints_AutoPopupMode_Values = new string[] {
            "Aus",
            "Navi-Punkte",
            "Immer"};
        
        public static string mWaypoints_AutoPopupDistanz = "automatisch  öffnen: Distanz";

        public static string mWaypoints_AutoPopupDistanz_Description = "Legt die Distanz fest, innerhalb der Wegpunkte automatisch geöffnet werden.";

        /// <summary>
        /// Five distances in rising order: 10m, 50m, 100m, 500m and 1km. The last changes unit, so
        /// 1km stands for 1000 m, twice the 500m before it.
        /// </summary>
        public static string[] mWaypoints_AutoPopupDistanz_Values = new string[] {
            "10m",
            "50m",
            "100m",
            "500m",
            "1km"};
        
        public static string mWaypoints_AutoCloseMode = "automatisch  schließen";

        public static string mWaypoints_AutoCloseMode_Description = "Legt fest wann Wegpunkte, die durch \"automatisch öffnen\" geöffnet wurden, wieder geschlossen werden";

        /// <summary>
        /// 0 'Aus', then 5s, 10s, 30s and 60s. Index 4 is one minute, twelve times index 1.
        /// </summary>
        public static string[] mWaypoints_AutoCloseMode_Values = new string[] {
            "Aus",
            "5s",
            "10s",
            "30s",
            "60s"};

        public static string mWmList_Options = "Optionen";

        /// <summary>
        /// The square brackets around 'Taste drücken' are part of the text, not a marker.
        /// </summary>
        public static string mTrack_InfoText = "Für Details [Taste drücken]";

        public static string mZoomLoad_InfoText = "Alle Zoomstufen für die geöffnente Tour offline speichern?";
        
        // Tourensuche
        public static string mLoadNetMap = "Es liegen noch keine Netzkarten am Handy vor welche für den Tourenservice notwendig sind. Mit der Option 'Ok' werden diese jetzt ONLINE geladen.";
        
        /// <summary>
        /// Uses single quotes around the option name 'Ohne Netz', unlike the escaped double quotes
        /// used in other texts.
        /// </summary>
        public static string mOlineOfflineMap = "Hinweis: bei der Option 'Ohne Netz' können nur bereits vorgeladene Touren offline verwendet werden.";
        
        public static string mMultiPOIs = "Mehrere Orte gefunden, bitte einen auswählen";

        // Error Messages
        public static string mDelMap = "Die aktuell verwendete Karte kann nicht gelöscht werden!";

        public static string mMapBadDisplaySize = "Die aktuelle Karte unterstützt nicht die Displayabmessungen!";
        
        public static string mSecLicActivation = "Für die Lizenz-Aktivierung wird eine sichere und verschlüsselte Verbindung aufgebaut.";
        
        public static string mLicenseProvider_Canceled = "Abgebrochen!";

        public static string mAutoTrackName = "Auto Trackname...";

        /// <summary>
        /// In this group each text begins with the same four digits as its field name, followed by
        /// a space. The code can therefore be read from the message alone, e.g. mError_0012 starts
        /// with '0012'.
        /// </summary>
        public static string mError_0001 = "0001 registerComponent(\"@\") failed, already registered!";

        /// <summary>
        /// One '@' inside escaped quotes for the map name. Some errors are German and some English,
        /// as their texts show.
        /// </summary>
        public static string mError_0002 = "0002 Öffnen der Karte \"@\" fehlgeschlagen!";

        public static string mError_0003 = "0003 ape@map NavBrowser konnte nicht erzeugt werden!";

        public static string mError_0004 = "0004 ape@map Start fehlgeschlagen!";

        public static string mError_0005 = "0005 Save NMS failed!";

        public static string mError_0006 = "0006 Open MapManagementDialog failed!";

        public static string mError_0007 = "0007 Open GpsManagementDialog failed!";

        public static string mError_0008 = "0008 Open TrackManagementDialog failed!";

        public static string mError_0009 = "0009 Open NmsManagementDialog failed!";

        public static string mError_0010 = "0010 Open PropertiesDialog failed!";

        public static string mError_0011 = "0011 Open AboutDialog failed!";

        /// <summary>
        /// The '@' sits inside escaped quotes within the method call shown in the text.
        /// </summary>
        public static string mError_0012 = "0012 NavBrowserApplication.getDirectory(\"@\") Unkown directory!";

        /// <summary>
        /// One '@' after 'timeoutvalue: ', which reads as the timeout value. mError_0016 has the
        /// same form for the service search.
        /// </summary>
        public static string mError_0013 = "0013 Device search timeout, timeoutvalue: @";

        public static string mError_0014 = "0014 Failed to get FriendlyName";

        public static string mError_0015 = "0015 createReader() - no service found!";

        public static string mError_0016 = "0016 Service search timeout, timeoutvalue: @";

        public static string mError_0017 = "0017 Verbinden mit GPS fehlgeschlagen!";

        public static string mError_0018 = "0018 Connect to GPS emulator failed!";

        public static string mError_0019 = "0019 Trennen vom GPS Gerät fehlgeschlagen!";

        public static string mError_0020 = "0020 Suche nach GPS Geräten fehlgeschlagen!";

        public static string mError_0021 = "0021 Konnte Datei nicht öffnen! \"@\"";
        
        public static string mError_0022 = "0022 Property \"@\" expects a String as argument!";

        public static string mError_0023 = "0023 Property \"@\" not found!";
        
        public static string mError_0024 = "0024 createReader - No reader found.";

        public static string mError_0025 = "0025 GpsReceiver creation propertie(s) failed! @";
        
        public static string mError_0026 = "0026 Schon verbunden!";

        public static string mError_0027 = "0027 createProtocolHandler() - not implemented";
        
        public static string mError_0028 = "0028 Thread was already started!";
        
        /// <summary>
        /// One '@' after 'Versuche: ' for the number of attempts, then \n\n and advice to restart
        /// the phone and the app.
        /// </summary>
        public static string mError_0029 = "0029 Verbinden mit dem GPS fehlgeschlagen! Versuche: @\n\nBitte schalten Sie ihr Mobiltelefon aus und wieder ein und starten dann ape@map erneut.";

        /// <summary>
        /// Two '@' markers: the index first, then after 'max: ' the upper bound. With 7 and 5 the
        /// text ends '... index out of bounds! 7 max: 5'.
        /// </summary>
        public static string mError_0030 = "0030 CoordinateDialog::addEntry() index out of bounds! @ max: @";

        // GpsManagementDialog.java
        public static string mError_0031 = "0031 Ungültige Breite: @";

        public static string mError_0032 = "0032 Ungültige Länge: @";

        // WaypointListDialog.java
        public static string mError_0033 = "0033 Add point failed!";

        // MapManagementDialog.java
        public static string mError_0034 = "0034 Delete file failed!";

        // NavBrowserFileDialog.java
        public static string mError_0035 = "0035 Creating directory failed!";

        // NavBrowserFileDialog.java
        public static string mError_0036 = "0036 Copy/Cut failed!";

        // NavBrowswerFileDialog.java
        public static string mError_0037 = "0037 This operation is currently not supported for directories!";

        // NavBrowswerFileDialog.java
        public static string mError_0038 = "0038 Paste failed!";

        // NavBrowserFileDialog.java
        public static string mError_0039 = "0039 Rename failed!";
        
        // util/FileList.java
        public static string mError_0040 = "0040 \"@\" is not a directory!";

        // util/FileList.java
        public static string mError_0041 = "0041 \"@\" does not exist!";

        // util/FileList.java
        public static string mError_0042 = "0042 Opening directory \"@\" failed!";
        
        // GUI/CoordinateDialog.java
        public static string mError_0043 = "0043 show - display == null, did you forget to call \"GuiMaster.setDisplay(...)\"?";

        public static string mError_0044 = "0044 hide - display == null, did you forget to call \"GuiMaster.setDisplay(...)\"?";

        // PropertyViewerMe.java
        public static string mError_0045 = "0045 Failed to create PropertyViewerMe!";

        public static string mError_0046 = "0046 Removing property @ failed!";

        public static string mError_0047 = "0047 Edit Property \"@\" failed!";
        
        /// <summary>
        /// Three '@' markers in order: property name, value, and after '\nError: ' the error text.
        /// For property 'a', value 'b' and error 'c' the first line reads 'Setting property "a" to
        /// value "b" failed!' and the second 'Error: c'.
        /// </summary>
        public static string mError_0048 = "0048 Setting property \"@\" to value \"@\" failed!\nError: @";
        
        public static string mError_0049 = "0049 File Not found: \"@\"!";
        
        public static string mError_0050 = "0050 Directory already exists: \"@\"";
        
        public static string mError_0051 = "0051 Rename directory \"@\" failed!\nDirectory not found!";
        
        // GPS/MapCanvas.java
        public static string mError_0052 = "0052 Invalid latitude: @";

        public static string mError_0053 = "0053 Invalid longitude: @";

        public static string mError_0054 = "0054 Calibration failed (RS Write Error)";

        public static string mError_0055 = "0055 set map Anchor failed!";

        public static string mError_0056 = "0056 InfoPane - Creating properties failed!";

        public static string mError_0057 = "0057 set map Anchor failed!";
        
        // Map.java
        public static string mError_0058 = "0058 MapAtlas.reload() - Root must be a diretory!";

        public static string mError_0059 = "0059 setAnchor failed!";

        public static string mError_0060 = "0060 Set Location falied";

        public static string mError_0061 = "0061 Map paint failed!";

        public static string mError_0062 = "0062 reload() - requires a valid mMapPath!";

        public static string mError_0063 = "0063 Write MapDescriptor to RS failed";

        public static string mError_0064 = "0064 No valid MapDescriptor id";

        public static string mError_0065 = "0065 Load MapDescriptor from RS failed";

        public static string mError_0066 = "0066 Reload failed!";
        
        // TiledRasterMap.java
        public static string mError_0067 = "0067 Filename \"@\" isn't parseable for tiled image - ";

        public static string mError_0068 = "0068 No tiled images found";

        public static string mError_0069 = "0069 Path doesn't exist";

        public static string mError_0070 = "0070 Tiledimage \"@\" dosen't exist.";

        public static string mError_0071 = "0071 loadImage failed!";

        public static string mError_0072 = "0072 set map Anchor failed!";

        // NMS.cs
        public static string mError_0073 = "0073 NMS Unbekannter MimeType: \"@\"";

        public static string mError_0074 = "0074 NMS Sender isn't initialized";
        
        public static string mError_0075 = "0075 Lade NMS store @";

        public static string mError_0076 = "0076 Speicher NMS @";

        public static string mError_0077 = "0077 Konnte NMS store nicht öffnen";

        public static string mError_0078 = "0078 Positionieren fehlgeschlagen!";

        public static string mError_0079 = "0079 NMS Send Error";

        public static string mError_0080 = "0080 NMS Save Error";

        // NmeaHandler.cs
        public static string mError_0081 = "0081 readGpsInformation() - mReader==null";

        public static string mError_0082 = "0082 readGpsInformation - too many invalid sentences! @";

        public static string mError_0083 = "0083 Invalid hhmmss string: \"@\"";

        public static string mError_0084 = "0084 Invalid direction character: '@'";

        // Track.cs
        public static string mError_0085 = "0085 Track::checkType(@) Invalid Type!";

        /// <summary>
        /// Two markers: the requested number after 'nr=' and the maximum after 'max:' and two
        /// spaces.
        /// </summary>
        public static string mError_0086 = "0086 getTrackPoint(nr=@) argument out of range, max:  @";

        public static string mError_0087 = "0087 Track.save() - track name == null!";

        public static string mError_0088 = "0088 Saving a track, which was loaded with preview is not allowed!";

        public static string mError_0089 = "0089 Illegal token in start section \"@\"";

        public static string mError_0090 = "0090 Track.sectiontype2str(@)";

        // TrackHandler.cs
        public static string mError_0091 = "0091 Autosave failed!";

        public static string mError_0092 = "0092 Start track failed!";

        public static string mError_0093 = "0093 Stop track failed!";

        public static string mError_0094 = "0094 Open track failed!";

        public static string mError_0095 = "0095 Track is empty!";

        public static string mError_0096 = "0096 Open track failed!";

        public static string mError_0097 = "0097 Creating track select dialog failed!";

        public static string mError_0098 = "0098 Add point failed!";
        
        public static string mError_0099 = "0099 Open PropertiesDialog failed!";
        
        public static string mError_0100 = "0100 Track - Creating properties failed! ";
        
        public static string mError_0101 = "0101 TrackPoint - str==null";

        public static string mError_0102 = "0102 TrackPoint(\"@\") no part found!";

        /// <summary>
        /// The text expects a vector of 2 to 4 dimensions. The '@' marks the value that failed to
        /// parse.
        /// </summary>
        public static string mError_0103 = "0103 Trackpoint - \"@\" not a vector with 2-4 dimensions!";

        // ApeMapRecordStore.cs
        public static string mError_0104 = "0104 Could not create application directory!";

        public static string mError_0105 = "0105 Could not open filesystem root @";

        public static string mError_0106 = "0106 Root is not a directory? @";

        public static string mError_0107 = "0107 (2)Could not open filesystem root @";

        public static string mError_0108 = "0108 createDirectory(@) a file with the same name already exists!";

        public static string mError_0109 = "0109 Bild kann nicht geladen werden (zu wenig Arbeitsspeicher)";

        public static string mError_0110 = "0110 Image dosen't exist.";

        public static string mError_0111 = "0111 Inputstream must not be null!";

        public static string mError_0112 = "0112 load(FileConnection) - fc==null";

        public static string mError_0113 = "0113 Mapdescriptor(\"@\") does not exist anymore, Please reload.";

        public static string mError_0114 = "0114 Mapdescriptor(\"@\") Could not open InputStream!";

        public static string mError_0115 = "0115 Mapdescriptor(\"@\") ";

        public static string mError_0116 = "0116 load(file_name) - file_name==null!";
        
        // com.ape@map.licence.LicenseManager.cs
        public static string mError_0117 = "0117 Karte wurde für ein anderes Telefon erzeugt!";

        public static string mError_0118 = "0118 ContentKey konnte nicht erzeugt werden!";

        public static string mError_0119 = "0119 ape@map benötigt beim ersten Start eingeschaltenes Bluetooth.\nBitte schalte Bluetooth ein und starte dann erneut.";

        public static string mError_0120 = "0120 ??";

        public static string mError_0121 = "0121 This operation is on an existing Track not possible!";

        public static string mError_0122 = "0122 Dein Telefon unterstützt nicht alle erofderlichen Java APIs!\nJSR75,JSR82,JSR120(205), tut uns leid.";

        public static string mError_0123 = "0123 Bitte Programmrechte vor dem Start setzen!\n Hinweise dazu findest Du unter www.mapvendor.example/rights.shtml \n\nProgramm beenden?";
        
        public static string mError_0124 = "0124 Karte zu groß!\nNicht kommerzielle Version ist beschränkt auf Karten der Größe @x@.";
        
        public static string mError_0125 = "0125 Deine Lizenz für ape@map ist abgelaufen, bitte hole dir eine neue version von www.mapvendor.example!";

        public static string mError_0126 = "0126 Ungültiger TrackPunkt! (binary)";

        public static string mError_0127 = "0127 Ungültiger TrackPunkt! (string)";
        
        public static string mError_0128 = "0128 Öffnen der Karte \"@\" aus Atlas fehlgeschlagen!";
        
        public static string mError_0129 = "0129 Kein verfügbarer NMS Server!\nBitte unter \"Einstellungen\" => \"Kommunikation\" => \"NMS verwenden\" auf \"ein\" setzen!";
        
        public static string mError_0130 = "0130 Erzeugen des LicenseManager fehlgeschlagen!";
        
        public static string mError_0131 = "0131";

        /// <summary>
        /// Two markers, the map name in quotes and a number after 'Nr.', then \n\n, an explanation
        /// and a closing yes/no question.
        /// </summary>
        public static string mError_0132 = "0132 Du hast noch keine Lizenz für \"@\" (Nr.@)!\n\nUm eine Lizenz zu erhalten musst du eine Lizenz anfordern (via SMS).\nLizenz jetzt anfordern?";

        public static string mError_0133 = "0133 Du hast noch keine Lizenz für \"@\"!\n\nDiese (freie) ape@map Version unterstützt keine  Lizenzen. Bitte besuche doch www.mapvendor.example und erfahre mehr.";

        public static string mError_0134 = "0134 Du hast noch keine Lizenz. Bitte öffne zuerst die dazugehörige Karte um eine Lizenz zu beantragen!";

        public static string mError_0135 = "0135 Senden der Lizenz Anforderung fehlgeschlagen!";

        public static string mError_0136 = "0136 Keine Lizenz gefunden!";

        public static string mError_0137 = "0137 Lizenzen Freigabe fehlgeschlagen.\nBitte wende dich an support@mapvendor.example";

        public static string mError_0138 = "0138 Lizenzen Freigabe fehlgeschlagen.\nMax Anzahl erreicht.\nBitte wende dich an support@mapvendor.example";
        
        public static string mError_0139 = "0139 Lizenz erfolgreich freigegeben.\nSie können die Lizenz nun von einem anderen Telefon anfordern!";
        
        public static string mError_0140 = "0140 Start Gruppen Kontrolle fehlgeschlagen!";
        
        public static string mError_0141 = "0141 Du startest ape@map nun zum ersten Mal.\nIm Folgenden wirst du von deinem Telefon gefragt, ob du verschieden Zugriffe erlauben willst.\nBitte immer mit \"Ja\" bzw. \"Ja immer\" antworten.";
        
        public static string mError_0142 = "0142 Profil laden fehlgeschlagen!";

        public static string mError_0143 = "0143 Profil speichern fehlgeschlagen!";
        
        public static string mError_0144 = "0144 Senden an Heli fehlgeschlagen!";
        
        public static string mError_0145 = "0145 Nur die Position von eingegangenen Nachrichten kann an den Heli gesandt werden!";
        
        public static string mError_0146 = "0146 Keine Heli TelefonNr zum Versenden vorhanden!";
        
        public static string mError_0147 = "0147 Lizenz freigeben fehlgeschlagen!";
        
        public static string mError_0148 = "0148 Keine Lizenzen vorhanden!";

        public static string mError_0149 = "0149 Track Dokument öffnen fehlgeschlagen!";

        public static string mError_0150 = "0150 Öffnen des Waypoint Dokuments fehlgeschlagen!";
        
        public static string mError_0151 = "0151 Ungültige UTM Coordinate!";
        
        public static string mError_0152 = "0152 Kein Wert eingegeben!";
        
        /// <summary>
        /// These coordinate-format messages give minimum lengths and examples: at least 5
        /// characters for 'DD:MM:SS' and 'DD:MM.MMMMM', and at least 7 for 'DD:MM:SS.SSSS'. The
        /// example '471214' has 6 characters, and '471214.0' has 8.
        /// </summary>
        public static string mError_0153 = "0153 \"Im Koordinaten-Format \"DD:MM:SS\" kannst du kein Dezimaltrennzeichen verwenden, bitte verwende das Format \"DD:MM:SS.SSS\"";
        
        public static string mError_0154 = "0154 \"Im Koordinaten-Format \"DD:MM:SS.SSS\" bitte für die Sekunden ein Dezimaltrennzeichen eingegeben.";
        
        public static string mError_0155 = "0155 \"Eine Koordinate im Koordinaten-Format \"DD:MM:SS\" muss mindestens 5 Zeichen lang sein. z.B.: 471214";
        
        public static string mError_0156 = "0156 \"Im Koordinaten-Format \"DD:MM.MMMMM\" bitte für die Sekunden ein Dezimaltrennzeichen eingegeben. z.B.: 4712.14";

        public static string mError_0157 = "0157 \"Eine Koordinate im Koordinaten-Format \"DD:MM.MMMMM\" muss mindestens 5 Zeichen lang sein. z.B.: 4712.14";

        public static string mError_0158 = "0158 \"Eine Koordinate im Koordinaten-Format \"DD:MM:SS.SSSS\" muss mindestens 7 Zeichen lang sein. z.B.: 471214.0";

        public static string mError_0159 = "0159 Online Suche nach Touren fehlgeschlagen. Bitte prüfe deine Netzverwbindung(z.B. kein APN aktiv?).";

        public static string mError_0160 = "0160 Lokale Suche nach Touren fehlgeschlagen. Eventuell ist deine Speicherkarte nicht verfügbar. (Handy darf nicht mit PC verbunden sein)";

        public static string mError_0161 = "Herunterladen der Daten abgebrochen.";

        public static string mError_0162 = "0162 Entweder ein Fehler mit deiner Netzwerkverbindung, oder nicht genügend Speicherplatz auf der Speicherkarte verfügbar.";

        public static string mError_0163 = "0163 Keine Passende Karte gefunden. Du arbeitest mit einer Vorabversion des Tourenservice. In dieser sind nur Karten von Österreich und der Bodenseeregion integriert.\nAb 09/2010 wird die finale Version verfügbar sein.";

        public static string mError_0164 = "0164 Fehler beim Lizenz beziehen!";

        /// <summary>
        /// Ends in an opening escaped quote after two spaces, so the command name joined on follows
        /// the quote directly and the closing quote has to come with the joined text.
        /// </summary>
        public static string mError_0165 = "0165 Beim Ausführen von  \"";

        public static string mError_0166 = "0166 Bitte stelle sicher, dass \"Einstellungen=>Kommunikation=>NMS verwenden\" auf  \"ein\" gesetzt ist, und dass die Programmrechte korrekt gesetzt sind.";
        
        public static string mError_0167 = "0167 Fehlerhafte Eingabe!";

        /// <summary>
        /// One '@' inside escaped quotes for the name of the field that needs a value.
        /// </summary>
        public static string mError_0168 = "0168 Bitte wähle für \"@\" einen Wert aus!";

        public static string mError_0169 = "0169 Es ist keine Netzwerkverbindung vorhanden. Das Routing benötigt eine Internetverbindung!";

        public static string mError_0170 = "0170 Fehler beim Ändern des Tracknamens!";

        public static string mError_0171 = "0171 Für das automatische Bestimmen des Tracknamens wird aus deiner aktuellen Position auf der Karte eine Adresse ermittelt. Dazu wird ein Online-Service genutzt, daher ist diese Funktion nur verfügbar, wenn eine Internetverbindung vorhanden ist.\n\nDu hast zur Zeit keine Internetverbindung.";

        public static string mError_0172 = "0172 Für das automatische Bestimmen des Tracknamens wird aus deiner aktuellen Position auf der Karte eine Adresse ermittelt. Es konnte keine aktuelle Position ermittelt werden, hast du eine Karte geöffnet?";

        /// <summary>
        /// Quotes the setting as 'Nur Punkte am Ende einfügen', while
        /// mTrackDrawingSettings_TrackAppendMode reads 'anfügen'. The two are separate strings.
        /// </summary>
        public static string mError_0173 = "0173 Routing ist nur möglich mit \"Nur Punkte am Ende einfügen\" Routing wurde deaktiviert.";

        public static string mError_0174 = "0174 Keine weiteren \"Rückgängig\" Schritte verfügbar.";

        public static string mError_0175 = "0175 Fehler beim Verwenden des automatisch generierten Tracknamens.";

        public static string mError_0176 = "0176 Suchefehler (Ortsdaten können nicht gelesen werden)";

        public static string mError_0177 = "0177 Operation fehlgeschlagen!";

        public static string mError_0178 = "0178 Es versuchen gerade zu viele Benutzer Karten-Dateien herunterzuladen, bitte probiere es etwas später noch einmal.";

        /// <summary>
        /// Ends with 'Fehler: ' and a trailing space, so an appended error detail follows the colon
        /// after one space.
        /// </summary>
        public static string mError_0179 = "0179 Beim Download ist ein Fehler aufgetreten. Bitte probiere es noch einmal, wenn der Fehler bestehen bleibt, wende dich bitte an support@mapvendor.example. Fehler: ";

        public static string mError_0180 = "0180 Ungültige Koordinate!";

        public static string mError_0181 = "0181 Bitte vor dem Öffnen eines Tracks den Edit Modus beenden.";

        public static string mError_0182 = "0182 Wegpunkt kann nicht gelöscht werden, da er von einer vordefinierten Quelle stammt (online oder vorgeladene Wegpunktdatei)";

        public static string mError_0183 = "0183 Wegpunkt kann nicht gelöscht werden, da er Teil eines Tracks ist, bitte editiere den Track und lösche den Punkt dann.";
        
        public static string mID = "YOUR_APP_ID";
        
        public static string mOverlayHeader = "Statistik";
        
        /// <summary>
        /// 'Statistik-Werte' with a hyphen and 'Statistik Werte' with a space are two different
        /// strings in separate fields.
        /// </summary>
        public static string mPropertyHeader = "Statistik-Werte";
        
        public static string mValueHeader = "Statistik Werte";
        
        public static string mSettingHeader = "Statistik Einstellung";
        
        /*
         * Overlay
         */
        public static string mStatisticManagement = "Statistik Verwaltung";
        
        /*
         * Property
         */
        public static string mPropertyPageSliding = "Seitenwechselgeschwindigkeit ( s )";
        
        /// <summary>
        /// The label gives the unit as seconds, '( s )', with spaces inside the brackets, as do the
        /// weight, size and age labels below.
        /// </summary>
        public static string mPropertyPageSlidingInfo = "Dieser Wert lägt die Schnelligkeit der Seitenwechsel für die Statistikwerte in der Cockpitansicht fest.";
        
        public static string mPropertyWeight = "Körpergewicht ( kg )";
        
        /// <summary>
        /// Weight, size and age each come as a label with the unit in brackets and an Info text
        /// saying the value is used for the calorie calculation.
        /// </summary>
        public static string mPropertyWeightInfo = "Dieser Wert beinhaltet das Körpergewicht des Benutzers. Er wird für die Berechnung für die verbrauchten Kalorien benötigt.";
        
        public static string mPropertySize = "Körpergröße ( cm )";
        
        public static string mPropertySizeInfo = "Dieser Wert beinhaltet die Körpergröße des Benutzers. Sie wird für die Berechnung für die verbrauchten Kalorien benötigt.";
        
        public static string mPropertyAge = "Alter ( J )";
        
        public static string mPropertyAgeInfo = "Dieser Wert beinhaltet das Alter des Benutzers. Er wird für die Berechnung für die verbrauchten Kalorien benötigt.";
        
        public static string mPropertyActivateSwap = "Aktivierung von auto. Seitenwechsel";
        
        public static string mPropertyActivateSwapInfo = "Mit dieser Option kannst du den automatischen Wechsel der Statistikwerte aktvieren bzw. deaktivieren.";
        
        /// <summary>
        /// mPropertySex and mPropertyGender hold the same label, and their Info texts differ only
        /// in one word. All four are separate fields.
        /// </summary>
        public static string mPropertySex = "Geschlecht";
        
        public static string mPropertySexInfo = "Dieser Wert beinhaltet das Geschlecht eines Benutzers.";
        
        public static string mPropertyGender = "Geschlecht";

        public static string mPropertyGenderInfo = "Dieser Wer beinhaltet das Geschlecht eines Benutzers.";
        
        /// <summary>
        /// Two entries for the sex setting, man and woman, as separate fields rather than an array.
        /// </summary>
        public static string mPropertySex_Man = "Mann";
        
        public static string mPropertySex_Woman = "Frau";
        
        public static string mPropertyMovement = "Aktivität";
        
        public static string mPropertyMovementInfo = "Dieser Wert beinhaltet die möglichen Sportarten";
        
        public static string mPropertySportType = "Aktivität";
        
        public static string mPropertySportTypeInfo = "Dieser Wert beinhaltet die möglichen Sportarten";
        
        public static string mPropertyFitness = "Fitness";
        
        public static string mPropertyFitnessInfo = "Dieser Wert beinhaltet dein Fitness Level";
        
        public static string mCalorieEinheit = "Einheit";
        
        public static string mCalorieEinheitInfo = "Gibt an in Welcher Einheit gerechnet werden soll";
        
        /// <summary>
        /// Unit choices for the calorie display: kcal and four food or drink units, each with its
        /// portion size in the label, e.g. 0,5l written with a decimal comma.
        /// </summary>
        public static string mCalorieEinheitKCAL = "KCal";
        
        public static string mCalorieEinheitBier = "Bier 0,5l";
        
        public static string mCalorieEinheitApfelsaft = "Apfelsaft 0,5l";
        
        public static string mCalorieEinheitSchnitzel = "Wiener Schnitzel 150g";
        
        public static string mCalorieEinheitFrankfurter = "Frankfurter Würstchen (Paar)";
        
        /*
         * AlertBox
         */
        public static string mAlertBoxReset = "Statistikwerte zurücksetzen";
        
        /// <summary>
        /// A yes/no question about resetting, paired with the title mAlertBoxReset.
        /// </summary>
        public static string mAlertBoxResetSu = "Wollen sie wirklich die aktuellen Statistikwerte zurücksetzen?";
        
        /*
         * Icons
         */
        public static string mIconProperty = "IconProperty";
        
        /// <summary>
        /// These icon fields hold English identifiers rather than German text.
        /// </summary>
        public static string mIconReset = "IconReset";
        
        public static string mIconSetting = "IconSetting";
        
        public static string mIconValues = "IconValues";
        
        /*
         * Values
         */
        public static string mValueCurSpeed_Name = "Geschw. (km/h)";
        
        /// <summary>
        /// Each statistic value has a _Name with the unit in brackets and a _Desc sentence. Speeds
        /// are in km/h, so 10 m/s shows as 36.
        /// </summary>
        public static string mValueCurSpeed_Desc = "Dieser Wert zeigt die aktuelle Geschwindigkeit eines Benutzers an.";
        
        public static string mValueMaxSpeed_Name = "Max.Geschw. (km/h)";
        
        public static string mValueMaxSpeed_Desc = "Dieser Wert zeigt die max. Geschwindigkeit eines Benutzers an.";
        
        public static string mValueMinSpeed_Name = "Min.Geschw. (km/h)";
        
        public static string mValueMinSpeed_Desc = "Dieser Wert zeigt die min. Geschwindigkeit eines Benutzers an.";
        
        public static string mValueAvgSpeed_Name = "Durch. Geschw. (km/h)";
        
        public static string mValueAvgSpeed_Desc = "Dieser Wert zeigt die Durchschnittsgeschwindigkeit eines Benutzers an.";
        
        public static string mValueDistance_Name = "Entfernung (km)";
        
        public static string mValueDistance_Desc = "Dieser Wert zeigt die zurückgelegte Entfernung eines Benutzers an.";

        public static string mValueTarget_Name = "Zieldistanz (km)";

        public static string mValueTarget_Desc = "Dieser Wert zeigt die Entfernung von der aktuellen Position bis zum Touren-Ziel.";

        public static string mValueTargetTotal_Name = "Tourlänge (km)";

        public static string mValueTargetTotal_Desc = "Dieser Wert zeigt die Länge der aktuellen Tour an.";

        public static string mValueCurAltitude_Name = "Höhe (m)";
        
        public static string mValueCurAltitude_Desc = "Dieser Wert zeigt die aktuelle Höhe eines Benutzers an.";
        
        public static string mValueMaxAltitude_Name = "Max.Höhe (m)";
        
        public static string mValueMaxAltitude_Desc = "Dieser Wert zeigt die höchste Höhe, die ein Benutzer bis jetzt erreicht hat.";
        
        public static string mValueMinAltitude_Name = "Min.Höhe (m)";
        
        public static string mValueMinAltitude_Desc = "Dieser Wert zeigt die niedrigste Höhe, die ein Benutzer bis jetzt erreicht hat.";
        
        public static string mValueGaiAltitude_Name = "Höhengewinn (m)";
        
        public static string mValueGaiAltitude_Desc = "Dieser Wert zeigt die Summe aller Höhengewinne eines Benutzers an.";
        
        public static string mValueLosAltitude_Name = "Höhenverlust (m)";
        
        public static string mValueLosAltitude_Desc = "Dieser Wert zeigt die Summe aller Höhenverluste eines Benutzers an.";

        /// <summary>
        /// Height per hour in m/h: 600 m climbed in 1.5 hours is 400 m/h.
        /// </summary>
        public static string mValueHighPerTimeGain_Name = "Höhengewinn / Stunde (m/h)";
        
        public static string mValueHighPerTimeGain_Desc = "Dieser Wert zeigt den Höhengewinn pro Stunde";

        public static string mValueHighPerTimeLoss_Name = "Höhenverlust / Stunde (m/h)";
        
        public static string mValueHighPerTimeLoss_Desc = "Dieser Wert zeigt den Höhenverlust pro Stunde";
        
        /// <summary>
        /// The time label gives the format 'h:m:s'. 3725 seconds would read as 1:2:5 in that
        /// format.
        /// </summary>
        public static string mValueTime_Name = "Zeit (h:m:s)";
        
        public static string mValueTime_Desc = "Dieser Wert zeigt die verstrichene Zeit seit dem Start der Statistikaufzeichnung.";
        
        /// <summary>
        /// Pace is minutes per kilometre, the inverse of speed: 12 km/h is 5 min/km.
        /// </summary>
        public static string mValueCurPace_Name = "Tempo (min/km)";
        
        public static string mValueCurPace_Desc = "Dieser Wert zeigt das aktuelle Tempo eines Benutzers an.";
        
        public static string mValueAvgPace_Name = "Durch.Tempo (min/km)";
        
        public static string mValueAvgPace_Desc = "Dieser Wert zeigt das Durchschnittstempo eines Benutzers an.";
        
        public static string mValueMaxPace_Name = "Max.Tempo (min/km)";
        
        public static string mValueMaxPace_Desc = "Dieser Wert zeigt das maximale Tempo eines Benutzers an.";
        
        /// <summary>
        /// The calorie label says kcal. The food-unit values that follow set 'verbrauchten' in
        /// escaped quotes, marking the word as figurative.
        /// </summary>
        public static string mValueCalo_Name = "Kalorien (kcal)";
        
        public static string mValueCalo_Desc = "Dieser Wert zeigt die (geschätzten) verbrannten Kalorien an.";

        public static string mValueBier_Name = "Bier (0,5l)";
        
        public static string mValueBier_Desc = "Dieser Wert zeigt die \"verbrauchten\" Biere an.";
        
        public static string mValueApfelsaft_Name = "Apfelsaft (0,5l)";
        
        public static string mValueApfelsaft_Desc = "Dieser Wert zeigt die \"verbrauchten\" Apfelsäfte an.";
        
        public static string mValueSchnitzel_Name = "Wiener Schnitzel (150g)";
        
        public static string mValueSchnitzel_Desc = "Dieser Wert zeigt die \"verbrauchten\" Wiener Schnitzel an.";
        
        public static string mValueFrankfurter_Name = "Frankfurter Würstchen (Paar)";
        
        public static string mvalueFrankfurter_Desc = "Dieser Wert zeigt die \"verbrauchten\" Frankfurter Würstchen";
        
        public static string mValueCompAngle_Name = "Kurs-Winkel (Deg)";
        
        public static string mValueCompAngle_Desc = "Dieser Wert zeigt den aktuellen Kurs-Winkel an.";

        public static string mVotingMessage = "ape@map gefällt Dir?\nWir würden uns über Deine Bewertung sehr freuen!";

        public static string mPrioStatItemInfo = "Anzeige-Priorität (Reihenfolge)";

        public static string mPrioValueStatItemInfo = "Prioritätswert";

        public static string mSizeStatItemInfo = "Anzeigegrösse";

        public static string mBigSizeStatItemInfo = "Große Darstellung";
        
        /// <summary>
        /// Four priority bands in steps of ten, 30-39, 20-29, 10-19 and 0-9. They meet without
        /// gaps, so a value such as 25 falls into 'Hoch'. The numbers are text only and are not
        /// checked here.
        /// </summary>
        public static string mPrioRange1StatItemInfo = "Sehr hoch (30-39)";

        public static string mPrioRange2StatItemInfo = "Hoch (20-29)";

        public static string mPrioRange3StatItemInfo = "Mittel (10-19)";

        public static string mPrioRange4StatItemInfo = "Unwichtig (0-9)";

        public static string mWarn3DNotOpenDirect = "3D Karten können nicht direkt geöffnet werden.";
        
        public static string mWarn3DNoDataAvailable = "Keine 3D Daten für diesen Bereich vorhanden!";

        /// <summary>
        /// Lists six map names, each on its own line after '\n- '. The list ends with a period
        /// after the last name.
        /// </summary>
        public static string mWarn3DMapNotAvailable = "Aktuelle Karte im 3D Modus nicht möglich.\nAktuelle 3D-Karten:\n- Kompass Wanderkarte,\n- Österreich/Südtirol,\n- Deutschland,\n- OpenStreetMap,\n- OpenCycleMap,\n- SwissMap.";

        public static string mWarn3DMapNotInOS = "3D Karte auf diesem OS nicht verfügbar.";
        
        /// <summary>
        /// A statement and a question split by \n, so it reads as a yes/no prompt about updating
        /// now.
        /// </summary>
        public static string mWarnNewContentServer = "Inhalte wurden am Server aktualisiert und können ohne lokale Aktualisierung nicht mehr verwendet werden.\nJetzt aktualisieren?";
        
        public static string mWarnAllProgrammRights = "Bitte alle Programm-Rechte auf 'Immer erlauben' setzen! Falls dies nicht möglich ist, müssen die Rechte vor dem Programm-Start gesetzt werden (Hinweise dazu findest Du unter www.mapvendor.example/rights.shtml).";
        
        public static string mWarnCopyWillLastLong = "Das Kopieren und Löschen von Karten kann sehr lange dauern, bitte stellen Sie sicher, daß der Akku geladen ist!";

        public static string mWarnLowMemory = "Sehr wenig Speicher auf Speicherkarte frei!";

        public static string mWarnMaybeDeleteStuff = "Eventuell eine net. Karte oder nicht benötigte Daten löschen.";
        
        public static string mWarnFreeForOneYear = "Diese ape@map-Version wurde dir für ein Jahr freigeschaltet!";

        public static string mWarnNoExtMemoryCard = "Es wurde keine externe Speicherkarte gefunden. Bei 'OK' werden die Daten auf den internen(kleinen) Speicher geschrieben.";
        
        public static string mWarnGmailReopenTrack = "Wegen einer gmail Einschränkung müssen Sie ape@map mit Exit beenden und danach das Attachment erneut öffnen!";
        
        public static string mChoiceCopyOptions = "Kopieroptionen";
        
        /// <summary>
        /// Two entries: 0 says maps are copied, 1 says the old directory is deleted.
        /// </summary>
        public static string[] mChoiceCopyOptionsValues = new string[] {
            "Karten werden kopiert",
            "Das alte Verzeichnis wird gelöscht"};
        
        public static string mChoiceCopyOldDirUsed = "Das alte Verzeichnis wird beibehalten!\n";
        
        /// <summary>
        /// Three fragments in sentence order. None begins or ends with a space, so any text placed
        /// between them needs its own spaces.
        /// </summary>
        public static string[] mChoiceApemapDir = new string[] {
            "Apemap Verzeichnis",
            "auf",
            "ändern."};
        
        /// <summary>
        /// Index 0 is the title, 1 the reject label and 2 the accept label, so the terms dialog
        /// reads all three from one array.
        /// </summary>
        public static string[] mChoiceTermsOfUse = new string[] {
            "Nutzungsbedingungen",
            "Ablehnen",
            "Zustimmen"};
        
        public static string mChoiceMapOpen = "Karten öffnen";
        
        public static string mChoiceMapOpenDetails = "Bitte wähle im Kartenmenü eine Karte aus!";

        public static string mChoiceTourSearch = "Tourensuche";

        public static string mChoiceTourSearchDetails = "Suche nach Touren";

        public static string mChoiceTourInfo = "Toureninfo";

        public static string mChoiceConnectErr = "Verbindungsfehler";
        
        public static string mChoiceConnectErrDetails = "Neuen Versuch starten?";
        
        public static string mDoYouWantToCancel = "Willst du wirklich abbrechen?";
        
        public static string mAppCommandExecutionListTitle = "Operationen";

        public static string mLizenzeingabe = "Lizenzeingabe";

        public static string mBlockingRead = "Blockierendes Lesen";
        
        public static string mDatenAbgleichAbbruch = "Daten Abgleich läuft, willst du wirklich abbrechen?";
        
        public static string mClientServiceQuestion = "Diese Funktion benötigt das ApemapService, jetzt über den Google Play installieren? (wenn ja, muss ape@map anschließend neu gestartet werden)";
        
        public static string mAppCmdsTitle = "Schnell-Befehle";
        
        public static string mAppCmdsVisNo = "Nicht sichtbar";
        
        public static string mAppCmdsVisLeft = "Links";
        
        public static string mAppCmdsVisRight = "Rechts";
        
        public static string mAnsichtDialog = "Ansicht -> Dialog";
        
        public static string mAnsichtFunktionszeile = "Ansicht -> Funkionszeile";
        
        public static string mPayErrorKaufInArbeit = "Ein Kauf ist bereits in Arbeit, bitte schließe diesen vorher ab.";

        /// <summary>
        /// Ends with '(Code: ' and a trailing space, so the code joined after it sits inside the
        /// bracket; the closing bracket has to come with the joined text.
        /// </summary>
        public static string mPayLicenseAlreadyActive = "Für dieses Produkt ist auf deinem Telefon bereits eine Lizenz aktiv, ein Kauf ist nicht nötig. (Code: ";

        public static string mPayNoPriceDownload = "Für dieses Produkt konnte der Preis nicht heruntergeladen werden, hast du eine Internetverbindung?";
        
        public static string mPayWaitForPayment = "Warte auf Bezahlung...";
        
        /// <summary>
        /// The question is split over this field and mPayProductQuestionBuy. Neither has an outer
        /// space, so 'Wollen Sie das Produkt' + ' ' + name + ' ' + 'kaufen?' is needed to read
        /// correctly.
        /// </summary>
        public static string mPayProductQuestion = "Wollen Sie das Produkt";

        public static string mPayProductQuestionBuy = "kaufen?";
        
        public static string mPayPrice = "Preis:";

        public static string mPayErrorPayment = "Bezahlung fehlgeschlagen!";
        
        public static string mSoundsRecord = "Aufnehmen";
        
        public static string mSoundsSource = "Quelle";

        /// <summary>
        /// The 30 seconds are written into the text. Nothing in this class ties that number to a
        /// recording limit.
        /// </summary>
        public static string mSoundsRecordingTimeMax = "Max. Aufnahmezeit 30 Sekunden";

        public static string mSoundsNoRecordingSupp = "Aufzeichnen von Audiodateien wird nicht unterstützt!";

        /// <summary>
        /// A lower-case fragment ending in a colon, ready for a duration joined after it.
        /// </summary>
        public static string mSoundsRecordUntilNow = "bisher:";

        public static string mSoundsViewSelect = "Auswählen";

        public static string mSoundsViewRecord = "Aufnehmen";

        public static string mSoundsViewPlay = "Abspielen";

        public static string mSoundsViewVibrate = "Vibrieren";

        public static string mSoundsViewReset = "Zurücksetzen";

        public static string mSoundsViewSelectAudio = "Audio Datei wählen";
        
        public static string mMapDownlFinishedRestart = "Download erfolgreich, bitte ApeMap jetzt erneut starten!";
        
        public static string mDeletePoi = "Löschen";

        public static string mPoiDetails = "Details";

        public static string mImage = "Bild";

        public static string mCamera = "Kamera";

        public static string mGallery = "Galerie";

        public static string mCategory = "Kategorie";
        
        /// <summary>
        /// One '@' inside escaped quotes for the number of children. With 3 it reads 'Willst du
        /// diesen Poi und alle "3" Kinder wirklich löschen?'.
        /// </summary>
        public static string mDeletePoiAndChildren = "Willst du diesen Poi und alle \"@\" Kinder wirklich löschen?";
        
        public static string mCanNotDeletePoiFromTour = "Poi kann nicht gelöscht werden, weil er zu einer Tour gehört";
        
        public static string mLoadingThumbnail = "Bild wird geladen...";
        
        public static string mFunctionNotAvailableForMap = "Diese Funktion ist nur im 2D-Modus verfügbar.";
        
        public static string mShowPois = "Pois anzeigen";
        
        public static string mPoiCategories = "Poi Kategorien";
        
        public static string mNewHeightDataAvailable = "Neue 3D-Höhendaten verfügbar - bitte online laden!";
        
        // WhistleDetection
        public static string mCmdWhistleDetection = "Pfeif-Erkennung";
        
        public static string mCmdWhistleDetectionDetail = "Durch die Pfeif-Erkennung wird der Bildschirm des Devices automatisch eingeschalten, sobald ein Pfeif-Ton erkannt wird";

        /*
         * Splashscreen
         */
        public static string mBuildInfoTitle = "(c) Valderen Technologie, all rights reserved";
        
        /// <summary>
        /// Ends in \n, so text appended after it starts on a new line.
        /// </summary>
        public static string mBuildInfo = "This software contains the OpenScienceMap library and map data of OpenStreetMap.\n";
        
        public static string mOf = "von";

        /// <summary>
        /// This field and the next differ in number, singular licence and map against plural. Both
        /// end with ': ' and a space, ready for the map names appended after them.
        /// </summary>
        public static string mOutOfValidArea = "Du hast eine Lizenz für die folgende Kompass Karte, befindest dich aber außerhalb des gültigen Bereiches: ";

        public static string mOutOfValidAreaPl = "Du hast Lizenzen für die folgenden Kompass Karten, befindest dich aber außerhalb des gültigen Bereiches: ";
        
        /*
         * Tiles
         */
        public static string mLoading3DData = "Lade 3D Daten...";
    }
}
