/*
 * Loads Italian wording into the application's shared text table. Creating a StringTableImpl_IT
 * runs its single constructor, which assigns a string, or an array of choice labels, to one static
 * field of StringTable per statement. Code that later reads those fields sees these values until
 * something assigns them again. The class adds no fields or methods of its own, so building an
 * instance matters only for these assignments. Some texts hold '@' marks that callers fill in,
 * some have leading or trailing newlines, and the error texts carry numeric prefixes.
 */
using System;

using java.lang;

using pelvabex.lang;

namespace pelvabex.lang
{
	/// <summary>
	/// Italian implementation of the shared text table. It holds no state of its own: building an
	/// instance writes every Italian text into the static fields of StringTable.
	/// </summary>
	public class StringTableImpl_IT : ObjectJava
	{
		/// <summary>
		/// Each statement overwrites one static field, so after this constructor runs the whole
		/// application reads Italian text. If another language table is built later, its values
		/// replace these. Any field this constructor does not assign keeps whatever value it held
		/// before.
		/// </summary>
		public StringTableImpl_IT()
		{
			// The two 3D refusals give different reasons. One names the edition the user lacks,
			// and the other asks for a licence for the current map. Both are complete sentences
			// with no '@' mark, so they are shown exactly as written and take no value at run
			// time. Which one appears depends on the code that reads the field; this constructor
			// only stores both.
			StringTable.m3D_ApemapProRequired = "Per la vista 3D è richiesta la versione di 'ape@map Pro'.";
			StringTable.m3D_MapLicenseRequired = "Per la mappa attuale è necessaria una licenza.";

			// Short language code kept next to the display name. Other language tables presumably
			// set their own code in this field.
			StringTable.mLanguage = "IT";
			// mLanguageName is the language's own name for itself, for display, while mLanguage
			// holds the short code. Nothing here checks that the two agree, so editing one leaves
			// the other as it is. The statements run in the order written. Until the constructor
			// returns, the fields assigned so far read Italian and the fields further down still
			// hold whatever was last written into them.
			StringTable.mLanguageName = "Italiano";
			// mLoading has the same wording as mMapCanvas_Loading further down, but the two are
			// separate fields. Editing one does not change the other, so both need the same edit
			// if every loading message should keep reading alike. The space before the three dots
			// is part of the displayed text.
			StringTable.mLoading = "Caricamento in corso ...";
			StringTable.mRepeat = "Ripetizione";
			StringTable.mApeMapInfos = "Informazioni su ape@map";
			StringTable.mCancel = "Interrompere";
			// mOk, mYes and mNo are the short answer captions. mNo holds "No", the same text as
			// mNavNo and mNavNo_Desc further down. These are three fields, so a change to one does
			// not reach the other two. The bracketed note in mPreloaderCanceled also relies on
			// this wording, because it explains what choosing "NO" means.
			StringTable.mOk = "Ok";
			StringTable.mYes = "Si";
			StringTable.mNo = "No";
			StringTable.mLater = "Più tardi";
			StringTable.mInformation = "Informazioni";
			StringTable.mError = "Errore";
			StringTable.mSelect = "Selezione";
			// The '\n' splits this message into a main line and a bracketed time note on a second
			// line. mGpsSearchFailed below ends at "errore:" with no trailing space, so any error
			// detail joined after it sits directly against the colon unless that detail brings its
			// own leading space.
			StringTable.mSearchGps = "Ricerca di dispositivi GPS\n(Circa 30 secondi)";
			StringTable.mNoGpsFound = "GpsReader non trovato!";
			StringTable.mNoGpsSelected = "Nessun GpsReader selezionato!";
			StringTable.mGpsSearchFailed = "Ricerca di dispositivi GPS fallito!\nerrore:";
			// The order of the elements in each string array is the order the labels are listed.
			// Reordering an array changes which label appears at each position, so keep the count
			// and order in step with the other language tables.
			StringTable.mBooleanChoices = new String[] { "Acceso", "Spento" };
			StringTable.mConfirm = "Conferma";
			StringTable.mPropertyReset = "Vuoi davvero ripristinare questa proprietà?";
			StringTable.mPropertyExit = "Questa modifica richiede un riavvio!";
			StringTable.mPropertyRequiresRestart = "La modifica apportata avrà validità\u00A0dopo il riavvio di ape@map.\n\nTerminare ape@map adesso?";
			StringTable.mEdit = "Modifica";
			// mReset holds the word "Reset" exactly as written. The value assigned here is the
			// exact text shown wherever the field is read, and this constructor applies no further
			// translation step to it. mExit and mBack are separate captions and do not share a
			// value with mClose or mCancel.
			StringTable.mReset = "Reset";
			StringTable.mExit = "Uscire";
			StringTable.mBack = "Indietro";
			// A single character is used as the label here. This keeps the undo control as narrow
			// as the glyph.
			StringTable.mUndo = "<";
			// The demo texts are three separate pieces: an explanation, a label for the remaining
			// time and a stand-alone question. mDemoRemainingDuration contains no '@' mark and no
			// number, so any remaining time shown with it has to come from outside this string.
			StringTable.mDemoInfo = "È attualmente in modalità demo, di conseguenza, viene visualizzata la mappa corrente Apemap.";
			StringTable.mDemoRemainingDuration = "Demo-durata";
			StringTable.mDemoUnlock = "Sbloccare ora?";
			// This message uses line breaks to form three visual blocks: the notice, what happens
			// on exit, and the final question "Uscire comunque?", set off by a blank line. The
			// text describes recording stopping on exit and resuming after a restart. This
			// assignment only stores that description and does not cause or change that behaviour.
			StringTable.mExitDuringTrackRecording = "Registrazione di un tracciato attualmente in corso.\nSe si chiude il programma la registrazione verrà interrotta e ripresa solamente dopo l'avvio di ape@map.\n\nUscire comunque?";
			StringTable.mSaveEmptyTrack = "Traccia è vuota";

			// mClose through mCreateDirectory are short captions made of one or two words.
			// mCreateDirectory ("Nuova cartella") and mDirectoryCreationTitel ("Crea cartella")
			// further down are different fields with different wording. A screen shows whichever
			// of the two it reads, so they cannot stand in for each other.
			StringTable.mClose = "Chiudere";
			StringTable.mProperties = "Impostazioni";
			StringTable.mProperty = "Proprietà";
			StringTable.mOpen = "Aprire";
			StringTable.mSave = "Salvare";
			StringTable.mDelete = "Cancella";
			StringTable.mWaiting = "Attendi...";
			StringTable.mImportant = "Importante";
			StringTable.mCreateDirectory = "Nuova cartella";

			// mPaste reads "Inserire". mFileDialog_SrcEqDst further down uses the same verb when
			// it says pasting is impossible ("non è possibile inserire"). If the mPaste caption is
			// reworded, that message should follow, or it will name an action whose caption the
			// user no longer sees.
			StringTable.mRename = "Rinomina";
			StringTable.mCopy = "Copia";
			StringTable.mCut = "Ritagliare";
			StringTable.mPaste = "Inserire";

			// mSendFile ("Inviare") and mSend ("Invia") differ only in their ending, but they are
			// separate fields. Each screen shows whichever of the two it reads, and changing one
			// wording does not bring the other into line.
			StringTable.mSendFile = "Inviare";
			StringTable.mSend = "Invia";

			// The two licence labels are plain captions with no '@' mark. The download messages
			// further down, mMapDownlFirstVtMap and mMapDownlFirstSelectedVtMap, write their
			// edition names directly into their own text. Renaming an edition here therefore
			// leaves those messages unchanged.
			StringTable.mLicenseS = "Versione Standard";
			StringTable.mLicenseV = "Versione Completa";

			StringTable.mApemapDir = "Selezionare cartella per le mappe";

			StringTable.mSearchResult = "Risultati della ricerca";
			StringTable.mSearchTerm = "Parola chiave";
			// mHint and mDestinationPointIn end in a colon with no trailing space, so a value or
			// message is expected to follow them. Any text joined after them needs its own leading
			// space, or it will touch the colon. mPCHelp and mHelp are separate fields even though
			// one contains the other's word.
			StringTable.mPCHelp = "PC / Aiuto";
			StringTable.mHelp = "Aiuto";
			StringTable.mAttention = "Attenzione";
			StringTable.mIgnore = "Ignorare";
			StringTable.mHint = "Nota:";
			StringTable.mMemoryCard = "Scheda di memoria";
			StringTable.mDestinationPoint = "Destinazione";
			StringTable.mDestinationPointIn = "Distanza:";
			StringTable.mZoom = "Zoom";
			StringTable.mGpsConnection = "Connessione GPS";
			StringTable.mDifficulty = "Difficoltà";
			StringTable.mAroundCircle = "Perimetro";
			StringTable.mSortAbout = "Ordina per";
			StringTable.mOffline = "Offline";
			StringTable.mSportsType = "Tipo attività";
			// mSearchForSatellits and mInfoNoSat further down hold the identical text "Ricerca
			// satellite...". They are independent fields, so a change to the satellite search
			// wording must be made in both places if the two screens should keep matching. The
			// trailing dots are three full stops, as in mSearchHasStarted, mLoadTour and
			// mLoadTrack.
			StringTable.mSearchForSatellits = "Ricerca satellite...";
			StringTable.mWithNetwork = "Connesso alla rete";
			StringTable.mWithoutNetwork = "Non connesso alla rete";
			StringTable.mDistance = "Distanza";
			StringTable.mSearchHasStarted = "Ricerca avviata...";
			StringTable.mLoadTour = "Carico itinerario...";
			StringTable.mLoadTrack = "Carico tracciato...";
			StringTable.mGoto = "Vai a";
			// mKilometerShort holds the lower-case unit "km". The difficulty distance labels and
			// the waypoint radius arrays further down write "km" into their own text. Editing this
			// field changes only the places that read it, not the unit inside those other strings.
			StringTable.mKilometerShort = "km";
			// Single quotes inside a text mark the names of other menu entries. Keep these names
			// the same as the labels they refer to, or the instruction points to a menu entry that
			// does not exist.
			StringTable.mPreloadHint = "Per memorizzare la mappa, cliccare sulla freccia accanto alla scheda desiderata e poi selezionare 'Caricare mappa'";
			StringTable.mOnlineHelp = "Guida in linea";
			// mClearNotUsedMaps ends with a question mark and asks for confirmation, with a
			// bracketed note about the time it may take. mTop50MapsNoPreload and m3DMapsNoPreload
			// are plain statements with no question and no '@' mark, so they read as notices
			// rather than as yes/no prompts.
			StringTable.mClearNotUsedMaps = "Eliminare adesso le mappe online non utilizzate (Nota: Potrebbe richiedere molto tempo)?";
			StringTable.mTop50MapsNoPreload = "Le mappe Top50 non supportano il salvataggio offline.";
			StringTable.m3DMapsNoPreload = "Le mappe 3D non supportano il salvataggio offline.";

			StringTable.mMapNotOpened = "La mappa non può essere caricata";
			// mTypeMapLicense, mTypeMapOnline and mTypeMapOnline3D each begin with "/ ", a slash
			// and a space. Whatever text they are joined after is therefore set off by the slash.
			// If the prefix is dropped from an edited value, the two pieces would run together
			// wherever they are concatenated.
			StringTable.mTypeMapLicense = "/ Licenza mappa";
			StringTable.mTypeMapOnline = "/ Mappa online";
			StringTable.mTypeMapOnline3D = "/ Mappa 3D online";
			StringTable.mMapSize = "Dimensione mappa";
			StringTable.mMapSizeWorldwide = "Dimensione mappa in tutto il mondo";
			StringTable.mMapGroup = "Gruppo mappe";
			StringTable.mHeightData = "Dati altitudine";
			// mMore ends with three dots, the usual mark for an entry that leads to further
			// choices. mMapSize and mMapSizeWorldwide are bare captions with no unit and no '@'
			// mark, so any size shown with them comes from outside these strings.
			StringTable.mMore = "Di più...";

			StringTable.mShow = "Mostrare";
			StringTable.mAsTarget = "Come destinazione";

			// mNavStartTour packs two ideas into one string, separated by a comma, so it fills a
			// single label slot. mNavEnd reads "Fine", the same word held by mStop,
			// SoundRecordStop and mTrackRecording_RecordStop. Each of these is a separate field,
			// so they change independently.
			StringTable.mNavigateTo = "Naviga verso";
			StringTable.mNavStart = "Inizio";
			StringTable.mNavStartTour = "Inizia, Tour Info";
			StringTable.mNavEnd = "Fine";

			StringTable.mLoadMapPart = "Carica mappe";

			StringTable.mPeakfinder = "Ricerca vette 3D";
			// mPeakfinderDetail asks the user to calibrate the compass with figure-eight movements
			// and to hold the phone upright. It is wording only; nothing in this assignment starts
			// or checks a calibration.
			StringTable.mPeakfinderDetail = "Si prega di calibrare la bussola con alcuni movimenti a forma di 8 e tenere il telefono in verticale!";

			// mActivate ("Sbloccare") and mActivateProduct ("Attivare") are different verbs in
			// different fields, and each screen shows whichever one it reads. mLicenseValidUntil
			// ends with "al:", so the date it introduces is not part of the string.
			// mReactivateProduct uses "Ripristinare", the same verb that appears in the restore
			// results below.
			StringTable.mActivate = "Sbloccare";
			StringTable.mCustomersBought = "I clienti hanno acquistato anche:";
			StringTable.mProducts = "Prodotti";
			StringTable.mLoadProductInfo = "Carico informazioni del prodotto...";
			StringTable.mReactivateProduct = "Ripristinare";
			StringTable.mActivateProduct = "Attivare";
			StringTable.mProductDetails = "Dettagli";
			StringTable.mLicenseValidUntil = "Licenza valida fino al:";
			StringTable.mLocationData = "Dati relativi all'ubicazione";
			// mFreeMaps, mLicMaps, mVtMaps and mPxMaps label groups of maps by kind. mOnlineMaps
			// and mLoadOnlineMaps differ by the verb "Carico": one names the group and the other
			// describes loading it. All of them are assigned as plain captions without '@' marks.
			StringTable.mFreeMaps = "Mappe gratuite";
			StringTable.mLicMaps = "Mappe con Licenza";
			StringTable.mVtMaps = "Mappe vettoriali";
			StringTable.mPxMaps = "Mappe Pixel";
			StringTable.mOnlineMaps = "Mappe online";

			StringTable.mLoadOnlineMaps = "Carico mappe online";

			StringTable.mNoLicenseForMap = "Nessuna licenza per questa mappa.";
			// These two refusals are complete sentences that end with a full stop and have no
			// leading newline. That sets them apart from the three texts assigned right after
			// them, which start on a new line. These two therefore read as stand-alone messages
			// rather than as tails joined to another message.
			StringTable.mNoApemapProForMap = "Nessuna licenza per ape@map Pro.";
			// These texts start with "\n", so when one is appended to another message it begins on
			// a new line. The leading space is part of the visible text.
			StringTable.mLowMemForMap = "\n Memoria insufficiente per questa mappa!";
			StringTable.mIsNoCompleted = "\n La mappa non è completa!"; 
			StringTable.mContainedOfflineMaps = "\n mappe offline presenti:";
			StringTable.mFileName = "Nome file";
			// mContinue reads "Avanti", a forward step, while mTrackRecording_RecordResume further
			// down reads "Continuare". The two fields fill different places and hold different
			// words, so one cannot replace the other.
			StringTable.mContinue = "Avanti";
			// '@' is a placeholder that the caller replaces with a value at run time. Keep the
			// same number of '@' marks when editing a text, because each one is filled in order.
			StringTable.mMapStartupInfoTMobile = "T-Mobile AustrianMap azione\nQuesta carta è possibile per la '@' uso gratuito";
			StringTable.mMapStartupInfoTelering = "Telering AustrianMap Azione\nQuesta carta può essere utilizzata liberamente @.";
			// The sort labels form two pairs: direction (ascending, descending) and key (name,
			// date). They are separate fields rather than one array, so the order in which they
			// appear on screen is set by the code that reads them, not by the order of these
			// statements. mSortName through mSortErlebnis further down are a second, independent
			// set of sort keys.
			StringTable.mSortAscending = "Ascendente";
			StringTable.mSortDescending = "Discendente";
			StringTable.mSortByName = "Per nome";
			StringTable.mSortByDate = "Per Data";

			// mProductTransaction and mProductTransactions are the singular and plural forms of
			// the same word, held in two fields. mProductTransSuccess and mProductTransNoSuccess
			// start with a lower-case letter and contain no '@' mark, so any product they describe
			// is not part of these strings.
			StringTable.mProductTransaction = "Transazione";
			StringTable.mProductTransactions = "Transazioni";
			StringTable.mProductTransSuccess = "ripristinato con successo";
			StringTable.mProductTransNoSuccess = "Non ripristinato";
			// mProdcutYouHaveALicense ends with "codice:" and no trailing space, so the code it
			// introduces is not part of the string. mProductPaymentInProgress and
			// mPayErrorKaufInArbeit further down carry similar wording about a purchase already in
			// progress, but they are two separate fields.
			StringTable.mProdcutYouHaveALicense = "Si dispone di una licenza, il tuo codice:";
			StringTable.mProdcutPrice = "Prezzo";
			StringTable.mProdcutButtonBuy = "Acquistare";
			StringTable.mProdcutButtonMoreInfo = "Maggiori informazioni";
			StringTable.mProdcutPriceNotAvailable = "Non disponibile";
			StringTable.mProductPaymentInProgress = "Un acquisto è attualmente in corso, si prega di prima di completarlo!";

			// Each map product has a name field and a matching _Info field. The four SwissMap
			// entries are named by compass quarter, and each _Info text repeats that quarter in
			// brackets after the scale. The scale uses a dot as the thousands separator
			// ("1:25.000"), as is usual in Italian; it is display text only.
			StringTable.mProduct_SwissMap_NW = "Swissmap Nord-Ovest";
			StringTable.mProduct_SwissMap_NW_Info = "Mappa escursioni della Svizzera 1:25.000 (Nord-Ovest)";
			StringTable.mProduct_SwissMap_NE = "Swissmap Nord-Est";
			StringTable.mProduct_SwissMap_NE_Info = "Mappa escursioni della Svizzera 1:25.000 (Nord-Est)";
			StringTable.mProduct_SwissMap_SE = "Swissmap Sud-Est";
			StringTable.mProduct_SwissMap_SE_Info = "Mappa escursioni della Svizzera 1:25.000 (Sud-Est)";
			StringTable.mProduct_SwissMap_SW = "Swissmap Sud-Ovest";
			StringTable.mProduct_SwissMap_SW_Info = "Mappa escursioni della Svizzera 1:25.000 (Sud-Ovest)";
			// Two AustrianMap name fields are assigned, but only mProduct_AustrianMap_Info follows
			// them. Any screen that shows a description for either name can only draw on that one
			// text, at scale 1:50.000.
			StringTable.mProduct_AustrianMap = "AustrianMap";
			StringTable.mProduct_AustrianMap_TMobile = "AustrianMap T-Mobile";
			StringTable.mProduct_AustrianMap_Info = "Mappa escursionistica dell'Austria 1:50.000";

			StringTable.mProduct_KompassKorsika = "Corsica";
			StringTable.mProduct_KompassKorsika_Info = "Carta escursionistica Corsica 1: 50.000";
			StringTable.mProduct_KompassToscana = "Toscana";
			StringTable.mProduct_KompassToscana_Info = "Carta escursionistica Toscana 1: 50.000";
			StringTable.mProduct_KompassMadeira = "Madera";
			StringTable.mProduct_KompassMadeira_Info = "Carta escursionistica Madeira 1: 50.000";

			StringTable.mDay = "Giorno";
			StringTable.mMonth = "Mese";
			StringTable.mShadowtime = "Tempo in ombra";
			StringTable.mShadowCalc = "Elaborazione zona ombra";

			// These are two variants of one message, one per platform. They differ in how the
			// shared connection is named ("Personal Hotspot" in one, "tethering" in the other). In
			// each, a single \n separates the instruction from the condition, and the text shown
			// is whichever field is read.
			StringTable.mFileSyncInfo_iPhone = "Si prega di avviare il programma 'ape@map Desktop' sul PC.\nLa sincronizzazione dei dati funziona solo se il vostro PC ed il telefono sono collegati tramite WiFi o tramite un 'Personal Hotspot'.";
			StringTable.mFileSyncInfo_Android = "Si prega di avviare il programma ape@map Desktop sul PC.\nLa sincronizzazione dei dati funziona solo se il vostro PC ed il telefono sono collegati tramite una connessione WiFi o tramite 'tethering'.";

			StringTable.mFileDialog_SrcEqDst = "File di origine e di destinazione sono uguali, non è possibile inserire!";
			// mPreloaderAvailableMem ends in a colon, so the amount it introduces is not part of
			// the string. In mPreloaderCanceled, a pair of newlines separates the question from a
			// bracketed note. The note explains that answering "NO" keeps the download resumable,
			// and that answer matches the mNo caption "No".
			StringTable.mPreloaderNoAvailableMem = "Memoria disponibile insufficiente!";
			StringTable.mPreloaderAvailableMem = "Memoria disponibile:";
			StringTable.mPreloaderSelectedMapsAvailable = "Mappe selezionate già presenti";
			StringTable.mPreloaderSelectedMapsLoaded = "Mappe selezionate caricate con successo";
			StringTable.mPreloaderSelectedMapsDeleted = "Mappa cancellata";
			StringTable.mPreloaderCanceled = "Il download delle mappe si è interrotto, vuoi cancellare i dati scaricati incompleti adesso?\n\n(Se si seleziona NO il download può essere ripreso in un secondo momento)";

			StringTable.mGpsNotPossibleTitle = "Riferimento";
			StringTable.mGpsNotPossibleSystem = "Si prega di attivare il GPS nel menu 'Impostazioni'!";
			StringTable.mGpsNotPossibleForApp = "Si prega di attivare nel menu 'Impostazioni' l'utilizzo del GPS al programma ape@map!";
			StringTable.mGpsNotPossibleError = "La posizione non può essere determinata.\nSu iPhone/iPad, è necessaria una connessione di rete quando viene attivato il GPS. La modalità\u00A0'Uso in aereo' non deve essere attiva.";
			StringTable.mGpsNotPossibleBackground = "L'opzione 'Aggiornamento in background' è disattivata, la registrazione del tracciato viene interrotta quando ape@map è in background o quando il blocco automatico del telefono è attivo. (Vedi Impostazioni => Generale => Aggiornamento in background)";

			StringTable.mFileDlgTitel = "Esplora";
			// mQuestion holds "Domanda", the same text as mTrackDlg_OverwriteTitle further down.
			// The two are separate fields, so changing the title of one question dialog does not
			// retitle the other.
			StringTable.mQuestion = "Domanda";
			// The '@' stands for the file name. The surrounding quotes stay in the text, so the
			// name is shown quoted.
			StringTable.mDeleteFileQuestion = "Vuoi realmente cancellare '@'?";
			StringTable.mDirectoryCreationTitel = "Crea cartella";
			StringTable.mDirectoryCreationName = "Nome";
			// mOverwriteFileQuestion has the same layout as mTrackDlg_Overwrite further down: one
			// quoted '@' for the name, then a blank line, then "Sovrascrivere?". For a file named
			// "a.gpx", the first line would read "File 'a.gpx' già esistente!".
			StringTable.mOverwriteFileQuestion = "File '@' già esistente!\n\nSovrascrivere?";
			StringTable.mRenameTitle = "Rinominare";
			StringTable.mRenameName = "Nuovo nome";

			// The single '@' comes after a colon and a space. Filled with "P1, P2", the text reads
			// "Attivare i seguenti prodotti: P1, P2". mWebLicenseInfo_ActivateSuccess ends with a
			// colon and has no '@', so anything listed after it is joined from outside the string.
			StringTable.mWebLicenseInfo_ActivateProducts = "Attivare i seguenti prodotti: @";
			StringTable.mWebLicenseInfo_ActivateSuccess = "Importato con successo:";
			StringTable.mWebLicenseInfo_NoProducts = "Nessun prodotto selezionato!";
			// This text has two placeholders, filled in order: the first is the count of activated
			// devices and the second is the maximum.
			StringTable.mWebLicenseInfo_ActivationCount = "Numero di dispositivi attivati: @ di @";
			// mWebLicenseInfo_ActivationEndDate and mWebLicenseInfo_YourCode each hold one '@' at
			// the very end, after a colon and a space, so the filled-in value ends the line.
			// mWebLicenseInfo_YourCode keeps a tab after the statement's semicolon, which sits
			// outside the string and changes nothing.
			StringTable.mWebLicenseInfo_ActivationEndDate = "Attivato su un nuovo dispositivo a: @";
			StringTable.mWebLicenseInfo_YourCode = "Lizencode: @";	

			// These are the headings of the settings areas. mPropertiesGui reads "Mostra", and
			// mPropertiesAll uses lower case for "impostazioni" inside its phrase. Each heading is
			// a separate field, so the headings can be reworded one at a time.
			StringTable.mPropertiesGen = "Generico";
			StringTable.mPropertiesMap = "Mappe";
			StringTable.mPropertiesTrack = "Tracciato";
			StringTable.mPropertiesGPS = "GPS";
			StringTable.mPropertiesCom = "Comunicazione";
			StringTable.mPropertiesAll = "Tutte le impostazioni";
			StringTable.mPropertiesPlugins = "Plugin";
			StringTable.mPropertiesGui = "Mostra";

			// mPropertiesProfilSaveInfo ends with "in:", so the saved location is shown after it
			// and is not part of the string. mPropertiesProfilLoadInfo uses one \n to split the
			// success notice from the restart request.
			StringTable.mPropertiesProfilSave = "Salva profilo";
			StringTable.mPropertiesProfilLoad = "Carica profilo";
			StringTable.mPropertiesWholeDisplay = "Schermo intero";
			StringTable.mPropertiesProfilLoadInfo = "Profilo caricato con successo!\nRiavviare ape@map in modo che le nuove modifiche abbiano effetto!";
			StringTable.mPropertiesProfilSaveInfo = "Profilo salvato con successo in:";

			// mVollversionInfoZoom is split by two line breaks into three lines, with the edition
			// name alone on the middle line in quotes. mPermissionsInfo and mMissingMapLicense are
			// separate messages with their own wording. None of the three holds a '@' mark.
			StringTable.mPermissionsInfo = "Questa funzione richiede la versione 'ape@map Pro con 3D'.\n\nSbloccare ora?";
			StringTable.mVollversionInfoZoom = "Per visualizzare questo livello di zoom è necessario\n'ape@map Pro con 3D'\n(Maggiori informazioni su www.mapvendor.example).";
			StringTable.mMissingMapLicense = "Per questa mappa hai bisogno di una licenza.";

			StringTable.mVersionInfo = "Informazione sulla versione";
			// mGpsReaderInfo has two sentences split by one \n: what the option keeps, and what
			// happens when it is reset. mGpsSearchInfo is the short progress line with three
			// trailing dots.
			StringTable.mGpsReaderInfo = "Salva l'ultimo dispositivo GPS utilizzato con successo!\nSe venisse ripristinata questa opzione alla prossima connessione bisogna cercare di nuovo un dispositivo GPS.";
			StringTable.mGpsSearchInfo = "Ricerca dispositivi GPS...";

			StringTable.mGpsConnectFailed = "Connessione GPS fallita";
			StringTable.mMapInvalidDescriptors = "Trovata/e descrizione/i mappa/e errate!";
			StringTable.mNotFound = "Non trovato";
			// mNotAWholeNumber and mNotANumber start in lower case and contain no '@' mark, so the
			// value they complain about is not inside them. mNotANumber adds a bracketed hint
			// about the decimal separator.
			StringTable.mNotAWholeNumber = "non è un numero intero";
			StringTable.mNotANumber = "non è un numero! (Separatore decimale sbagliato?)";
			StringTable.mMapGpsPosOutOfMap = "Posizione GPS al di fuori della mappa!";

			StringTable.mPropGpsSource = "Fonte GPS";
			StringTable.mPropGpsSourceInfo = "Specifica quale connessione GPS deve essere utilizzata.";
			// This is the variant list of GPS sources. The second array adds one more entry. Both
			// lists keep their shared entries in the same order, so the same position means the
			// same source in either list.
			StringTable.mPropGpsSourceValues = new String[] { "GPS", "Bluetooth_GPS" };
			StringTable.mPropGpsSourceValues2 = new String[] { "GPS", "Bluetooth_GPS", "HGE-100" };
			// The three entries of mPropDisplayOrientationValues match, word for word, the
			// separate fields mPropDisplayOrient_Portait, mPropDisplayOrient_Land and
			// mPropDisplayOrient_Sensor further down. mPropDisplayOrientationInfo quotes the same
			// three words. Editing one of these places leaves the other two unchanged, so all
			// three should be edited together.
			StringTable.mPropDisplayOrientation = "Orientamento dello schermo";
			StringTable.mPropDisplayOrientationInfo = "Specifica l'orientamento dello schermo su 'Verticale' o 'Orrizzontale'. Se impostato su 'Sensore' l'orientamento si regola automaticamente.";
			StringTable.mPropDisplayOrientationValues = new String[] { "Verticale", "Orrizzontale", "Sensore" };
			StringTable.mPropAGpsAllowed = "Supporto A-GPS";
			StringTable.mPropAGpsAllowedInfo = "Con modalità A-GPS attiva la ricerca della posizione corrente avviene più rapidamente se disponibile una connessione ad Internet. Potrebbe causare costi aggiuntivi, dipende dal tipo di contratto dati stipulato con il vostro gestore telefonico.";
			StringTable.mPropLocalDist = "Calcolo distanza";
			StringTable.mPropLocalDistInfo = "Soluzione per il calcolo non corretto della distanza effettuata dal Software del telefono cellulare o dal Firmware";

			// This array holds three states. The help text on the next lines refers to them by
			// their wording ('Attivo', 'Attivo(con mirino)'), so renaming an element means
			// updating that help text too.
			StringTable.mPropTrackNavigation = new String[] { "Attivo", "Attivo(con mirino)", "Disattivo" };
			StringTable.mPropTrackNavigationArrow = "Indicatore di posizione su tracciato";
			StringTable.mPropTrackNavigationArrowInfo = "Quando 'Attivo', se un un percorso è caricato e la posizione attuale è nelle vicinanze di questi, invece del mirino viene visualizzato l'indicatore di posizione. Con 'Attivo(con mirino)' oltre al mirino viene anche visualizzato l'indicatore di posizione.";
			StringTable.mPropUseCompass = "Utilizzare la bussola";
			StringTable.mPropUseCompassInfo = "Se attivo viene utilizzata la bussola magnetica del telefono nei momenti in cui rimarrai fermo. Noterai che questa viene utilizzata quando l'indicatore di direzione della bussola lampeggia in verde chiaro anziché in blu.";

			StringTable.mPropPerspective = "Vista prospettica";
			// The perspective array has two entries, with "3D" at position 0 and "2.5D" at
			// position 1. A stored choice that refers to a position therefore gets the other label
			// if the two are swapped.
			StringTable.mPropPerspectiveValues = new String[] { "3D", "2.5D" };
			StringTable.mPropCache = "Cache della mappa 3D";
			StringTable.mPropCacheDetail = "Il passaggio alle mappe 3D è molto rapido";
			// The "%" sign and the "(50-200)" range are part of the visible label. This
			// constructor only stores text, so changing those numbers here changes what the user
			// reads and not any limit applied to the value.
			StringTable.mPropHeightFactor = "Fattore di altezza in % (50-200)";
			StringTable.mPropHeightFactorDetails = "Così può essere modificata artificialmente l'altezza della montagna ";
			StringTable.mProp3DBeta = "3D beta";
			StringTable.mProp3DBetaDetails = "Sbloccare 3D per i telefoni cellulari meno performanti. Funzione NON garantita, potrebbe causare il crash dell'applicazione.";
			StringTable.mPropShadowDist = "Riduce la distanza delle ombre";
			StringTable.mPropShadowDistDetails = "Ridotta distanza delle ombre per garantire migliori prestazioni di rendering";
			// The overview and navigation frame-rate labels share one details text,
			// mPropFPS3dDetails. Rewording that text changes the help shown for both settings.
			StringTable.mPropFPS3dNormal = "Fotogrammi/secondo (Panoramica)";
			StringTable.mPropFPS3dDetails = "Il numero di fotogrammi/sec può essere ridotto per migliorare la durata della batteria";
			StringTable.mPropFPS3dNavigation = "Fotogrammi/secondo (navigazione)";

			StringTable.mPropClearLicenses = "Cancellare licenze dal telefono";
			StringTable.mInfoLicenses = "Senza attivazione la mappa come itinerario viene solo precaricata. E' possibile attivarla successivamente senza doverla riscaricare nuovamente. Una visualizzazione dettagliata della mappa è possibile solo dopo averla attivata.";

			StringTable.mPropDisplayLight = "Retroilluminazione sempre attiva";
			StringTable.mPropDisplayLightInfo = "Se 'Attivo' la retroilluminazione rimane accesa fino a quando ape@map è in primo piano. Tuttavia questo aumenta notevolmente il consumo della batteria.";
			// The "50%" and "100%" levels are shown as written; no number is taken from this text.
			StringTable.mPropDisplayLightLevels = new String[] { "Spento", "50%", "100%" };
			StringTable.mPropWidgetHeight = "Altezza della barra di funzione";
			// The help text names the heights as "1/4 o 1/3", but the array lists "1/3 dello
			// schermo" first. Position 0 is the one-third height and position 1 is the one-quarter
			// height.
			StringTable.mPropWidgetHeightInfo = "Specifica l'altezza della barra funzione rispetto all'altezza dello schermo (1/4 o 1/3).";
			StringTable.mPropWidgetHeightLevels = new String[] { "1/3 dello schermo", "1/4 dello schermo" };
			StringTable.mPropCoordinateFormat = "Tipo di coordinate";
			StringTable.mPropCoordinateFormatInfo = "Imposta il tipo di coordinate GPS visualizzate di default.";

			StringTable.mPropAltAdjustment = "Correzione Altitudine";
			// mPropAltAdjustment here and mPropAltAdjusment further down both hold "Correzione
			// Altitudine". They are two fields with the same text, so editing either one leaves
			// the other as it is.
			StringTable.mPropAltAdjustmentInfo = "Questo valore viene sommato al valore fornito dal GPS. Ciò permette di correggere in maniera permanente il valore dell'altitudine indicata.";
			StringTable.mPropAltitudeSource = "Determinare i valori di altitudine";
			StringTable.mPropAltitudeSourceInfo = "Imposta come vengono determinati i valori di altitudine. Con 'GPS' viene usato il valore fornito dal GPS. Con 'Modello di elevazione' il valore proviene dal modello di elevazione. Con 'Pressione atmosferica' il valore viene fornito dallo strumento barometrico.";
			StringTable.mPropAltitudeFilter = "Filtro altitudine";
			StringTable.mPropAltitudeFilterInfo = "Determina come vengono filtrati i valori dell'altitudine. Con un filtro molto forte i valori anomali vengono meglio riconosciuti ed eliminati, in compenso per piccole variazioni queste non verranno più registrate.";
			// The four altitude filter levels are separate fields, assigned in order of growing
			// strength from no filter to very strong. Their order on screen is set by the reader,
			// not by these statements.
			StringTable.mPropAltFilterNo = "Nessun filtro";
			StringTable.mPropAltFilterEasy = "Filtro leggero";
			StringTable.mPropAltFilterStrong = "Filtro forte";
			StringTable.mPropAltFilterVeryStrong = "Filtro molto forte";

			// The "XX" in these labels is literal text and not a '@' placeholder, so nothing
			// replaces it. mPropTrackRecordIntervallSecondsInfo quotes the metres label word for
			// word. If the metres label becomes "... ogni N metri", the quoted name inside the
			// seconds help text still reads "ogni XX metri".
			StringTable.mPropTrackRecordIntervallSeconds = "Punto tracciato ogni XX secondi";
			StringTable.mPropTrackRecordIntervallSecondsInfo = "Il punto successivo del tracciato viene registrato almeno in questo intervallo di tempo, sempre che non si sia superata la distanza precedentemente definita alla voce 'Punto tracciato ogni XX metri'.";
			StringTable.mPropTrackRecordIntervallMeters = "Punto tracciato ogni XX metri";
			StringTable.mPropTrackRecordIntervallMetersInfo = "Il punto tracciato successivo viene al più tardi registrato quando viene raggiunta la distanza impostata.";
			StringTable.mPropTrackAutosavePoints = "Intervallo di salvataggio automatico";
			StringTable.mPropTrackAutosavePointsInfo = "Il tracciato viene salvato automaticamente ogni volta che viene raggiunto il numero prestabilito di punti nuovi.";
			StringTable.mPropAutoTrackLength = "Lunghezza tracciato in punti";
			// mPropAutoTrackLengthInfo ends with a space after its last full stop.
			// mPropAutoTrackModeInfo, on the next line, points to this setting by quoting the
			// label "Lunghezza tracciato in punti", so that label and the quote should change
			// together.
			StringTable.mPropAutoTrackLengthInfo = "Per un migliore orientamento, quando non viene registrato alcun percorso, viene visualizzata l'ultima parte del vostro spostamento sulla mappa. In ape@map viene indicato come tracciato. Il tracciato contiene al massimo questo numero di punti registrati. Durante la registrazione dei punti del tracciato valgono i medesimi criteri/parametri come durante la registrazione di un percorso. ";
			StringTable.mPropAutoTrackMode = "Mostrare tracciato";
			StringTable.mPropAutoTrackModeInfo = "Specifica le condizioni in cui il ' tracciato' deve essere visualizzato (per una spiegazione del termine ' tracciato' vedere in aiuto della proprietà 'Lunghezza tracciato in punti'.";
			// Three choices, from least to most often shown. Keep the order if the labels are
			// edited.
			StringTable.mPropAutoTrackMode_Modes = new String[] { "Mai", "Quando nessun tracciato", "Sempre" };

			StringTable.mPropGpsAutoPosition = "Posizione automatica";
			// The 16 seconds mentioned in this help text are only words. This constructor reads no
			// number from it, so the delay it describes is not set here.
			StringTable.mPropGpsAutoPositionInfo = "Quando attivo, dopo 16 secondi senza l'interazione dell'utente si attiva il mirino e visualizzata la mappa con la posizione corrente.";

			StringTable.mPropInfoPaneShowPosition = "Informazioni su posizione nell'intestazione";
			StringTable.mPropInfoPaneShowPositionInfo = "In questo modo è possibile visualizzare la posizione corrente nella riga delle informazioni.";

			StringTable.mPropTrackFilter = "Filtrare tracciato";
			StringTable.mPropTrackFilterInfo = "Il filtro elimina i punti errati durante la registrazione di una tracciato. Per i dispositivi con modulo GPS scadente può comportare che vengano scartati troppi punti e potrebbe essere utile disabilitare il filtro.";

			StringTable.mPropTrackStart = "Utilizzare nuovo InizioTraccia";
			StringTable.mPropTrackStartInfo = "Una nuova traccia creata all'inizio, quando si chiude era una pista in Aufzeichnug";

			StringTable.mPropCentralPoint = "Punto centrale";
			StringTable.mPropCentralPointInfo = "Imposta la modalità\u00A0per il punto nella posizione corrente.";

			StringTable.mPropDirectionPointer = "Indicatore di direzione";
			StringTable.mPropDirectionPointerInfo = "Imposta la modalità per l'indicatore di direzione (freccia arancione in centro).";

			StringTable.mPropCompass = "Indicatore di direzione (bussola)";
			StringTable.mPropCompassInfo = "Imposta la modalità per l'indicatore della direzione-bussola (freccia arancione triangolare sul cerchio della bussola).";

			StringTable.mPropAltAdjusment = "Correzione Altitudine";
			StringTable.mPropUseNMS = "Utilizzare NMS";
			// mPropUseNMSInfo explains the abbreviation by putting each initial letter in
			// brackets. The term is also used in mPropUsePIMInfo, in the NMS dialog captions and
			// in the sound texts.
			StringTable.mPropUseNMSInfo = "NMS è l'abbreviazione di (N)avigation (M)essage (S)ystem. Si tratta di messaggi SMS contenenti coordinate geografiche. Con questo modo si possono semplicemente inviare e ricevere messaggi completi di coordinate, per esempio se voleste inviare la vostra posizione a qualcuno.";
			StringTable.mPropUsePIM = "Utilizzare i miei contatti";
			StringTable.mPropUsePIMInfo = "Tramite questa opzione si ha la possibilità\u00A0 di selezionare il destinatario di un NMS da i miei contatti.";

			StringTable.mPropSyncPIM = "Sincronizzare i miei contatti";
			// mPropSyncPIMInfo ends with a trailing space after the last full stop. The space is
			// stored as part of the text.
			StringTable.mPropSyncPIMInfo = "Su alcuni telefoni l'accesso ai contatti è molto lento. In questo caso, ha senso che ape@map possa accedere ai tuoi contatti e memorizzarli all'interno del proprio programma, in modo da ottenere un accesso molto più rapido. I dati vengono salvati esclusivamente sul telefono e in forma crittografata. ";

			StringTable.mPropMinItemHeight = "Altezza minima voce";
			StringTable.mPropMinItemHeightInfo = "Determina l'altezza minima per le singole voci del menu. Gli elementi sono sempre alti almeno come il valore impostato, per la facilitare la stampa dell'elemento può essere utile aumentare l'altezza degli elementi.";
			StringTable.mPropDisplayOrient = "Orientamento dello schermo";
			// These three orientation labels are the same words as the entries of
			// mPropDisplayOrientationValues. They are separate fields, so a screen that shows the
			// single fields and one that shows the array can drift apart if only one of them is
			// edited.
			StringTable.mPropDisplayOrient_Portait = "Verticale";
			StringTable.mPropDisplayOrient_Land = "Orrizzontale";
			StringTable.mPropDisplayOrient_Sensor = "Sensore";

			StringTable.mPropCurItemBold = "Elemento menu selezionato grassetto";
			StringTable.mPropCurItemBoldInfo = "Se 'Attivo' il testo della voce del menu corrente viene mostrato con caratteri in grassetto.";

			StringTable.mPropTrackPenSize = "Spessore della linea del tracciato";
			// Each of the pen, pointer, point and POI size settings has a caption and an Info
			// text. The choice lists for them, further down, have four, three and three entries.
			// Position 1 means "Normale" in the point list but "Normale" in the POI list too,
			// while in the pen list position 1 is also "Normale", after "Sottile".
			StringTable.mPropTrackPenSizeInfo = "Rappresentazione dello spessore della linea per il percorso (e tracciato).";
			StringTable.mPropNavigationPointerSize = "Dimensione del puntatore";
			StringTable.mPropNavigationPointerSizeInfo = "Dimensione delle frecce di navigazione.";
			StringTable.mPropNavigationPointSize = "Dimensione del punto centrale";
			StringTable.mPropNavigationPointSizeInfo = "Dimensioni delle informazioni sul punto centrale.";
			StringTable.mPropNavigationPoiSize = "Poigrösse";
			StringTable.mPropNavigationPoiSizeInfo = "Dimensioni del POI.";


			// Each mPropInfo text lists the topics of one settings area in a single string,
			// separated by commas. Some lists end in "..." or "?" as literal characters. Nothing
			// here splits a list into separate items.
			StringTable.mPropInfoMap = "Rappresentazione, indicatore di direzione, cambio mappa, ?";
			StringTable.mPropInfoTrack = "Rappresentazione, distanza, tracciato, memorizzazione, indicatori di navigazione, segnalazione, ?";
			StringTable.mPropInfoWayPoints = "Raggio di ricerca, distanza waypoint";
			StringTable.mPropInfoGPS = "Fonte segnale GPS (interno, Bluetooth), correzione altitudine, A-GPS, ...";
			StringTable.mPropInfo3D = "Mappa 3D, visualizzazione, Cache";
			StringTable.mPropInfoPath = "Percorso cartella di lavoro";
			StringTable.mPropInfoNavMsg = "Messaggi di navigazione, ...";
			StringTable.mPropInfoSounds = "Impostazione suoni da utilizzare";
			StringTable.mPropInfoDisplay = "Orientamento dello schermo, illuminazione, colore, ...";
			StringTable.mPropInfoStatistic = "Altezza, sesso, età, peso, ...";

			StringTable.mPropStatisticCaloriesTitle = "Dati Personali";

			// The size choice lists do not all have the same length: four pen sizes, but three
			// point sizes and three POI sizes.
			StringTable.mPropTrackPenSizeOptions = new String[] { "Sottile", "Normale", "Spesso", "Molto spesso" };
			StringTable.mPropTrackPointSizeOptions = new String[] { "Normale", "Grande", "Molto grande" };
			StringTable.mPropPoiSizeOptions = new String[] { "Meschino", "Normale", "Grande" };

			StringTable.mPropTrackColor = "Colore tracciato";
			// Each colour setting has a caption and an Info text that describes what gets drawn in
			// that colour. The selectable colour names are the mColor fields further down.
			StringTable.mPropTrackColorInfo = "Colore del tracciato attualmente aperto sulla mappa.";

			StringTable.mPropCourseColor = "Corso di colore";
			StringTable.mPropCourseColorInfo = "Colore con il corso verrà illustrato con una freccia.";

			StringTable.mPropSpurColor = "Colore percorso";
			StringTable.mPropSpurColorInfo = "Colore del percorso o del tracciato attualmente in fase di registrazione sulla mappa.";

			StringTable.mPropPointColor = "Colore del punto di posizione corrente";
			StringTable.mPropPointColorInfo = "Colore del punto centrale sulla mappa.";

			StringTable.mPropNavigationPointerColor = "Colore puntatore";
			StringTable.mPropNavigationPointerColorInfo = "Colore degli indicatori di navigazione";

			StringTable.mPropWhistle = "Tubi di attivazione di visualizzazione";
			StringTable.mPropWhistleInfo = "Quando il display di comando di pfeif è attivata eingesaltet.";
			StringTable.mWhistleDetectionOn = "Rilevamento pfeif acceso.";

			StringTable.mPropMapNext = "Cambio automatico delle mappe";
			StringTable.mPropMapNextInfo = "Porta ad un cambiamento automatico della mappa quando vengono raggiunti gli estremi di questa ed un'altra mappa che copra la regione mancante è disponibile.";

			StringTable.mPropGpsDeactBack = "Disattivazione GPS in background";
			StringTable.mPropGpsDeactBackInfo = "Se 'ATTIVO', il GPS è spento quando ape@map si trova in background, tranne nei casi in cui un tracciato venga registrato oppure sia in esecuzione una statistica. Di conseguenza, il consumo della batteria è notevolmente ridotto, ma potrebbero volerci alcuni secondi finché la posizione corrente sarà nuovamente disponibile quando ape@map viene riportato in primo piano.";

			StringTable.mPropNmeaLog = "Logging GPS";
			// The file name "nmea.log" appears only inside this help text. Changing it here
			// changes what the user reads, not the name of any file that is written.
			StringTable.mPropNmeaLogInfo = "Utilizzato per l'analisi degli errori del GPS. Tutti i dati forniti dal GPS verranno scritti nel file 'nmea.log'.";

			// The sound settings come in pairs of a Name and a Description field, with one pair
			// per event. SoundRecordStart and SoundRecordStop hold "Avvio" and "Fine", the same
			// texts as mStart and mStop further down, in fields of their own.
			StringTable.SoundViewTitle = "Suoni";
			StringTable.SoundGpsSignalAvailableName = "Segnale GPS disponibile";
			StringTable.SoundGpsSignalAvailableDescription = "Viene riprodotto quando il segnale GPS è disponibile (anche dopo interruzioni temporanee)";
			StringTable.SoundGpsSignalLostName = "Segnale GPS perso";
			StringTable.SoundGpsSignalLostDescription = "Viene riprodotto quando il segnale GPS non è più disponibile.";
			StringTable.SoundTrackLostName = "Tracciato perso";
			StringTable.SoundTrackLostDescription = "Viene riprodotto quando ti trovi troppo distante dal tracciato. (Vedere Impostazione '0', sotto Tracciati)";
			StringTable.SoundNmsReceivedName = "Ricevuto NMS";
			StringTable.SoundNmsReceivedDescription = "Viene riprodotto quando si riceve un nuovo NMS.";
			StringTable.SoundRecordStart = "Avvio";
			StringTable.SoundRecordStop = "Fine";

			StringTable.mCoordinateItemTitel = "Coordinate di input";

			// Each colour is a separate field rather than part of an array, so a colour list shows
			// these names in the order its reader chooses. mColorSelectionTitle,
			// mColorComposeTitle and the last three fields are dialog captions, not colour names.
			StringTable.mColorMagenta = "Magenta";
			StringTable.mColorRed = "Rosso";
			StringTable.mColorBlue = "Blu";
			StringTable.mColorGreen = "Verde";
			StringTable.mColorYellow = "Giallo";
			StringTable.mColorOrange = "Arancione";
			StringTable.mColorBlack = "Nero";
			StringTable.mColorWhite = "Bianco";
			StringTable.mColorTuerkis = "Turchese";
			StringTable.mColorTuerkisLight = "Turchese chiaro";
			StringTable.mColorYellowGreen = "Verde chiaro";
			StringTable.mColorLila = "Viola";
			StringTable.mColorDarkBlue = "Dark Blue";
			StringTable.mColorMenu = "Menu";
			StringTable.mColorSelectionTitle = "Scegli un colore";
			StringTable.mColorComposeTitle = "Definire il colore";
			StringTable.mColorCurrent = "Colore corrente";
			StringTable.mColorName = "Nome colore";
			StringTable.mColorNewName = "Nuovo colore";

			StringTable.mInfoPaneLine1 = "Info linea 1";
			StringTable.mInfoPaneLine2 = "Info linea 2";
			StringTable.mInfoNoSat = "Ricerca satellite...";
			// mInfoNoSat and mInfoNoSatPermanent describe two different states: still searching,
			// and GPS switched off on the phone. Only the first matches mSearchForSatellits, word
			// for word.
			StringTable.mInfoNoSatPermanent = "GPS è disabilitato sul telefono.";

			// mTrackSavedInfo has two lines split by \n, and its second line ends with "come" and
			// no colon. The three mTrackNameInfo texts describe the naming choices: date only,
			// address only, and date plus address.
			StringTable.mTrackSavedInfo = "Registrazione del tracciato conclusa.\nSalva tracciato come";
			StringTable.mTrackNameAutoTitle = "Selezionare nome del tracciato";
			StringTable.mTrackNameInfoDefault = "Solo data";
			StringTable.mTrackNameInfoAddress = "Indirizzo attuale della posizione corrente sulla mappa";
			StringTable.mTrackNameInfoAddressWithDate = "Data + indirizzo attuale";
			StringTable.mCmdMaps = "Mappe";
			StringTable.mCmdGps = "Gps";

			StringTable.mCmdTracks = "Gestione tracciati";
			StringTable.mCmdDest = "Definire punto di destinazione";
			StringTable.mCmdDestDetail = "Imposta la posizione corrente sulla mappa come un punto di destinazione";
			StringTable.mCmdClearDest = "Elimina destinazione";
			StringTable.mCmdSearch = "Ricerca località";
			StringTable.mCmdSearchDetail = "Ricerca di una località tramite il nome. Questa può essere eseguita online (in rete), oppure offline se il database delle località è stato precedentemente scaricato.";
			StringTable.mCmdNavMsgs = "Gestione NMS";
			StringTable.mCmdOpenTrack = "Apri tracciato";
			StringTable.mCmdOpenTrackDetail = "Aprire un tracciato esistenti.";
			StringTable.mCmdCloseTrack = "Chiudi tracciato";
			StringTable.mCmdCloseTrackDetail = "Chiude il tracciato attualmente aperto.";
			StringTable.mCmdNavToCoord = "Naviga verso coordinate";
			StringTable.mCmdNavToCoordDetail = "Si possono imettere delle coordinate ed impostarle come punto di destinazione.";
			StringTable.mCmdSearchTour = "Ricerca itinerario";
			StringTable.mCmdCloseMap = "Chiudi la mappa";
			StringTable.mCmdAbout = "Info su ape@map";
			StringTable.mCmdEditTrack = "Modifica tracciato";
			StringTable.mCmdEditTrackDetail = "Avvia la modalità\u00A0di disegno per un tracciato esistente.";
			StringTable.mCmdClearLicenses = "Elimina Licenze";
			StringTable.mCmdSpurReset = "Ripristina tracciato";
			StringTable.mCmdRecordTrack = "Registra tracciato";
			StringTable.mCmdRecordTrackDetail = "Passa subito alla finestra 'Registra tracciato' (metà\u00A0superiore dello schermo)";
			StringTable.mCmdContinueTrack = "Oppure continua con tracciato precedente";
			StringTable.mCmdStepTrack = "Selezione ON/OFF";
			StringTable.mCmdAddPoint = "Aggiungi waypoint";
			StringTable.mCmdAddPointInfo = "Aggiungere un nuovo waypoint";
			StringTable.mCmdSendLog = "Invia file di errore";
			StringTable.mCmdLoadMaps = "Caricare le mappe";
			StringTable.mCmdHistory = "Percorso";
			StringTable.mCmdHistoryDelete = "Cancellare l'intero percorso";

			StringTable.mCmdSucheErweitert = "Ricerca Avanzata";
			StringTable.mCmdSucheLokal = "Ricerca locale (senza rete)";
			StringTable.mCmdNavigateToStart = "Navigare al punto di partenza";

			StringTable.mCmdPreload = "Salvare";

            StringTable.mMyWaypoints = "I miei Waypoint";

			// mPoiCategory_City and mPoiCategory_Town both hold "Città". Any list that shows both
			// categories will show two identical labels, even though the fields are distinct.
			StringTable.mPoiCategory_Waypoint = "Waypoint";
			StringTable.mPoiCategory_Navpoint = "Punto Navigation";
			StringTable.mPoiCategory_Camera = "Macchina fotografica";
			StringTable.mPoiCategory_Peak = "Top";
			StringTable.mPoiCategory_AlpineHut = "Capanna";
			StringTable.mPoiCategory_Capital = "Capitale";
			StringTable.mPoiCategory_City = "Città";
			StringTable.mPoiCategory_Town = "Città";
			StringTable.mPoiCategory_Village = "Villaggio";
			StringTable.mPoiCategory_Parking = "Posteggio";
			StringTable.mPoiCategory_Restaurant = "Ristorante";
			StringTable.mPoiCategory_Fuel = "Distributore di benzina";
			StringTable.mPoiCategory_Fastfood = "Fast Food";
			StringTable.mPoiCategory_Cafe = "Caffetteria";
			StringTable.mPoiCategory_Hospital = "Ospedale";
			StringTable.mPoiCategory_Pub = "Pub";
			StringTable.mPoiCategory_BusStation = "Stazione Degli Autobus";
			StringTable.mPoiCategory_Toilets = "WC";
			StringTable.mPoiCategory_Atm = "ATM";
			StringTable.mPoiCategory_Bar = "Bar";
			StringTable.mPoiCategory_Theater = "Teatro";
			StringTable.mPoiCategory_Cinema = "Cinema";
			StringTable.mPoiCategory_Nightclub = "Locale notturno";
			StringTable.mPoiCategory_Biergarten = "Beer Garden";
			StringTable.mPoiCategory_IceCream = "Ice Cream Parlour";
			StringTable.mPoiCategory_Taxi = "Taxi";

			// mHelpOfflineMapsDetail further down names "Salva mappa:Totale", the exact text of
			// mCmdKarteSpeichernGesamt. If that caption is edited, the help text will point to an
			// entry that no longer reads that way.
			StringTable.mCmdMapScale = "Scala Mappa";
			StringTable.mCmdAktualisieren = "Aggiornare";
			StringTable.mCmdKarteSpeichernGesamt = "Salva mappa:Totale";
			StringTable.mCmdKarteSpeichern = "Salva Mappa:Area";
			StringTable.mCmdKarteLoeschenArea = "Cancella mappa:Area";
			StringTable.mCmdKarteLoeschen = "Cancella mappa";
			StringTable.mCmdCacheLoeschen = "Cancella cache";
			StringTable.mCmdAddToGroup = "Aggiungi al gruppo";
			StringTable.mCmdRemoveFromGroup = "Rimuovi dal gruppo";
			StringTable.mCmdRemoveGroup = "Rimuovi gruppo";
			StringTable.mCmdRemoveAllGroups = "Rimuovere tutti i gruppi";
			StringTable.mCmdKarteTrackSpeichern = "Salva Mappa: Tracciato";
			StringTable.mCmdOrtsdatenSpeichern = "Memorizzare dati locale";
			StringTable.mCmdGrpSonstige = "Altri comandi";
			StringTable.mCmdGrpWegpunkt = "Waypoint:Comandi";
			StringTable.mCmdGrpWegpunktDetail = "Waypoint:Operazioni";
			StringTable.mCmdGrpTrack = "Tracciato: Comandi";
			StringTable.mCmdGrpTrackDetail = "Tracciato: Operazioni";
			StringTable.mCmdGrpSearch = "Comandi di ricerca";
			StringTable.mCmdGrp3D = "Comandi 3D";
			StringTable.mCmdGrpVTM = "Comandi di vettore";
			// The 3D and vector style commands both start with a "Normale" caption, held in
			// separate fields. Each caption has its own Detail text, which is what tells the two
			// apart.
			StringTable.mCmd3DOpsNormal = "Normale";
			StringTable.mCmd3DOpsNormalDetail = "Stile mappa in 3D";
			StringTable.mCmd3DOpsSteigung = "Pendenza";
			StringTable.mCmd3DOpsSteigungDetail = "Pendenza a colori";
			StringTable.mCmd3DOpsSchatten = "Ombra";
			StringTable.mCmd3DOpsSchattenDetail = "Ombre in tempo reale";
			StringTable.mCmd3DOpsGipfel = "Ricerca vette";
			StringTable.mCmd3DOpsGipfelDetail = "Visuale per la ricerche delle vette";

			StringTable.mCmdVTMOpsNormal = "Normale";
			StringTable.mCmdVTMOpsNormalDetail = "Stile mappa normale";
			StringTable.mCmdVTMOpsHiking = "Sentieri";
			StringTable.mCmdVTMOpsHikingDetail = "Sentieri in colori";
			StringTable.mCmdVTMOpsStreet = "Strada per ciclisti";
			StringTable.mCmdVTMOpsStreetDetail = "Strada per ciclisti in colori";
			StringTable.mCmdVTMOpsOSMA = "OSMA";
			StringTable.mCmdVTMOpsOSMADetail = "Stile OSMA";

			StringTable.mNmsReceived = "Ricevuto NMS";
			StringTable.mNmsNotAvailable = "Connessione non disponibile!";

			StringTable.mGpsManagementTitle = "Gestione Gps";
			StringTable.mGpsConnect = "Connettere";
			StringTable.mGpsConnectEmu = "Connettere (Emu)";
			StringTable.mGpsDisconnect = "Disconnettere";
			StringTable.mGpsWatch = "Mostra dati GPS";
			StringTable.mGpsSearch = "Cerca periferiche";
			// mGpsCmdOnOff keeps the English "ON/OFF" in upper case, and its _Info text describes
			// toggling the connection. mGpsWatchLat and mGpsWatchLon carry an axis letter in
			// brackets after the word.
			StringTable.mGpsCmdOnOff = "GPS ON/OFF";
			StringTable.mGpsCmdOnOff_Info = "Interrompe la connessione GPS quando collegato o viceversa";
			StringTable.mOpenLastMap = "Aprire ultima mappa";
			StringTable.mNoMapFound = "Nessuna mappa corrispondente trovata";
			StringTable.mFileDoesNotExist = "File non trovato";
			StringTable.mGpsDeviceSelect = "Scegliere un dispositivo GPS";
			StringTable.mGpsWatchLat = "Latitudine (N)";
			StringTable.mGpsWatchLon = "Lunghezza (E)";
			StringTable.mGpsWatchAlt = "Altitudine";
			StringTable.mPropNewValueTitel = "Nuovo valore";
			StringTable.mPropApplicationDir = "Cartella applicazione";
			StringTable.mPropApplicationDirInfo = "Informazioni cartella applicazione";
			StringTable.mStart = "Avvio";
			StringTable.mStop = "Fine";
			StringTable.mPluginsDynamicallyActivated = "Seguente/i Plugin abilitato/i:";

			StringTable.mCanceledByUser = "Annullato dall'utente";
			StringTable.mHeartRateDependencyNotInstalled = "Dipendenza mancante";
			StringTable.mHeartRateUnrecognized = "Versione sbagliata, forse è necessario un aggiornamento?";
			StringTable.mHeartRateUnkownError = "Errore sconosciuto";
			StringTable.mHeartRateOtherError = "Richiesta di accesso non riuscito. Controllare logcat per dettagli.";
			StringTable.mHeartRateChannelNotAvailable = "Canale non disponibile.";
			// The three Info texts form one notice in order: what is missing, what to install, and
			// a closing question. They are separate fields, so each line is shown wherever that
			// particular field is read.
			StringTable.mHeartRateDependencyNotInstalledInfo1 = "Un servizio necessario per ANT+ mancante.";
			StringTable.mHeartRateDependencyNotInstalledInfo2 = "Si prega di installare il plugin per ANT+ o di aggiornarlo.";
			StringTable.mHeartRateDependencyNotInstalledInfo3 = "Vorresti accedere a 'Google Play Store' per installarlo ora?";
			StringTable.mHeartRateDevices = "Dispositivi HR";
			StringTable.mHeartRateBtLe_SearchForDevices = "Ricerca dispositivi...";
			// mHeartRateBtLe_ErrorConnectGatt begins with a method name written as plain text. The
			// other Bluetooth LE texts are full sentences ending with a full stop.
			StringTable.mHeartRateBtLe_ErrorConnectGatt = "connectGatt non ha restituito alcun risultato";
			StringTable.mHeartRateBtLe_Disconnected = "Scollegato.";
			StringTable.mHeartRateBtLe_NoHeartrateServiceFound = "Nessun servizio Heart-Rate trovato sul dispositivo.";
			StringTable.mHeartRateBtLe_ErrorDiscoverServices = "I servizi non possono essere accessibili.";
			StringTable.mHeartRatePlugin_Title = "Frequenza cardiaca";
			StringTable.mHeartRatePlugin_Type = "Tipo";
			StringTable.mHeartRatePlugin_CurrentValue = "Valore corrente";

			StringTable.mOverlayPlugin_Title = "Sovrapposizioni";
			StringTable.mOverlayPlugin_UpdateOverlays = "Aggiornare le sovrapposizioni...";

			StringTable.mMapCanvas_NetPos = "Posizione nella rete";
			StringTable.mMapCanvas_Loading = "Caricamento in corso ...";
			StringTable.mMapCanvas_Connected = "GPS connesso";
			StringTable.mMapCanvas_Disconnected = "GPS disconnesso";
			StringTable.mMapCanvas_MapReticle = "Posizione";
			StringTable.mMapCanvas_SendCurLoc = "Inviare posizione";
			StringTable.mMapCanvas_MapTrack = "Mappa<->Tracciato";
			StringTable.mMapCanvas_Sat = "Satellite";
			StringTable.mMapCanvas_hideMenu = "Chiudere menu";
			StringTable.mMapCanvas_selectMap = "Zoom";
			StringTable.mMapCanvas_DirectionPointer = "Puntatore dell'attuale direzione";
			StringTable.mMapCanvas_NoValidPosition = "Nessuna posizione valida trovata da inviare!";
			StringTable.mMapCanvas_NoDefHelpCall = "Crea un messaggio d'aiuto";
			StringTable.mMapCanvas_Display = "Schermo";
			// mMapCanvas_DisplayChangeSize states a restart is needed after the screen size
			// changes. The texts above it are captions for map-screen commands and states.
			StringTable.mMapCanvas_DisplayChangeSize = "Le dimensioni dello schermo sono state modificate, riavviare ape@map!";
			// The pointer lists here have different lengths: five direction modes, then three
			// compass modes. Each list is independent of the other.
			StringTable.mMapCanvas_DirectionPointerValues = new String[] {"Spento", "Sensibile", "Lento", "Molto lento", "Compasso" };
			StringTable.mMapCanvas_CompassPointerValues = new String[] {"Spento", "Acceso", "Lampeggiante" };
			// mMapCanvas_MapRotationValues lists "Spento" before "Acceso", while mBooleanChoices
			// lists "Acceso" first. Position 0 means off in one array and on in the other, so the
			// two cannot be swapped.
			StringTable.mPropMapCanvasMapRotation = "Ruotare la mappa";
			StringTable.mPropMapCanvasMapRotationInfo = "Determina se e con quale angolazione la mappa viene ruotata.";
			StringTable.mMapCanvas_MapRotationValues = new String[] { "Spento", "Acceso" };
			StringTable.mMapCanvas_CmdZoomInInfo = "Zoom direzione dettaglio";
			StringTable.mMapCanvas_CmdZoomOutInfo = "Zoom direzione panoramica";

			// mMapCanvas_CentralPointValues holds the same three labels as
			// mMapCanvas_CompassPointerValues. They are separate arrays, so changing an entry in
			// one leaves the other as it is.
			StringTable.mMapCanvas_CentralPointValues = new String[] { "Spento", "Acceso", "Lampeggiante" };

			StringTable.mMapCanvas_CmdMapOnfOff = "Mappa ON/OFF";
			StringTable.mMapCanvas_CmdMapOnfOffInfo = "Chiude la mappa quando aperta e viceversa";
			StringTable.mMapCanvas_CmdSpurOnOff = "Traccia ON/OFF";
			StringTable.mMapCanvas_CmdSpurOnOffInfo = "Mostra o nasconde il tracciato.";
			StringTable.mMapCanvas_CmdToggleReticle = "Reticolo ON/OFF";
			StringTable.mMapCanvas_CmdToggleReticleInfo = "Mostra o nasconde il mirino.";
			StringTable.mMapCanvas_CmdMapRotation = "Ruotare la mappa";
			StringTable.mMapCanvas_CmdRotationInfo = "Ruotare la mappa di 90 o 270 gradi.";
			StringTable.mMapCanvas_CmdShowGpsInfo = "Mostra info GPS";

			StringTable.mMapList_NoAvailableDB = "Non ci sono dati di localizzazione disponibili!";
			StringTable.mMapList_Title = "Selezionare una mappa";
			StringTable.mMapList_MapNoAvailable = "Non ci sono mappe disponibili";
			StringTable.mMapDlg_Title = "Mappe";
			StringTable.mMapDlg_ShowAtlas = "Invio";
			StringTable.mMapDlg_Reload = "Ricaricare";
			StringTable.mMapDlg_Up = "in alto";
			StringTable.mMapDownl = "Download";
			// mMapDownlFirst and mMapDownlSecond are the two prompts for picking the corners of a
			// download area, first and then second. mMapDownlChange is the text for changing those
			// points afterwards.
			StringTable.mMapDownlFirst = "Selezionare il primo punto per l'area da scaricare.";
			StringTable.mMapDownlSecond = "Selezionare il secondo punto per l'area da scaricare.";
			// The 10.000 km² limit in this message is only text. Changing the number here does not
			// change the limit the code enforces.
			StringTable.mMapDownlTooLarge = "L'area da scaricare è troppo grande (max 10.000 km²)!";
			StringTable.mMapDownlChange = "Cambiare Punti per l'area da scaricare o salvare tramite menu.";
			StringTable.mMapDownlFinished = "Download eseguito:";
			StringTable.mMapDownlFinishedError = "Download errato:";
			StringTable.mMapDownlErrNoNetwork = "Nessuna connessione di rete disponibile";
			StringTable.mMapDownlErrNoNetworkMap = "Il download offline è possibile solo per le mappe online";
			StringTable.mMapDownlNoTrack = "Nessun tracciato caricato";
			// This message has one '@' inside quotes and surrounded by spaces. Filled with
			// "Italia", it reads "( 'Italia' )".
			StringTable.mMapDownlFirstSelectedVtMap = "E' stata selezionata una mappa vettoriale ( '@' ) con la versione Free di ape@map (con la versione Pro, sono disponibili tutti i paesi)";
			StringTable.mMapDownlFirstVtMap = "Il primo paese selezionato come mappa vettoriale nella versione standard di ape@map è gratuita (con la versione Pro, sono disponibili tutti i paesi).";
			// mMapDownlMapsOk and mMapDownlMapsExisted each end with \n, so text joined after them
			// starts on a new line. mMapDownlMapsErr has no trailing newline.
			StringTable.mMapDownlMapsOk = "Tile caricati con successo.\n";
			StringTable.mMapDownlMapsExisted = "Tile risultano già\u00A0archiviati.\n";
			StringTable.mMapDownlMapsErr = "Impossibile caricare le Tile!";
			StringTable.mMapDeleteMapsErr = "Tile nella zona sono stati cancellati!";
			StringTable.mMapLoadRuntimeErr = "Mappa errata. Si prega di aggiornare le mappe nel menu opzioni!";
			StringTable.mNmsDlg_Title = "NMS";
			StringTable.mNmsDlg_ShowMap = "Mostra mappa";
			StringTable.mNmsDlg_New = "Nuovo modello";
			StringTable.mNmsDlg_DeleteAll = "Rimuovere tutti";
			StringTable.mNmsDlg_Responsable = "Richiedi NMS";
			StringTable.mNmsDlg_SearchAddress = "Cerca Indirizzo";
			StringTable.mNmsDlg_LoadContact = "Carica contatti";
			StringTable.mNmsDlg_Addresses = "Indirizzi";
			StringTable.mNmsSendDlg_Title = "Messaggio Nav.";
			// The send dialog field labels end in a colon, and the matching values are not part of
			// these strings. mNmsSendDlg_Template and mNmsSendDlg_Vorlage are two fields with
			// different wording for a template.
			StringTable.mNmsSendDlg_Coord = "Coordinate:";
			StringTable.mNmsSendDlg_Address = "Indirizzo:";
			StringTable.mNmsSendDlg_No = "Numero:";
			StringTable.mNmsSendDlg_Subject = "Oggetto:";
			StringTable.mNmsSendDlg_Message = "Messaggio:";
			StringTable.mNmsSendDlg_Template = "Usa modello";
			StringTable.mNmsSendDlg_Invalid = "Cancella NMS non validi";
			StringTable.mNmsSendDlg_TxtTemplate = "Testo originale:";
			StringTable.mNmsSendDlg_HelpCall = "Messaggio di aiuto";
			StringTable.mNmsSendDlg_MsgToBig = "Messaggio troppo lungo!";
			StringTable.mNmsSendDlg_HelpCallCheck = "Come messaggio di aiuto";
			StringTable.mNmsSendDlg_Vorlage = "Modello NMS";
			StringTable.mNmsAdrSearchDlg_Address = "Ricerca indirizzo:";
			StringTable.mNmsAdrSearchDlg_List = "Indirizzi:";
			StringTable.mNmsAdrDlg_Address = "Indirizzo:";
			StringTable.mNmsAdrDlg_Name = "Nome:";
			StringTable.mNmsAdrDlg_Type = "Tipo:";
			StringTable.mLocSearchDlg_Search = "Cerca";
			StringTable.mLocSearchDlg_SearchNew = "Nuova ricerca";
			StringTable.mLocSearchDlg_Reset = "Cancella dati inseriti";
			StringTable.mLocSearchDlg_Next = "Pagina successiva";
			StringTable.mLocSearchDlg_Prev = "Pagina precedente";
			StringTable.mLocSearchDlg_Location = "Nome località";
			StringTable.mLocSearchDlg_Dir = "Cartella località";
			StringTable.mLocSearchDlg_List = "Lista località";
			StringTable.mLocSearchDlg_NoResults = "Nessuna corrispondenza";
			StringTable.mTrackDlg_Title = "Gestione tracciato";
			StringTable.mTrackDlg_OverwriteTitle = "Domanda";
			// The '@' is replaced by the track name. The \n\n separates the notice from the
			// question.
			StringTable.mTrackDlg_Overwrite = "Track '@' già presente!\n\nSovrascrivere?";
			StringTable.mTrackDlg_StartTrack = "Avvio tracciato";
			StringTable.mTrackDlg_StartTrackName = "Nome";
			StringTable.mTrackDlg_RecordTrackName = "Nome tracciato";
			StringTable.mTrackDlg_NewTrack = "Nuovo tracciato";
			StringTable.mTrackDlg_DrawTrack = "Disegna/modifica tracciato";
			StringTable.mTrackDlg_DrawTrackDetail = "Avvia la modalità\u00A0disegno per un nuovo tracciato.";
			// This label states that a point with an empty name is not saved. The rule lives where
			// the name is read, not in this assignment, which only stores the text.
			StringTable.mTrackDlg_NewTrackName = "Nome (Se lasciato vuoto, il punto non viene salvato)";
			StringTable.mTrackDlg_AddPoint = "Aggiungi punto";
			StringTable.mTrackDlg_EditPoint = "Modifica punto";
			StringTable.mTrackDlg_ShowPoint = "Punto di vista";
			StringTable.mTrackDlg_AppendTrack = "Continua con il tracciato";
			StringTable.mTrackDlg_AddPointDesc = "Descrizione";
			StringTable.mTrackDlg_BackupWarning = "Attenzione, questa operazione può ricaricare, salvare o eliminare il database dei NMS";
			StringTable.mTrackDlg_StopTrack = "Termina tracciato";
			StringTable.mTrackDlg_OpenTrack = "Apri tracciato";
			StringTable.mTrackDlg_CloseTrack = "Chiudi tracciato";
			StringTable.mTrackDlg_AppendSpur = "Vuoi comprendere i dati del tracciaro nel percorso?";
			// The '@' in mTrackDlg_LastTrack is inside quotes before the question mark. Filled
			// with "Giro", it reads "Proseguire con l'ultimo tracciato 'Giro'?".
			StringTable.mTrackDlg_LastTrack = "Proseguire con l'ultimo tracciato '@'?";
			StringTable.mTrackDlg_AlreadyLoaded = "Le carte escursioni erano già\u00A0completamente caricate!";
			StringTable.mTrackDlg_SRTMAdjust = "Regolare con altezze SRTM";
			StringTable.mTrackDlg_StoreAsGPX = "Salva come file GPX";
			StringTable.mTrackDlg_StoreAsGPXProg = "Salva tracciato come GPX";
			StringTable.mTrackDlg_ProcessProg = "Modifica tracciato...";
			StringTable.mTrackDlg_MirrorTrack = "Inverti direzione tracciato";
			StringTable.mTrackDlg_StartEndTime = "Inizio e di fine";
			StringTable.mTrackDlg_MirrorTrackInfo = "Riflettere traccia corrente.";
			StringTable.mTrackDlg_SendTrackInfo = "Invia traccia corrente.";
			StringTable.mTrackDlg_NavigateToStartInfo = "Iniziato un extenes Strassennavi con punto di destinazione per tenere traccia";
			StringTable.mTrackDlg_StartTime = "Ora di inizio";
			StringTable.mTrackDlg_EndTime = "Ora fine";
			StringTable.mTrackRecordStart = "Acceso";
			StringTable.mTrackRecordStop = "Terminare";
			StringTable.mTrackRecordAddSpurData = "Acquisizione tracciato";
			// The three routing mode names are separate fields. mRoutingModeName_Foot reads
			// "Escursioni", the same word as mSportsWandern further down.
			StringTable.mRoutingModeName_Car = "Macchina";
			StringTable.mRoutingModeName_Bike = "Bici";
			StringTable.mRoutingModeName_Foot = "Escursioni";
			StringTable.mTrackDrawingSettings_UseRouting = "Utilizzare il routing";
			StringTable.mTrackDrawingSettings_TrackAppendMode = "Aggiungere punti solo alla fine";
			StringTable.mTrackDrawingSettings_AddNavPois = "Invia il tuo Abbiegeinfos di routing";
			StringTable.mTrackNameTextField_Automatic = "automatico";
			StringTable.mTrackRoutingWarningMessage = "Attenzione, l'opzione 'Con Routing' funziona meglio utilizzando le carte &quot;Open Street Map 'o' Apri Cycle Map '. In collaborazione con altre carte, il percorso non è sempre esatto.";
			StringTable.mTrackPane_GetRoute = "Calcolo percorso...";
			// This label and its help text describe a rule in which values below 50 m turn the
			// alarm off. The rule itself is applied where the value is read, not in this file.
			StringTable.mTrackPropMaxErrorDistance = "max. errore distanza in metri 0-50m = Spento";
			StringTable.mTrackPropMaxErrorDistanceInfo = "Se ci si allontana oltre questa distanza (in metri) dal tracciato attualmente caricato, suona un allarme. Valori inferiori a 50m non vengono presi in considerazione e l'allarme risulta sempre disattivato. Per chiarimento: Valori molto piccoli porterebbero all'attivazione continua dell'allarme a causa dell'imprecisione del GPS.";
            // The unit m/s is written into the label text. This constructor stores no limit, so
            // the speed that applies comes from where the setting is read.
            StringTable.mTrackPropMaxSpeed = "Velocità max. (m/s) per la registrazione del tracciato";
			StringTable.mTrackPropMaxSpeedInfo = "Punti del tracciato ad una velocità superiore rispetto a quanto indicato non sono inclusi nella registrazione.";
			StringTable.mTrackProp_WaypointDistance = "Distanza waypoint (metri)";
			StringTable.mTrackProp_WaypointDistance_Desc = "Il waypoint successivo più vicino di questa distanza viene evidenziato e il nome visualizzato nella riga di informazioni";
			StringTable.mTrackProp_NavPointDistanceM = "Nav.Punkt distanza display (metri)";
			StringTable.mTrackProp_NavPointDistanceM_Desc = "A questa distanza il punto di navigazione appare al più tardi.";
			StringTable.mTrackProp_NavPointDistanceS = "Nav.Punkt distanza display (secondi)";
			StringTable.mTrackProp_NavPointDistanceS_Desc = "Tenendo conto della velocità del modem del punto di navigazione viene visualizzata quando ci si arriva entro questo periodo.";
			StringTable.mTrackSelectDlg_Title = "Selezionare tracciato";
			StringTable.mLicenceMgr_Title = "Licenza";
			StringTable.mLicenceMgr_Sent = "La licenza è stata richiesta.";
			StringTable.mLicenceMgr_Clear = "Le licenze sono state cancellate.";
			StringTable.mLicenceMgr_ClearInfo = "Se si imposta questa voce su 'ON' tutte le mappe con licenza verranno rimosse e si potranno riattivare su di un altro telefono.";
			StringTable.mLicences = "Licenze";
			StringTable.mLicencesWhichActive = "Informazioni su quali licenze sono attive ed inserimenti di licenze";
			StringTable.mLicenceActivate = "Inserire licenza";
			StringTable.mLicencesNoLicenseFound = "Nessuna licenza trovato.";
			// In these validation messages the first '@' is the rejected value and the second is
			// the bound or the extra detail, filled in that order.
			StringTable.mPropVal_Integer_TooSmall = "Valore non valido '@'! deve essere maggiore o uguale di '@'.";
			StringTable.mPropVal_Integer_TooBig = "Valore non valido '@'! deve essere inferiore a '@'.";
			StringTable.mPropVal_Integer_Unkown = "Valore non valido '@'! @";
			StringTable.mPropVal_Choice_Error = "Valore non valido '@'!";
			StringTable.mKeyAssign_KeyAssign = "Comandi / Tasti";
			StringTable.mKeyAssign_Execute = "Esegui comando";
			StringTable.mKeyAssign_AssignKey = "Assegna Tasto";
			StringTable.mKeyAssign_RemoveKey = "Rimuovi Tasto";
			StringTable.mKeyAssign_Info = "Informazioni";
			StringTable.mKeyAssign_PressKey = "Si prega di premere il tasto";
			StringTable.mKeyAssign_Key = "Tasto";
			// mKeyAssign_ForbiddenKey names five keys in upper case: SU, GIÙ, SINISTRA, DESTRA and
			// SELEZIONE. These are the same words as mKeyAssign_Up through mKeyAssign_Fire, so if
			// those captions are edited, this message should be changed with them.
			StringTable.mKeyAssign_ForbiddenKey = "i tasti SU, GIÙ, SINISTRA, DESTRA ed SELEZIONE non possono essere assegnati ad altre funzioni.\nSi prega di selezionare un altro tasto.";
			StringTable.mKeyAssign_Up = "Su";
			StringTable.mKeyAssign_Down = "Giù";
			StringTable.mKeyAssign_Left = "Sinistra";
			StringTable.mKeyAssign_Right = "Destra";
			StringTable.mKeyAssign_Fire = "Selezione";
			StringTable.mKeyAssign_Menue1 = "Menu1";
			StringTable.mKeyAssign_Menue2 = "Menu2";
			StringTable.mKeyAssign_KeyNo = "Nessun tasto";
			StringTable.mTrackStatistic_TrackStatistic = "Statistica tracciato";
			StringTable.mRecordingStatistic_RecordingStatistic = "Statistiche di registrazione";
			StringTable.mTrackStatistic_Settings = "Impostare";
			StringTable.mTrackStatistic_TrackInfo = "Info tracciato";
			StringTable.mTrackStatistic_TrackDistance = "Distanza tracciato";
			StringTable.mTrackStatistic_Height = "Altitudine";
			StringTable.mTrackStatistic_HeightM = "Altitudine (m):";
			StringTable.mTrackStatistic_Duration = "Durata";
			StringTable.mTrackStatistic_DurationHours = "Durata (h):";
			StringTable.mTrackStatistic_Length = "Lunghezza";
			StringTable.mTrackStatistic_Width = "Larghezza";
			StringTable.mTrackStatistic_Heightmeters = "Metri";
			StringTable.mTrackStatistic_Speed = "Velocità";
			StringTable.mTrackStatistic_Time = "Tempo";
			StringTable.mTrackStatistic_RecordingTrackLengthAlt = "Altitudine";
			StringTable.mTrackStatistic_AltName = "Profilo altim.";
			StringTable.mTrackStatistic_AltModel = "Profilo altimetrico";
			StringTable.mTrackRecording_RecordStart = "Inizio";
			StringTable.mTrackRecording_RecordPause = "Pausa";
			StringTable.mTrackRecording_RecordResume = "Continuare";
			StringTable.mTrackRecording_RecordStop = "Fine";
			StringTable.mTrackRecording_AddWaypoint = "WP+";
			StringTable.mTrackRecording_AddTrackNameHint = "Inserire il nome del tracciato";
			StringTable.mTrackRecording_WithFilter = "con filtro";
			// Each navigation turn has a name and a _Desc field. The numbered variants 1 and 2
			// describe the first and second of two possible turns on the same side.
			StringTable.mNavPoi_GroupTitle = "Navigazione";
			StringTable.mNavTitle = "Tipo di navigazione";
			StringTable.mNavNo = "No";
			StringTable.mNavNo_Desc = "No";
			StringTable.mNavTurnLeft = "Girare a sinistra";
			StringTable.mNavTurnLeft_Desc = "Girare a sinistra";
			StringTable.mNavTurnRight = "Girare a destra";
			StringTable.mNavTurnRight_Desc = "Girare a destra";
			StringTable.mNavTurnLeft1 = "Girare a sinistra (prima)";
			StringTable.mNavTurnLeft1_Desc = "Svoltare a sinistra il primo di 2 modi.";
			StringTable.mNavTurnLeft2 = "Girare a sinistra (secondo)";
			StringTable.mNavTurnLeft2_Desc = "Svoltare a sinistra il secondo di 2 modi.";
			StringTable.mNavTurnRight1 = "Girare a destra (prima)";
			StringTable.mNavTurnRight1_Desc = "Girare a destra dalle prime 2 opzioni.";
			StringTable.mNavTurnRight2 = "Girare a destra (secondo)";
			StringTable.mNavTurnRight2_Desc = "Girare a destra sul secondo dei 2 modi.";
			StringTable.mNavQuickInsertList_Title = "Invia NavPoi";
			StringTable.mTrackStatistic_Prop_ShowTrackLength = "Lunghezza tracciato";
			StringTable.mTrackStatistic_Prop_ShowTrackHeight = "Dislivello tracciato";
			StringTable.mTrackStatistic_Prop_ShowWeg = "Distanza/Altitudine";
			StringTable.mTrackStatistic_Prop_ShowSpeed = "Velocità";
			StringTable.mTrackStatistic_Prop_ShowTime = "Tempo";
			StringTable.mTrackDraw_StartPoint = "Disegnare primo punto";
			StringTable.mTrackDraw_NextPoint = "Disegnare/Cancellare il punto successivo";
			StringTable.mTrackDraw_ClearPoint = "Elimina punto";
			StringTable.mTrackDraw_EditPoint = "Modifica/Cancella il punto";
			// Each sport is a separate field rather than one array, so the order in which sports
			// appear is set by the reader. The three fitness labels after them run from most to
			// least sporty.
			StringTable.mSportsWandern = "Escursioni";
			StringTable.mSportsMountainbiken = "Mountain bike";
			StringTable.mSportsRadfahren = "Ciclismo";
			StringTable.mSportsSkitouren = "Sci alpinismo";
			StringTable.mSportsNordicWalking = "Nordic Walking";
			StringTable.mSportsReiten = "Equitazione";
			StringTable.mSportsRodeln = "Slittino";
			StringTable.mSportsSchneeschuh = "Racchette da neve";
			StringTable.mSportsSnowboard = "Snowboard";
			StringTable.mSportsKlettern = "Arrampicata";
			StringTable.mSportsKlettersteig = "Alpinismo";
			StringTable.mSportsRunning = "Corsa";
			StringTable.mFitnessSehrSportlich = "Molto sportivo";
			StringTable.mFitnessSportlich = "Sportivo";
			StringTable.mFitnessUnsportlich = "Poco sportivo";
			StringTable.mSearchModeAktuelleKartenPos = "Posizione attuale mappa";
			StringTable.mSearchModeAktuelleGpsPos = "Posizione attuale GPS";
			StringTable.mSearchLastGPSPosition = "Ultima posizione (GPS)";
			StringTable.mSearchLastScrollPosition = "Ultima posizione (prima di GPS)";
			StringTable.mSearchModeTourenName = "Nome escursione";
			StringTable.mSearchModeOrtsName = "Nome del luogo";
			StringTable.mTourenServiceActivateHint = "E' stato caricata un'escursione non disponibile, senza l'attivazione del 'Servizio escursioni' sulla mappa il traccuato non apparirà.";
			StringTable.mTourenServiceActivate = "Attivazione del 'Servizio escursioni'";
			StringTable.mTourenServiceWOActivation = "senza attivazione (e senza traccia)";
			StringTable.mTourenServiceWActivation = "con l'attivazione";
			// The difficulty labels form three independent groups: level, distance and duration.
			// The distances and hours are written into the text, such as "5 km" and "fino a 4h",
			// so no number is taken from these fields.
			StringTable.mDifficultyEgal = "non importa";
			StringTable.mDifficultyLeicht = "facile";
			StringTable.mDifficultyMittel = "medio";
			StringTable.mDifficultySchwer = "difficile";
			StringTable.mDifficulty5km = "5 km";
			StringTable.mDifficulty20km = "20 km";
			StringTable.mDifficulty50km = "50 km";
			StringTable.mDifficulty100km = "100 km";
			StringTable.mDifficulty1h = "fino ad 1h";
			StringTable.mDifficulty2h = "fino a 2h";
			StringTable.mDifficulty4h = "fino a 4h";
			StringTable.mDifficulty4hmore = "più di 4 ore";
			StringTable.mSortName = "Nome";
			StringTable.mSortDifficulty = "Difficoltà";
			StringTable.mSortHohe = "Altitudine";
			StringTable.mSortErlebnis = "Valore dell'esperienza";
			StringTable.mPositionShort = "Pos.";
			StringTable.mPositionInfos = "Info posizione:";
			StringTable.mFlag = "Bandiera";
			StringTable.mSatellites = "Satellite";
			StringTable.mPraezision = "Precisione";
			StringTable.mHelpSendVoting = "Recensione";
			StringTable.mHelpSendVotingDetail = "Ti piace ape@map? Saremmo lieti di avere una tua recensione";
			StringTable.mHelpDoku = "Documentazione e funzioni";
			StringTable.mHelpDokuDetail = "La documentazione è disponibile online";
			StringTable.mHelpSendError = "Invia file di errore";
			StringTable.mHelpSendErrorDetail = "Se ci sono problemi, allora inviaci queste informazioni con una breve descrizione";
			StringTable.mHelpUSBConnect = "Connessione al PC via USB";
			StringTable.mHelpUSBConnectDetail = "Si prega di collegare il telefono al PC tramite cavo USB. Se necessario, impostare su connessione MTP. Ulteriori informazioni, vedi Documentazione e funzioni.";
			StringTable.mHelpOfflineMaps = "Download di mappe offline e mappe vettoriali";
			StringTable.mHelpOfflineMapsDetail = "Le mappe offline e le mappe vettoriali scaricate si possono vedere cliccando sull'icona con il simbolo di un disco fisso e poi alla voce 'Salva mappa:Totale'\n Per mappe di grandi dimensioni (oltre 1 GB) il download  potrebbe durare alcune ore, download interrotti possono essere ripresi in un secondo momento.";
			StringTable.mHelpAbout = "Info su ape@map";
			StringTable.mHelpVersionInfo = "Info sulla versione";
			StringTable.mHelpFTPConnect = "Connessione al PC tramite FTP";
			StringTable.mHelpFTPConnectDetailAndroid = "Per la trasmissione dei dati sulla rete (WiFi, tethering).";
			StringTable.mHelpFTPConnectDetailApple = "Per la trasmissione dei dati sulla rete (Wi-Fi, Hotspot personale).";
			// mHelpFTPConnectDetail ends with ":" after a space, so the address it introduces is
			// not part of the string. mHelpFTPConnectHint begins with \n and a space, so joined
			// after it, the hint starts on a new line.
			StringTable.mHelpFTPConnectDetail = "La sincronizzazione dei dati funziona solo se il vostro PC ed il telefono sono collegati tramite una rete WLAN.\nÈ ora possibile accedere al telefono tramite FTP al seguente indirizzo :";
			StringTable.mHelpFTPConnectHint = "\n Nota: L'applicazione deve essere in primo piano, altrimenti il telefono si disconnette. (Schermata di spegnimento automatico Ã¨ quindi disabilitato)";
			StringTable.mHelpFTPStartServer = "Avvio del Server...";
			StringTable.mHelpFTPNoNetwork = "Nessuna rete valida";
			StringTable.mHelpFTPNoNetworkDetail = "Non è stata trovata una rete valida, probabilmente il telefono non è connesso ad una rete WLAN.";
			StringTable.mWaypoints = "Waypoint";
			StringTable.mWaypointsNone = "Nessun waypoint";
			StringTable.mWaypointsInfo = "Visualizzare l'elenco waypoint";
			StringTable.mWaypoints_SearchMode = "Raggio di ricerca";
			StringTable.mWaypoints_SearchMode_Description = "Raggio di ricerca per i waypoint (nell'elenco dei waypoint globali salvati in memoria). Con 'Solo da traccia' nessun waypoint globale salvato in memoria viene analizzato. Per raggi di ricerca immessi molto grandi questo può influire negativamente sulle prestazioni.";
			// The search radius choices go from off, to track only, to growing distances. The help
			// text above names 'Solo da traccia', so keep that wording matched.
			StringTable.mWaypoints_SearchMode_Values = new String[] { "Spento", "Solo da traccia", "10km", "20km", "50km" };
			StringTable.mWaypoints_AutoPopupMode = "Aprire automaticamente";
			StringTable.mWaypoints_AutoPopupMode_Description = "Determina se i waypoint vengono aperti automaticamente (vedere 'aprire automaticamente: Distanza')";
			StringTable.mWaypoints_AutoPopupMode_Values = new String[] { "Spento", "Punti Navi", "Sempre" };
			StringTable.mWaypoints_AutoPopupDistanz = "apri automaticamente: Distanza";
			StringTable.mWaypoints_AutoPopupDistanz_Description = "Specifica la distanza, entro la quale si aprono automaticamente i waypoint.";
			// Distance and timeout labels carry their units inside the text. The code that reads
			// the chosen position does not parse these strings.
			StringTable.mWaypoints_AutoPopupDistanz_Values = new String[] { "10m", "50m", "100m", "500m", "1km" };
			StringTable.mWaypoints_AutoCloseMode = "chiudi automaticamente";
			StringTable.mWaypoints_AutoCloseMode_Description = "Determina quando i waypoint, che sono stati aperti da 'apri automaticamente', verranno chiusi di nuovo";
			StringTable.mWaypoints_AutoCloseMode_Values = new String[] { "Spento", "5s", "10s", "30s", "60s" };
			StringTable.mWmList_Options = "Opzioni";
			StringTable.mTrack_InfoText = "Per i dettagli [Premi]";
			StringTable.mZoomLoad_InfoText = "Salvare tutti i livelli di zoom offline per il Tour caricato?";
			StringTable.mLoadNetMap = "Non sono presenti Mappe di rete per il programma 'Tourenservice'. Con l'opzione 'OK' queste potranno essere caricate dalla rete (ONLINE)";
			StringTable.mOlineOfflineMap = "Nota: con l'opzione 'Non in rete' potranno essere utillizzati solo tour in modalità offline precedentemente scaricati.";
			StringTable.mMultiPOIs = "Trovate più località, si prega di selezionarne una";
			StringTable.mDelMap = "La carta attualmente in uso non può essere cancellata!";
			StringTable.mMapBadDisplaySize = "La mappa corrente non supporta le dimensioni del display!";
			StringTable.mSecLicActivation = "Per l'attivazione della licenza viene stabilita una connessione sicura e criptata.";
			StringTable.mLicenseProvider_Canceled = "Interrotto!";
			// mAutoTrackName ends with three dots, like the other progress texts.
			// mLicenseProvider_Canceled and mDelMap are short stand-alone messages.
			StringTable.mAutoTrackName = "Nome Tracciato automatico...";

			// Each error text begins with its four-digit code, so a reported message can be
			// matched to its field whatever the wording. Keep the code prefix when the text is
			// changed.
			StringTable.mError_0001 = "0001 registerComponent('@') failed, already registered!";
			// The '@' here is inside quotes. For a map file named "alpi.map", it reads "0002 ...
			// 'alpi.map' ...", with the four-digit prefix still first.
			StringTable.mError_0002 = "0002 Öffnen der Karte '@' fehlgeschlagen!";
			StringTable.mError_0003 = "0003 ape@map NavBrowser konnte nicht erzeugt werden!";
			StringTable.mError_0004 = "0004 ape@map Start fehlgeschlagen!";
			StringTable.mError_0005 = "0005 Save NMS failed!";
			StringTable.mError_0006 = "0006 Open MapManagementDialog failed!";
			StringTable.mError_0007 = "0007 Open GpsManagementDialog failed!";
			StringTable.mError_0008 = "0008 Open TrackManagementDialog failed!";
			StringTable.mError_0009 = "0009 Open NmsManagementDialog failed!";
			StringTable.mError_0010 = "0010 Open PropertiesDialog failed!";
			StringTable.mError_0011 = "0011 Open AboutDialog failed!";
			StringTable.mError_0012 = "0012 NavBrowserApplication.getDirectory('@') Unkown directory!";
			StringTable.mError_0013 = "0013 Device search timeout, timeoutvalue: @";
			StringTable.mError_0014 = "0014 Failed to get FriendlyName";
			StringTable.mError_0015 = "0015 createReader() - no service found!";
			StringTable.mError_0016 = "0016 Service search timeout, timeoutvalue: @";
			StringTable.mError_0017 = "0017 Verbinden mit GPS fehlgeschlagen!";
			StringTable.mError_0018 = "0018 Connect to GPS emulator failed!";
			StringTable.mError_0019 = "0019 Trennen vom GPS Gerät fehlgeschlagen!";
			StringTable.mError_0020 = "0020 Suche nach GPS Geräten fehlgeschlagen!";
			StringTable.mError_0021 = "0021 Konnte Datei nicht öffnen! '@'";
			StringTable.mError_0022 = "0022 Property '@' expects a String as argument!";
			StringTable.mError_0023 = "0023 Property '@' not found!";
			StringTable.mError_0024 = "0024 createReader - No reader found.";
			StringTable.mError_0025 = "0025 GpsReceiver creation propertie(s) failed! @";
			StringTable.mError_0026 = "0026 Schon verbunden!";
			StringTable.mError_0027 = "0027 createProtocolHandler() - not implemented";
			StringTable.mError_0028 = "0028 Thread was already started!";
			StringTable.mError_0029 = "0029 Verbinden mit dem GPS fehlgeschlagen! Versuche: @\n\nBitte schalten Sie ihr Mobiltelefon aus und wieder ein und starten dann ape@map erneut.";
			// Two placeholders, filled in order: the index that was passed and the maximum.
			StringTable.mError_0030 = "0030 CoordinateDialog::addEntry() index out of bounds! @ max: @";
			StringTable.mError_0031 = "0031 Ungültige Breite: @";
			StringTable.mError_0032 = "0032 Ungültige Länge: @";
			StringTable.mError_0033 = "0033 Add point failed!";
			StringTable.mError_0034 = "0034 Delete file failed!";
			StringTable.mError_0035 = "0035 Creating directory failed!";
			StringTable.mError_0036 = "0036 Copy/Cut failed!";
			StringTable.mError_0037 = "0037 This operation is currently not supported for directories!";
			StringTable.mError_0038 = "0038 Paste failed!";
			StringTable.mError_0039 = "0039 Rename failed!";
			StringTable.mError_0040 = "0040 '@' is not a directory!";
			StringTable.mError_0041 = "0041 '@' does not exist!";
			StringTable.mError_0042 = "0042 Opening directory '@' failed!";
			StringTable.mError_0043 = "0043 show - display == null, did you forget to call 'GuiMaster.setDisplay(...)'?";
			StringTable.mError_0044 = "0044 hide - display == null, did you forget to call 'GuiMaster.setDisplay(...)'?";
			StringTable.mError_0045 = "0045 Failed to create PropertyViewerMe!";
			StringTable.mError_0046 = "0046 Removing property @ failed!";
			StringTable.mError_0047 = "0047 Edit Property '@' failed!";
			// This error holds three '@' marks, filled in order: the property name, the value, and
			// the error after "Error: " on a new line. With "zoom", "9" and "x", it reads "...
			// 'zoom' to value '9' failed!" and then "Error: x".
			StringTable.mError_0048 = "0048 Setting property '@' to value '@' failed!\nError: @";
			StringTable.mError_0049 = "0049 File Not found: '@'!";
			StringTable.mError_0050 = "0050 Directory already exists: '@'";
			StringTable.mError_0051 = "0051 Rename directory '@' failed!\nDirectory not found!";
			StringTable.mError_0052 = "0052 Invalid latitude: @";
			StringTable.mError_0053 = "0053 Invalid longitude: @";
			StringTable.mError_0054 = "0054 Calibration failed (RS Write Error)";
			StringTable.mError_0055 = "0055 set map Anchor failed!";
			StringTable.mError_0056 = "0056 InfoPane - Creating properties failed!";
			StringTable.mError_0057 = "0057 set map Anchor failed!";
			StringTable.mError_0058 = "0058 MapAtlas.reload() - Root must be a diretory!";
			StringTable.mError_0059 = "0059 setAnchor failed!";
			StringTable.mError_0060 = "0060 Set Location falied";
			StringTable.mError_0061 = "0061 Map paint failed!";
			StringTable.mError_0062 = "0062 reload() - requires a valid mMapPath!";
			StringTable.mError_0063 = "0063 Write MapDescriptor to RS failed";
			StringTable.mError_0064 = "0064 No valid MapDescriptor id";
			StringTable.mError_0065 = "0065 Load MapDescriptor from RS failed";
			StringTable.mError_0066 = "0066 Reload failed!";
			StringTable.mError_0067 = "0067 Filename '@' isn't parseable for tiled image - ";
			StringTable.mError_0068 = "0068 No tiled images found";
			StringTable.mError_0069 = "0069 Path doesn't exist";
			StringTable.mError_0070 = "0070 Tiledimage '@' dosen't exist.";
			StringTable.mError_0071 = "0071 loadImage failed!";
			StringTable.mError_0072 = "0072 set map Anchor failed!";
			StringTable.mError_0073 = "0073 NMS Unbekannter MimeType: '@'";
			StringTable.mError_0074 = "0074 NMS Sender isn't initialized";
			StringTable.mError_0075 = "0075 Lade NMS store @";
			StringTable.mError_0076 = "0076 Speicher NMS @";
			StringTable.mError_0077 = "0077 Konnte NMS store nicht öffnen";
			StringTable.mError_0078 = "0078 Positionieren fehlgeschlagen!";
			StringTable.mError_0079 = "0079 NMS Send Error";
			StringTable.mError_0080 = "0080 NMS Save Error";
			StringTable.mError_0081 = "0081 readGpsInformation() - mReader==null";
			StringTable.mError_0082 = "0082 readGpsInformation - too many invalid sentences! @";
			StringTable.mError_0083 = "0083 Invalid hhmmss string: '@'";
			StringTable.mError_0084 = "0084 Invalid direction character: '@'";
			StringTable.mError_0085 = "0085 Track::checkType(@) Invalid Type!";
			StringTable.mError_0086 = "0086 getTrackPoint(nr=@) argument out of range, max:  @";
			StringTable.mError_0087 = "0087 Track.save() - track name == null!";
			StringTable.mError_0088 = "0088 Saving a track, which was loaded with preview is not allowed!";
			StringTable.mError_0089 = "0089 Illegal token in start section '@'";
			StringTable.mError_0090 = "0090 Track.sectiontype2str(@)";
			StringTable.mError_0091 = "0091 Autosave failed!";
			StringTable.mError_0092 = "0092 Start track failed!";
			StringTable.mError_0093 = "0093 Stop track failed!";
			StringTable.mError_0094 = "0094 Open track failed!";
			StringTable.mError_0095 = "0095 Track is empty!";
			StringTable.mError_0096 = "0096 Open track failed!";
			StringTable.mError_0097 = "0097 Creating track select dialog failed!";
			StringTable.mError_0098 = "0098 Add point failed!";
			StringTable.mError_0099 = "0099 Open PropertiesDialog failed!";
			StringTable.mError_0100 = "0100 Track - Creating properties failed! ";
			StringTable.mError_0101 = "0101 TrackPoint - str==null";
			StringTable.mError_0102 = "0102 TrackPoint('@') no part found!";
			StringTable.mError_0103 = "0103 Trackpoint - '@' not a vector with 2-4 dimensions!";
			StringTable.mError_0104 = "0104 Could not create application directory!";
			StringTable.mError_0105 = "0105 Could not open filesystem root @";
			StringTable.mError_0106 = "0106 Root is not a directory? @";
			StringTable.mError_0107 = "0107 (2)Could not open filesystem root @";
			StringTable.mError_0108 = "0108 createDirectory(@) a file with the same name already exists!";
			StringTable.mError_0109 = "0109 Bild kann nicht geladen werden (zu wenig Arbeitsspeicher)";
			StringTable.mError_0110 = "0110 Image dosen't exist.";
			StringTable.mError_0111 = "0111 Inputstream must not be null!";
			StringTable.mError_0112 = "0112 load(FileConnection) - fc==null";
			StringTable.mError_0113 = "0113 Mapdescriptor('@') does not exist anymore, Please reload.";
			StringTable.mError_0114 = "0114 Mapdescriptor('@') Could not open InputStream!";
			StringTable.mError_0115 = "0115 Mapdescriptor('@') ";
			StringTable.mError_0116 = "0116 load(file_name) - file_name==null!";
			StringTable.mError_0117 = "0117 Karte wurde für ein anderes Telefon erzeugt!";
			StringTable.mError_0118 = "0118 ContentKey konnte nicht erzeugt werden!";
			StringTable.mError_0119 = "0119 ape@map benötigt beim ersten Start eingeschaltenes Bluetooth.\nBitte schalte Bluetooth ein und starte dann erneut.";
			StringTable.mError_0120 = "0120 ??";
			StringTable.mError_0121 = "0121 This operation is on an existing Track not possible!";
			StringTable.mError_0122 = "0122 Dein Telefon unterstützt nicht alle erofderlichen Java APIs!\nJSR75,JSR82,JSR120(205), tut uns leid.";
			StringTable.mError_0123 = "0123 Bitte Programmrechte vor dem Start setzen!\n Hinweise dazu findest Du unter www.mapvendor.example/rights.shtml \n\nProgramm beenden?";
			// The "@x@" holds two marks with only an "x" between them. Filled in order with 1024
			// and 768, it reads "1024x768".
			StringTable.mError_0124 = "0124 Karte zu groß!\nNicht kommerzielle Version ist beschränkt auf Karten der Größe @x@.";
			StringTable.mError_0125 = "0125 Deine Lizenz für ape@map ist abgelaufen, bitte hole dir eine neue version von www.mapvendor.example!";
			StringTable.mError_0126 = "0126 Ungültiger TrackPunkt! (binary)";
			StringTable.mError_0127 = "0127 Ungültiger TrackPunkt! (string)";
			StringTable.mError_0128 = "0128 Öffnen der Karte '@' aus Atlas fehlgeschlagen!";
			StringTable.mError_0129 = "0129 Kein verfügbarer NMS Server!\nBitte unter 'Einstellungen' => 'Kommunikation' => 'NMS verwenden' auf 'ein' setzen!";
			StringTable.mError_0130 = "0130 Erzeugen des LicenseManager fehlgeschlagen!";
			// This entry holds only the number, without the four-digit prefix or any message text.
			StringTable.mError_0131 = "131";
			// The first '@' is quoted and the second follows "Nr." directly, with no space. Filled
			// with "Alpi" and 7, it reads "'Alpi' (Nr.7)".
			StringTable.mError_0132 = "0132 Du hast noch keine Lizenz für '@' (Nr.@)!\n\nUm eine Lizenz zu erhalten musst du eine Lizenz anfordern (via SMS).\nLizenz jetzt anfordern?";
			StringTable.mError_0133 = "0133 Du hast noch keine Lizenz für '@'!\n\nDiese (freie) ape@map Version unterstützt keine  Lizenzen. Bitte besuche doch www.mapvendor.example und erfahre mehr.";
			StringTable.mError_0134 = "0134 Du hast noch keine Lizenz. Bitte öffne zuerst die dazugehörige Karte um eine Lizenz zu beantragen!";
			StringTable.mError_0135 = "0135 Senden der Lizenz Anforderung fehlgeschlagen!";
			StringTable.mError_0136 = "0136 Keine Lizenz gefunden!";
			StringTable.mError_0137 = "0137 Lizenzen Freigabe fehlgeschlagen.\nBitte wende dich an support@mapvendor.example";
			StringTable.mError_0138 = "0138 Lizenzen Freigabe fehlgeschlagen.\nMax Anzahl erreicht.\nBitte wende dich an support@mapvendor.example";
			StringTable.mError_0139 = "0139 Lizenz erfolgreich freigegeben.\nSie können die Lizenz nun von einem anderen Telefon anfordern!";
			StringTable.mError_0140 = "0140 Start Gruppen Kontrolle fehlgeschlagen!";
			StringTable.mError_0141 = "0141 Du startest ape@map nun zum ersten Mal.\nIm Folgenden wirst du von deinem Telefon gefragt, ob du verschieden Zugriffe erlauben willst.\nBitte immer mit 'Ja' bzw. 'Ja immer' antworten.";
			StringTable.mError_0142 = "0142 Profil laden fehlgeschlagen!";
			StringTable.mError_0143 = "0143 Profil speichern fehlgeschlagen!";
			StringTable.mError_0144 = "0144 Senden an Heli fehlgeschlagen!";
			StringTable.mError_0145 = "0145 Nur die Position von eingegangenen Nachrichten kann an den Heli gesandt werden!";
			StringTable.mError_0146 = "0146 Keine Heli TelefonNr zum Versenden vorhanden!";
			StringTable.mError_0147 = "0147 Lizenz freigeben fehlgeschlagen!";
			StringTable.mError_0148 = "0148 Keine Lizenzen vorhanden!";
			StringTable.mError_0149 = "0149 Track Dokument öffnen fehlgeschlagen!";
			StringTable.mError_0150 = "0150 Öffnen des Waypoint Dokuments fehlgeschlagen!";
			StringTable.mError_0151 = "0151 Ungültige UTM Coordinate!";
			StringTable.mError_0152 = "0152 Kein Wert eingegeben!";
			StringTable.mError_0153 = "0153 'Im Koordinaten-Format 'DD:MM:SS' kannst du kein Dezimaltrennzeichen verwenden, bitte verwende das Format 'DD:MM:SS.SSS'";
			StringTable.mError_0154 = "0154 'Im Koordinaten-Format 'DD:MM:SS.SSS' bitte für die Sekunden ein Dezimaltrennzeichen eingegeben.";
			StringTable.mError_0155 = "0155 'Eine Koordinate im Koordinaten-Format 'DD:MM:SS' muss mindestens 5 Zeichen lang sein. z.B.: 471214";
			StringTable.mError_0156 = "0156 'Im Koordinaten-Format 'DD:MM.MMMMM' bitte für die Sekunden ein Dezimaltrennzeichen eingegeben. z.B.: 4712.14";
			StringTable.mError_0157 = "0157 'Eine Koordinate im Koordinaten-Format 'DD:MM.MMMMM' muss mindestens 5 Zeichen lang sein. z.B.: 4712.14";
			StringTable.mError_0158 = "0158 'Eine Koordinate im Koordinaten-Format 'DD:MM:SS.SSSS' muss mindestens 7 Zeichen lang sein. z.B.: 471214.0";
			StringTable.mError_0159 = "0159 Online Suche nach Touren fehlgeschlagen. Bitte prüfe deine Netzverwbindung(z.B. kein APN aktiv?).";
			StringTable.mError_0160 = "0160 Lokale Suche nach Touren fehlgeschlagen. Eventuell ist deine Speicherkarte nicht verfügbar. (Handy darf nicht mit PC verbunden sein)";
			// This entry has no numeric prefix, unlike its neighbours.
			StringTable.mError_0161 = "Herunterladen der Daten abgebrochen.";
			StringTable.mError_0162 = "0162 Entweder ein Fehler mit deiner Netzwerkverbindung, oder nicht genügend Speicherplatz auf der Speicherkarte verfügbar.";
			StringTable.mError_0163 = "0163 Keine Passende Karte gefunden. Du arbeitest mit einer Vorabversion des Tourenservice. In dieser sind nur Karten von Österreich und der Bodenseeregion integriert.\nAb 09/2010 wird die finale Version verfügbar sein.";
			StringTable.mError_0164 = "0164 Fehler beim Lizenz beziehen!";
			// This text ends in an open quote, so it is meant to be followed by more text at run
			// time.
			StringTable.mError_0165 = "0165 Beim Ausführen von  '";
			StringTable.mError_0166 = "0166 Bitte stelle sicher, dass 'Einstellungen=>Kommunikation=>NMS verwenden' auf  'ein' gesetzt ist, und dass die Programmrechte korrekt gesetzt sind.";
			StringTable.mError_0167 = "0167 Fehlerhafte Eingabe!";
			StringTable.mError_0168 = "0168 Bitte wähle für '@' einen Wert aus!";
			StringTable.mError_0169 = "0169 Es ist keine Netzwerkverbindung vorhanden. Das Routing benötigt eine Internetverbindung!";
			StringTable.mError_0170 = "0170 Fehler beim Ändern des Tracknamens!";
			StringTable.mError_0171 = "0171 Für das automatische Bestimmen des Tracknamens wird aus deiner aktuellen Position auf der Karte eine Adresse ermittelt. Dazu wird ein Online-Service genutzt, daher ist diese Funktion nur verfügbar, wenn eine Internetverbindung vorhanden ist.\n\nDu hast zur Zeit keine Internetverbindung.";
			StringTable.mError_0172 = "0172 Für das automatische Bestimmen des Tracknamens wird aus deiner aktuellen Position auf der Karte eine Adresse ermittelt. Es konnte keine aktuelle Position ermittelt werden, hast du eine Karte geöffnet?";
			StringTable.mError_0173 = "0173 Routing ist nur möglich mit 'Nur Punkte am Ende einfügen' Routing wurde deaktiviert.";
			StringTable.mError_0174 = "0174 Keine weiteren 'Rückgängig' Schritte verfügbar.";
			StringTable.mError_0175 = "0175 Fehler beim Verwenden des automatisch generierten Tracknamens.";
			StringTable.mError_0176 = "0176 Suchefehler (Ortsdaten können nicht gelesen werden)";
			StringTable.mError_0177 = "0177 Operation fehlgeschlagen!";
			StringTable.mError_0178 = "0178 Es versuchen gerade zu viele Benutzer Karten-Dateien herunterzuladen, bitte probiere es etwas später noch einmal.";
			// This text ends with "Fehler: " and a trailing space, so a detail joined after it is
			// separated by that space.
			StringTable.mError_0179 = "0179 Beim Download ist ein Fehler aufgetreten. Bitte probiere es noch einmal, wenn der Fehler bestehen bleibt, wende dich bitte an support@mapvendor.example. Fehler: ";
			StringTable.mError_0180 = "0180 di coordinate non valido!";
			StringTable.mError_0181 = "0181 Si prega prima di aprire una traccia per uscire dalla modalità Edit.";
			StringTable.mError_0182 = "0182 waypoint non può essere eliminato perché proviene da una fonte predefinita (online o precaricati waypoint)";
			StringTable.mError_0183 = "0183 waypoint non può essere eliminato perché è parte di una traccia, si prega di modificare la pista e quindi eliminare la voce.";

			// Assigned together with the language texts, so loading this table also sets this
			// field.
			StringTable.mID = "3335333136343030000000000000000000000000";

			StringTable.mOverlayHeader = "Statistiche";
			// mPropertyHeader and mValueHeader both hold "Valori statistici". They are distinct
			// fields, so each keeps its own value when the other is edited.
			StringTable.mPropertyHeader = "Valori statistici";
			StringTable.mValueHeader = "Valori statistici";
			StringTable.mSettingHeader = "Impostazione Statistiche";
			StringTable.mStatisticManagement = "Gestione Statistiche";
			StringTable.mPropertyPageSliding = "Impostazione cambio pagina ( s )";
			StringTable.mPropertyPageSlidingInfo = "Questo valore determina la velocità\u00A0di cambio pagina per i valori statistici nella vista principale.";
			// The statistics property labels carry their units in brackets inside the text: s, kg,
			// cm and years. This file supplies no conversion, so only the words change if a unit
			// is edited here.
			StringTable.mPropertyWeight = "Peso corporeo ( kg )";
			StringTable.mPropertyWeightInfo = "Questo valore indica il peso dell'utente. E' richiesto per il calcolo delle calorie consumate.";
			StringTable.mPropertySize = "Altezza ( cm )";
			StringTable.mPropertySizeInfo = "Questo valore indica l'altezza dell'utente. E' richiesto per il calcolo delle calorie consumate.";
			StringTable.mPropertyAge = "Età\u00A0 ( anni )";
			StringTable.mPropertyAgeInfo = "Questo valore indica l'età dell'utente. E' richiesto per il calcolo delle calorie consumate.";
			StringTable.mPropertyActivateSwap = "Attivazione cambio automatico di pagina";
			StringTable.mPropertyActivateSwapInfo = "Con questa opzione, è possibile attivare o disattivare il cambio automatico delle pagine delle statistiche.";
			// mPropertySex and mPropertyGender hold the same caption and help text, and so do
			// mPropertyMovement and mPropertySportType. These are four fields, and each pair has
			// to be edited together to stay the same.
			StringTable.mPropertySex = "Sesso";
			StringTable.mPropertySexInfo = "indica il sesso dell'utente.";
			StringTable.mPropertyGender = "Sesso";
			StringTable.mPropertyGenderInfo = "indica il sesso dell'utente.";
			StringTable.mPropertySex_Man = "Uomo";
			StringTable.mPropertySex_Woman = "Donna";
			StringTable.mPropertyMovement = "Attività";
			StringTable.mPropertyMovementInfo = "Questo valore indica i possibili tipi di sport";
			StringTable.mPropertySportType = "Attività";
			StringTable.mPropertySportTypeInfo = "Questo valore indica i possibili tipi di sport";
			StringTable.mPropertyFitness = "Fitness";
			StringTable.mPropertyFitnessInfo = "Questo valore indica il tuo livello di forma fisica";
			StringTable.mCalorieEinheit = "Unità";
			StringTable.mCalorieEinheitInfo = "Per essere lÃ¬ in unitÃ\u00A0 Quale previsto";
			StringTable.mCalorieEinheitKCAL = "KCal";
			// The calorie unit labels write their amounts with a comma decimal, as in "0,5l", and
			// these amounts are display text only. The matching statistic names further down
			// repeat the same amounts in brackets.
			StringTable.mCalorieEinheitBier = "Birra 0,5l";
			StringTable.mCalorieEinheitApfelsaft = "Succo di mela 0,5l";
			StringTable.mCalorieEinheitSchnitzel = "Bistecca alla milanese 150g";
			StringTable.mCalorieEinheitFrankfurter = "Salsiccia bollita (la coppia)";
			StringTable.mAlertBoxReset = "Ripristina valori delle statistiche";
			StringTable.mAlertBoxResetSu = "Sei sicuro di voler ripristinare i valori delle statistiche attuali?";
			// These four values read the same as their field names without the leading "m". They
			// are assigned like any other text.
			StringTable.mIconProperty = "IconProperty";
			StringTable.mIconReset = "IconReset";
			StringTable.mIconSetting = "IconSetting";
			StringTable.mIconValues = "IconValues";

			StringTable.mValueCurSpeed_Name = "Velocità\u00A0(km/h)";
			StringTable.mValueCurSpeed_Desc = "Questo valore indica la velocità attuale di un utilizzatore!";
			StringTable.mValueMaxSpeed_Name = "Velocità max. (Km/h)";
			StringTable.mValueMaxSpeed_Desc = "Questo valore indica la velocità massima di un utilizzatore!";
			StringTable.mValueMinSpeed_Name = "Velocità min. (Km/h)";
			StringTable.mValueMinSpeed_Desc = "Questo valore indica la velocitò minima di un utilizzatore!";
			StringTable.mValueAvgSpeed_Name = "Velocità media (km/h)";
			StringTable.mValueAvgSpeed_Desc = "Questo valore indica la velocità media di un utilizzatore!";
			StringTable.mValueDistance_Name = "Distanza (km)";
			StringTable.mValueDistance_Desc = "Questo valore indica la distanza percorsa di un utilizzatore!";
			StringTable.mValueTarget_Name = "Distanza del traguardo (km)";
			StringTable.mValueTarget_Desc = "Questo valore indica la distanza dalla posizione attuale alla destinazione del Tour!";
			StringTable.mValueTargetTotal_Name = "Lunghezza del Tour (km)";
			StringTable.mValueTargetTotal_Desc = "Questo valore indica la lunghezza del tour attuale!";
			StringTable.mValueCurAltitude_Name = "Altitudine (m)";
			StringTable.mValueCurAltitude_Desc = "Questo valore indica l'altitudine corrente di un utilizzatore!";
			StringTable.mValueMaxAltitude_Name = "Altezza massima (m)";
			StringTable.mValueMaxAltitude_Desc = "Questo valore indica il livello più alto raggiunto, fino a questo momento, di un utente!";
			StringTable.mValueMinAltitude_Name = "Altezza minima (m)";
			StringTable.mValueMinAltitude_Desc = "Questo valore indica il livello più basso raggiunto, fino a questo momento, di un utente!";
			StringTable.mValueGaiAltitude_Name = "Guadagno in altitudine (m)";
			StringTable.mValueGaiAltitude_Desc = "Questo valore indica la somma totale di tutti i guadagni di altitudine di un utente!";
			StringTable.mValueLosAltitude_Name = "Perdita di altitudine (m)";
			StringTable.mValueLosAltitude_Desc = "Questo valore indica la somma totale di tutte le perdite di altitudine di un utente!";
			StringTable.mValueHighPerTimeGain_Name = "Guadagno altid. all'ora (m/h)";
			StringTable.mValueHighPerTimeGain_Desc = "Questo valore mostra il guadagno in altitudine per ora";
			StringTable.mValueHighPerTimeLoss_Name = "Perdita altid. all'ora (m/h)";
			StringTable.mValueHighPerTimeLoss_Desc = "Questo valore indica la perdita di altitudine per ora";
			StringTable.mValueTime_Name = "Tempo (h:m:s)";
			StringTable.mValueTime_Desc = "Questo valore indica il tempo trascorso dall'inizio della registrazione nelle statistiche!";
			StringTable.mValueCurPace_Name = "Velocità (min/km)";
			StringTable.mValueCurPace_Desc = "Questo valore indica la velocità attuale di un utente!";
			StringTable.mValueAvgPace_Name = "Velocità media (min/km)";
			StringTable.mValueAvgPace_Desc = "Questo valore indica la velocità media di un utente!";
			StringTable.mValueMaxPace_Name = "Velocità max. (min/km)";
			StringTable.mValueMaxPace_Desc = "Questo valore indica la velocità massima di un utente!";
			StringTable.mValueCalo_Name = "Calorie (kcal)";
			StringTable.mValueCalo_Desc = "Questo valore indica le calorie bruciate!";
			StringTable.mValueBier_Name = "Birra (0,5l)";
			StringTable.mValueBier_Desc = "Questo valore indica quante birre sono state consumate!";
			StringTable.mValueApfelsaft_Name = "Succo di mela (0,5l)";
			StringTable.mValueApfelsaft_Desc = "Questo valore indica quanti succhi di mela sono stati consumati!";
			StringTable.mValueSchnitzel_Name = "Bistecca alla milanese (150g)";
			StringTable.mValueSchnitzel_Desc = "Questo valore indica quante bistecche alla milanese sono state consumate!";
			StringTable.mValueFrankfurter_Name = "Salsicce (la coppia)";
			StringTable.mvalueFrankfurter_Desc = "Questo valore indica quante salsicce sono state consumate";
			StringTable.mValueCompAngle_Name = "Angolo (Deg)";
			StringTable.mValueCompAngle_Desc = "Questo valore indica l'angolo bussola corrente!";

			StringTable.mVotingMessage = "Ti piace la nostra applicazione?\nSaremmo molto lieti di ottenere una tua valutazione!";

			StringTable.mPrioStatItemInfo = "Priorità di visualizzazione (ordine)";
			StringTable.mPrioValueStatItemInfo = "Valore priorità";
			StringTable.mSizeStatItemInfo = "Dimensione visualizzazione";
			StringTable.mBigSizeStatItemInfo = "rappresentazione grande";
			// The priority bands cover 0 to 39 in steps of ten, with no gaps or overlaps: 30-39,
			// 20-29, 10-19, 0-9. Keep these limits matched if the bands change.
			StringTable.mPrioRange1StatItemInfo = "Molto alta (30-39)";
			StringTable.mPrioRange2StatItemInfo = "Alta (20-29)";
			StringTable.mPrioRange3StatItemInfo = "Media (10-19)";
			StringTable.mPrioRange4StatItemInfo = "Indifferente (0-9)";

			StringTable.mWarn3DNotOpenDirect = "Mappe 3D non possono essere aperte direttamente.";
			StringTable.mWarn3DNoDataAvailable = "Non sono presenti dati 3D per quest'area!";
			// mWarn3DMapNotAvailable lists map families one per line, each starting with "- "
			// after a \n.
			StringTable.mWarn3DMapNotAvailable = "Mappa attuale non disponibile in modalità 3D.\nMappe disponibili in 3D:\n- Carta escursionistica 'Kompass',\n- Austria/Alto Adige-Südtirol,\n- Germania,\n- OpenStreetMap\n- OpenCycleMap,\n- SwissMap.";
			StringTable.mWarn3DMapNotInOS = "Mappa 3D non disponibile su questo sistema operativo.";
			StringTable.mWarnNewContentServer = "Sul server sono presenti dati più recenti per cui non è possibile utilizzarli senza un aggiornamento in locale.\nAggiorna adesso?";
			StringTable.mWarnAllProgrammRights = "Impostare i diritti del programma su 'Consenti sempre'! Se questo non è possibile, i diritti devono essere impostati prima di avviare il programma (E' possibile trovare ulteriori informazioni su www.mapvendor.example/rights.shtml).";
			StringTable.mWarnCopyWillLastLong = "La copia o l'eliminazione delle mappe possono richiedere molto tempo, accertarsi che la batteria sia ben carica!";
			StringTable.mWarnLowMemory = "Spazio disponibile sulla scheda di memoria molto basso!";
			StringTable.mWarnMaybeDeleteStuff = "Eventuelmente cancellare una mappa di rete o eliminare i dati non necessari.";
			StringTable.mWarnFreeForOneYear = "Questa versione di ape@map ti è stata rilasciata per un anno!";
			StringTable.mWarnNoExtMemoryCard = "Non è stata trovata alcuna scheda di memoria esterna. Con 'OK' i dati verranno scritti nella memoria(ridotta) interna.";
			StringTable.mWarnGmailReopenTrack = "A causa di una restrizione di gmail bisogna terminare il programma ape@map con 'Esci' e dopo riaprire l'allegato.";

			StringTable.mChoiceCopyOptions = "Opzioni di copia";
			// Two copy options, in the order they are offered.
			StringTable.mChoiceCopyOptionsValues = new String[] { "Mappe vengono copiate", "La vecchia cartella viene eliminata" };
			StringTable.mChoiceCopyOldDirUsed = "La vecchia cartella viene mantenuta!\n";
			// Three entries: a title followed by two action labels. The terms-of-use array on the
			// next line has the same shape.
			StringTable.mChoiceApemapDir = new String[] { "Cartella Apemap", "su", "modifica" };
			StringTable.mChoiceTermsOfUse = new String[] { "Condizioni di utilizzo", "Rifiutare", "Accettare" };
			StringTable.mChoiceMapOpen = "Apri mappe";
			StringTable.mChoiceMapOpenDetails = "Si prega di scegliere una mappa dal menu!";
			StringTable.mChoiceTourSearch = "Ricerca percorso";
			StringTable.mChoiceTourSearchDetails = "Ricerca di percorsi";
			StringTable.mChoiceTourInfo = "Info percorso";
			StringTable.mChoiceConnectErr = "Errore di connessione";
			StringTable.mChoiceConnectErrDetails = "Ritentare?";

			StringTable.mDoYouWantToCancel = "Vuoi davvero cancellare?";
			StringTable.mAppCommandExecutionListTitle = "Operazioni";
			StringTable.mLizenzeingabe = "Inserire licenza";
			StringTable.mBlockingRead = "Blocco in lettura";
			StringTable.mDatenAbgleichAbbruch = "sincronizzazione dati in esecuzione, vuoi davvero interrompere?";
			StringTable.mClientServiceQuestion = "Questa funzione richiede l'ApemapService, installare adesso da Google Play? (Se 'Si' al termine il programma ape@map dovrà essere riavviato)";
			StringTable.mAppCmdsTitle = "Comandi rapidi";
			StringTable.mAppCmdsVisNo = "Non visibile";
			StringTable.mAppCmdsVisLeft = "Sinistra";
			StringTable.mAppCmdsVisRight = "Destra";
			StringTable.mAnsichtDialog = "Visualizza -> Finestra di dialogo";
			StringTable.mAnsichtFunktionszeile = "Visualizza -> Riga di comando";
			StringTable.mPayErrorKaufInArbeit = "Un acquisto è già\u00A0in corso, si prega prima di concludere quest'ultimo.";
			StringTable.mPayLicenseAlreadyActive = "Per questo prodotto sul tuo telefono è già presente una licenza attiva, un acquisto non è necessario. (Codice:";
			StringTable.mPayNoPriceDownload = "Per questo prodotto, il prezzo non può essere scaricato, hai una connessione internet?";
			StringTable.mPayWaitForPayment = "In attesa di pagamento...";
			// mPayProductQuestion and mPayProductQuestionBuy are two halves of one sentence, in
			// separate fields. Neither has a space at the end that would be joined, so any text
			// placed between or after them must supply its own spaces.
			StringTable.mPayProductQuestion = "Vuole questo prodotto";
			StringTable.mPayProductQuestionBuy = "acquistare?";
			StringTable.mPayPrice = "Prezzo:";
			StringTable.mPayErrorPayment = "Pagamento non riuscito!";
			StringTable.mSoundsRecord = "Registrare";
			StringTable.mSoundsSource = "Fonte";
			// The 30 seconds in mSoundsRecordingTimeMax are only words in this text. This
			// constructor sets no recording limit.
			StringTable.mSoundsRecordingTimeMax = "Tempo max di registrazione è di 30 secondi";
			StringTable.mSoundsNoRecordingSupp = "Registrazione file audio non supportato!";
			StringTable.mSoundsRecordUntilNow = "finora:";
			StringTable.mSoundsViewSelect = "Selezionare";
			StringTable.mSoundsViewRecord = "Registrare";
			StringTable.mSoundsViewPlay = "Riprodurre";
			StringTable.mSoundsViewVibrate = "Vibrazione";
			StringTable.mSoundsViewReset = "Ripristinare";
			StringTable.mSoundsViewSelectAudio = "Selezionare il file audio";
			StringTable.mMapDownlFinishedRestart = "Download eseguito con successo, riavviare ApeMap adesso!";
			StringTable.mDeletePoi = "Elimina POI";
			StringTable.mPoiDetails = "Dettagli";
			StringTable.mImage = "Immagine";
			StringTable.mCamera = "Telecamera";
			StringTable.mGallery = "Galleria";
			StringTable.mCategory = "Categoria";
			// The '@' stands for the number of child items that will be deleted along with the
			// POI.
			StringTable.mDeletePoiAndChildren = "Vuoi questo poi e tutto il '@' per eliminare i bambini?";
			StringTable.mCanNotDeletePoiFromTour = "Poi non puÃ² essere eliminato perchÃ© fa parte di un tour";
			StringTable.mLoadingThumbnail = "Picture sta caricando ...";

			StringTable.mFunctionNotAvailableForMap = "Questa funzione è disponibile solo in modalità 2D.";
			StringTable.mShowPois = "Mostra Pois";
			StringTable.mPoiCategories = "Categorie di POI";
			StringTable.mNewHeightDataAvailable = "Nuovi dati di elevazione 3D disponibile - si prega di scaricare on-line!";
			StringTable.mCmdWhistleDetection = "Riconoscimento pfeif";
			StringTable.mCmdWhistleDetectionDetail = "Con pfeif rilevamento dello schermo del dispositivo verrà attivata automaticamente quando viene rilevato un fischio";
			StringTable.mBuildInfoTitle = "(C) Valderen Tecnologia, tutti i diritti riservati";
			// This text ends in an HTML line break, so it is shown where markup is rendered.
			StringTable.mBuildInfo = "Questo software contiene biblioteca e dati delle mappe di OpenStreetMap OpenScienceMap. <br>";
			// mOf is a single word, "da". mOutOfValidArea and mOutOfValidAreaPl are singular and
			// plural forms, each ending with a colon, so the list they introduce is not part of
			// either string.
			StringTable.mOf = "da";
			StringTable.mOutOfValidArea = "Si dispone di una licenza per i seguenti rosa dei venti, ma ritrovi fuori portata:";
			StringTable.mOutOfValidAreaPl = "Si dispone di licenze per seguire rosa dei venti, ma ritrovi fuori portata:";
			// mLoading3DData is the last field the constructor sets. Once this line has run, every
			// field assigned above holds its Italian value.
			StringTable.mLoading3DData = "Caricamento dati 3D ...";
		}
	}
}
