/*
 * Switches the user-facing text to Spanish by assigning literals to the static fields of
 * pelvabex.lang.StringTable inside one constructor. Plain keys take a single string; list keys
 * take a string array, and the code that reads an array relies on the index positions. Several
 * texts contain an '@' marker where a value is filled in later, or end in a colon, a space or an
 * open bracket so that a value can be appended. Every statement assigns a literal and reads no
 * other field, so no statement depends on another having run first.
 */
using System;
using java.lang;

namespace pelvabex.lang {
    /// <summary>
    /// Spanish string table. It holds no state of its own: building an instance writes Spanish text
    /// into the static fields of StringTable, so the language of the whole interface changes as a
    /// side effect of construction.
    /// </summary>
    public class StringTableImpl_ES : ObjectJava {
		
		#region Den Text den wir ändern wollen in die statischen Strings laden ////////////////////////////////////////////////
		/// <summary>
		/// Each statement overwrites one shared static field. Whichever language table was
		/// constructed last decides the text every screen shows. A field that is not assigned here
		/// keeps whatever value it had before this constructor ran.
		/// </summary>
		public StringTableImpl_ES() {
			// The edition name sits in single quotes inside an ordinary double-quoted C# literal,
			// so those quotes need no escaping. Other texts that name the edition further down use
			// the same quoting.
			pelvabex.lang.StringTable.m3D_ApemapProRequired = 
"Para la vista en 3D se requiere 'ape@map Pro'.";
			// Says that the current map needs a license. mMissingMapLicense further down carries
			// almost the same sentence, but the two are separate fields, so changing one leaves
			// the other as it is.
			pelvabex.lang.StringTable.m3D_MapLicenseRequired = 
"Para el mapa actual se requiere una licencia.";
			// This is a two-letter code, not display text. Keep it as a short identifier, separate
			// from the readable name on the next entry.
			pelvabex.lang.StringTable.mLanguage = 
"ES";
			// The readable name of the language, set next to the two-letter code above. It
			// contains the non-ASCII letter 'ñ', which the C# literal stores as an ordinary UTF-16
			// character.
			pelvabex.lang.StringTable.mLanguageName = 
"Español";
			// Several keys repeat the same Spanish text (for example the map canvas loading text
			// and the 3D data loading text). Each key is still its own field, so changing one of
			// them never changes the others.
			pelvabex.lang.StringTable.mLoading = 
"Cargando ...";
			// A single-word label with no trailing punctuation, so any code that appends a value
			// to it has to add its own separator.
			pelvabex.lang.StringTable.mRepeat = 
"Repetición";
			// The '@' here is part of the application's name. It is not a value marker like the
			// ones described further down, so this text should not be given to code that fills in
			// '@' markers.
			pelvabex.lang.StringTable.mApeMapInfos = 
"Información ape@map";
			// Bare button words with no shortcut markers or punctuation. mCancel and mOk are the
			// generic answers. Dialogs with their own wording, such as the copy or track dialogs,
			// use separate keys.
			pelvabex.lang.StringTable.mCancel = 
"Cancelar";
			// The same two letters as in English. It is still assigned here so that it overwrites
			// whatever another language table put in this field before.
			pelvabex.lang.StringTable.mOk = 
"Ok";
			// The accented "Sí" and the plain "No" are the answers to yes/no questions such as
			// mPropertyRequiresRestart and mDeleteFileQuestion.
			pelvabex.lang.StringTable.mYes = 
"Sí";
			pelvabex.lang.StringTable.mNo = 
"No";
			// A postponing answer. Like mYes and mNo it is a bare phrase without punctuation, so
			// it fits on a button.
			pelvabex.lang.StringTable.mLater = 
"Más tarde";
			// mInformation and mError are short titles. The Spanish word for error happens to
			// match the English one, so this field looks untranslated even though it is assigned
			// on purpose.
			pelvabex.lang.StringTable.mInformation = 
"Información";
			pelvabex.lang.StringTable.mError = 
"Error";
			// A generic select label. mSoundsViewSelect and mKeyAssign_Fire further down hold the
			// same Spanish word in separate fields, so each can be reworded on its own.
			pelvabex.lang.StringTable.mSelect = 
"Seleccionar";
			// The "\n" sequences are real line breaks in the displayed text. The "30 segundos" is
			// wording only; no timeout is set here.
			pelvabex.lang.StringTable.mSearchGps = 
"Búsqueda de dispositivos GPS\n(Aprox. 30 segundos)";
			// Says that the GPS search found no reader at all. mNoGpsSelected, which follows,
			// covers the different case where a reader exists but none was picked.
			pelvabex.lang.StringTable.mNoGpsFound =
"No se ha encontrado ningún lector de GPS";
			// Differs from mNoGpsFound by only one word. Keep the two apart when rewording,
			// because they report different states.
			pelvabex.lang.StringTable.mNoGpsSelected =
"No se ha seleccionado ningún lector de GPS";
			// This ends with "error: " and a trailing space, so the error detail can be appended
			// straight after it.
			pelvabex.lang.StringTable.mGpsSearchFailed = 
"La búsqueda de dispositivos GPS ha fallado.\nerror: ";
			// Two-entry array: "Activado" at index 0 and "Desactivado" at index 1. Readers of this
			// array get the entries by position, so swapping them swaps the meaning of each
			// choice.
			pelvabex.lang.StringTable.mBooleanChoices =
new string[] {
"Activado",
"Desactivado",
};
			// A title word for confirmation prompts. The reset question below is one prompt it can
			// head.
			pelvabex.lang.StringTable.mConfirm =
"Confirme";
			// Opens with the inverted "¿" and closes with "?", as Spanish questions do. Both marks
			// are part of the literal and are shown exactly as written.
			pelvabex.lang.StringTable.mPropertyReset =
"¿Seguro que quiere restablecer esta propiedad?";
			// Speaks of restarting the device. mPropertyRequiresRestart, which follows, instead
			// asks whether to close the application, so the two keys cover different situations
			// and are worded independently.
			pelvabex.lang.StringTable.mPropertyExit =
"Este cambio requiere reiniciar el dispositivo.";
			// The "\n\n" leaves an empty line between the statement about when settings take
			// effect and the closing question, so the answer buttons read as replies to that
			// question.
			pelvabex.lang.StringTable.mPropertyRequiresRestart =
"Los cambios hechos en la configuración sólo tendrán efecto cuando se reinicie ape@map.\n\n¿Desea cerrar ape@map ahora?";
			// mEdit, mReset, mExit and mBack are bare verbs or nouns for buttons and menu entries.
			// mReset holds the same word as mSoundsViewReset further down, but in a separate
			// field.
			pelvabex.lang.StringTable.mEdit =
"Editar";
			// A single word with no question mark. The matching confirmation question is
			// mPropertyReset above.
			pelvabex.lang.StringTable.mReset =
"Restablecer";
			// "Exit" as a command word. The longer confirmation text for leaving while a track is
			// recorded is mExitDuringTrackRecording below.
			pelvabex.lang.StringTable.mExit =
"Salir";
			// A back label kept short for a soft key. It is unrelated to the one-character undo
			// label that follows.
			pelvabex.lang.StringTable.mBack =
"Volver";
			// A single "<" serves as the undo label, so it fits on a small button.
			pelvabex.lang.StringTable.mUndo =
"<";
			// A one-sentence notice for demo mode with no markers, so nothing is inserted into it.
			pelvabex.lang.StringTable.mDemoInfo = 
"Está actualmente en modo de demostración, por lo tanto, se muestra el mapa actual Apemap.";
			// A label for the remaining demo time. It has no trailing colon, so code that places a
			// value beside it supplies the separator.
			pelvabex.lang.StringTable.mDemoRemainingDuration = 
"Demo-duración";
			// A question about unlocking now, one of the demo-mode texts above. It is shown
			// exactly as written.
			pelvabex.lang.StringTable.mDemoUnlock = 
"Desbloquear Ahora?";
			// Split into three parts by "\n" and "\n\n": the statement that a track is recording,
			// the consequence of closing, and the closing question about leaving anyway.
			pelvabex.lang.StringTable.mExitDuringTrackRecording = 
"Se está trazando una pista.\nSi cierra ape@map, el trazado se interrumpirá y sólo se reanudará cuando inicie ape@maps de nuevo. \n\n¿Desea salir de todos modos?";
			// A short statement about a track with no points. It has no trailing punctuation, so a
			// title or button can follow it without a clash.
			pelvabex.lang.StringTable.mSaveEmptyTrack =
"La pista está vacía";
			// A close label. mCmdCloseTrack and mCmdCloseMap further down are separate, longer
			// command labels.
			pelvabex.lang.StringTable.mClose =
"Cerrar";
			// The plural heading for the settings screens. mProperty, which follows, is the
			// singular label for one setting, and the two are separate fields.
			pelvabex.lang.StringTable.mProperties =
"Ajustes";
			pelvabex.lang.StringTable.mProperty =
"Propiedad";
			// Open, save and delete labels for file and item actions. mCmdPreload further down
			// reuses the save word in its own field.
			pelvabex.lang.StringTable.mOpen =
"Abrir";
			pelvabex.lang.StringTable.mSave =
"Guardar";
			// A delete verb. mDeletePoi further down holds the same word in a separate field for
			// the POI dialog.
			pelvabex.lang.StringTable.mDelete =
"Borrar";
			// A waiting text ending in three dots with no space before them. mLoading above puts a
			// space before the dots, so both spacing styles appear in this table.
			pelvabex.lang.StringTable.mWaiting =
"Espere...";
			// A short emphasis title, used like mAttention and mHint as a heading above longer
			// text.
			pelvabex.lang.StringTable.mImportant =
"Importante";
			// A label for a new-folder field. mDirectoryCreationTitel further down uses different
			// words for its own title.
			pelvabex.lang.StringTable.mCreateDirectory =
"Nueva carpeta";
			// A rename label. mRenameTitle further down holds the same phrase in its own field.
			pelvabex.lang.StringTable.mRename =
"Cambiar nombre";
			// Copy, cut and paste labels for file operations.
			pelvabex.lang.StringTable.mCopy =
"Copiar";
			pelvabex.lang.StringTable.mCut =
"Cortar";
			pelvabex.lang.StringTable.mPaste =
"Pegar";
			// mSendFile and mSend hold the same Spanish word. A later change to one does not
			// change the other.
			pelvabex.lang.StringTable.mSendFile =
"Enviar";
			pelvabex.lang.StringTable.mSend =
"Enviar";
			// The names of two editions, standard and full, each in its own field with no shared
			// text.
			pelvabex.lang.StringTable.mLicenseS =
"Versión estándar";
			pelvabex.lang.StringTable.mLicenseV =
"Versión completa";
			// A prompt for picking the maps directory. The mChoiceApemapDir array further down
			// offers a related choice in its own layout.
			pelvabex.lang.StringTable.mApemapDir =
"Seleccionar directorio de mapas";
			// mSearchResult and mSearchTerm are headings without a colon.
			pelvabex.lang.StringTable.mSearchResult =
"Resultado de la búsqueda";
			pelvabex.lang.StringTable.mSearchTerm =
"Término de búsqueda";
			// The slash with spaces around it is literal text, not a separator that any code shown
			// here interprets.
			pelvabex.lang.StringTable.mPCHelp =
"PC / Ayuda";
			pelvabex.lang.StringTable.mHelp =
"Ayuda";
			// mAttention, mIgnore and mHint are short words. mHint alone ends with a colon, so its
			// explanation follows it directly.
			pelvabex.lang.StringTable.mAttention =
"Atención";
			pelvabex.lang.StringTable.mIgnore =
"Omitir";
			pelvabex.lang.StringTable.mHint =
"Nota:";
			// A label for the memory card. mWarnNoExtMemoryCard and mWarnLowMemory further down
			// give the longer messages about it.
			pelvabex.lang.StringTable.mMemoryCard =
"Tarjeta de memoria";
			// The heading for the destination point. mDestinationPointIn, which follows, is the
			// distance label for it.
			pelvabex.lang.StringTable.mDestinationPoint =
"Punto de destino";
			// This text ends with a colon so a distance value can follow it.
			pelvabex.lang.StringTable.mDestinationPointIn =
"Distancia:";
			// A zoom label. mMapCanvas_selectMap further down holds the same word in a separate
			// field.
			pelvabex.lang.StringTable.mZoom =
"Ampliar";
			// mGpsConnection, mDifficulty and mAroundCircle are plain headings with no markers.
			pelvabex.lang.StringTable.mGpsConnection =
"Conexión GPS";
			pelvabex.lang.StringTable.mDifficulty =
"Dificultad";
			pelvabex.lang.StringTable.mAroundCircle =
"Perímetro";
			// A "sort by" label without a colon. The sort keys themselves are separate fields,
			// such as mSortName and mSortByName.
			pelvabex.lang.StringTable.mSortAbout =
"Ordenar por";
			// An offline label. mWithNetwork and mWithoutNetwork, which follow, are lowercase
			// phrases rather than capitalised labels.
			pelvabex.lang.StringTable.mOffline =
"Sin conexión";
			pelvabex.lang.StringTable.mSportsType =
"Tipo de deporte";
			// Ends in "..." with no space before it. mInfoNoSat further down gives the same
			// message with a space before the dots.
			pelvabex.lang.StringTable.mSearchForSatellits =
"Buscando satélite...";
			// Both network phrases start in lowercase, unlike most labels here, so they read as
			// parts of a longer line rather than as headings.
			pelvabex.lang.StringTable.mWithNetwork =
"en la red";
			pelvabex.lang.StringTable.mWithoutNetwork =
"fuera de la red";
			// A distance heading. mValueDistance_Name further down adds the unit in parentheses in
			// its own field.
			pelvabex.lang.StringTable.mDistance =
"Distancia";
			// A status text ending in "..." to show that the search is running.
			pelvabex.lang.StringTable.mSearchHasStarted =
"Búsqueda iniciada...";
			// Ends with the single ellipsis character rather than the three dots in mLoadTrack,
			// which follows. The two look alike on screen but are different characters in the
			// string.
			pelvabex.lang.StringTable.mLoadTour =
"Cargando recorrido…";
			pelvabex.lang.StringTable.mLoadTrack =
"Cargando pista...";
			// A short "go to" label for a navigation action.
			pelvabex.lang.StringTable.mGoto =
"Ir a";
			// This is a unit abbreviation. It is not translated beyond the standard "km".
			pelvabex.lang.StringTable.mKilometerShort =
"km";
			// The single-quoted menu entry name inside the sentence is plain text. Nothing ties it
			// to the field that holds that entry's label.
			pelvabex.lang.StringTable.mPreloadHint =
"Para guardar los mapas, haga clic en la flecha situada a la derecha del mapa deseado y seleccione 'Precargar mapa'.";
			pelvabex.lang.StringTable.mOnlineHelp =
"Ayuda en línea";
			// The parenthesised note is part of the question. The "¿" and "?" enclose the whole
			// sentence, note included.
			pelvabex.lang.StringTable.mClearNotUsedMaps =
"¿Borrar ahora los mapas en línea no utilizados? (NOTA: este proceso puede tardar algún tiempo)";
			// mTop50MapsNoPreload and m3DMapsNoPreload follow the same sentence pattern and differ
			// only in the kind of map named.
			pelvabex.lang.StringTable.mTop50MapsNoPreload =
"Los mapas Top50 no pueden guardarse sin conexión.";
			pelvabex.lang.StringTable.m3DMapsNoPreload =
"Los mapas en 3D no pueden guardarse sin conexión.";
			// A one-sentence failure notice with no marker. mError_0002 further down is a numbered
			// message that names the map with '@'.
			pelvabex.lang.StringTable.mMapNotOpened =
"El mapa no se ha podido abrir.";
			// Map type labels: licensed, online and online 3D. Each is its own field, so they can
			// be reordered on screen without any index dependence.
			pelvabex.lang.StringTable.mTypeMapLicense =
"Mapa con licencia";
			pelvabex.lang.StringTable.mTypeMapOnline =
"Mapa en línea";
			pelvabex.lang.StringTable.mTypeMapOnline3D =
"Mapa en 3D en línea";
			// mMapSize and mMapSizeWorldwide are headings. The worldwide one simply adds a phrase
			// after the same noun.
			pelvabex.lang.StringTable.mMapSize =
"Tamaño";
			pelvabex.lang.StringTable.mMapSizeWorldwide = 
"Tamaño en todo el mundo";
			// mMapGroup and mHeightData are headings. The group commands further down, such as
			// mCmdAddToGroup, use their own fields.
			pelvabex.lang.StringTable.mMapGroup =
"Grupo de mapas";
			pelvabex.lang.StringTable.mHeightData =
"Datos de elevación";
			// "More" followed by a space and "...", marking an entry that leads to further
			// options.
			pelvabex.lang.StringTable.mMore =
"Más ...";
			pelvabex.lang.StringTable.mShow =
"Mostrar";
			// Action labels for a selected place. mAsTarget and mNavigateTo are short phrases
			// without punctuation.
			pelvabex.lang.StringTable.mAsTarget =
"Como punto de destino";
			pelvabex.lang.StringTable.mNavigateTo =
"Navegue a";
			// Labels for the start and end of navigation. mNavStartTour adds a comma-separated
			// second part to the same start word.
			pelvabex.lang.StringTable.mNavStart =
"Inicio";
			pelvabex.lang.StringTable.mNavStartTour =
"Inicio, Información del recorrido";
			pelvabex.lang.StringTable.mNavEnd =
"Final";
			pelvabex.lang.StringTable.mLoadMapPart = 
"Cargando los mapas";
			// The title of the peak finder. Its detail text, which follows, asks for a
			// figure-eight compass calibration and an upright phone.
			pelvabex.lang.StringTable.mPeakfinder =
"Localizador 3D de cumbres";
			pelvabex.lang.StringTable.mPeakfinderDetail =
"Por favor, calibre la brújula haciendo varios movimientos en forma de ocho y luego sostenga el teléfono en posición vertical.";
			// mActivate and mActivateProduct hold the same word in separate fields.
			pelvabex.lang.StringTable.mActivate =
"Activar";
			// Ends with a colon so that a list of products can follow.
			pelvabex.lang.StringTable.mCustomersBought =
"Otros clientes compraron también:";
			pelvabex.lang.StringTable.mProducts =
"Productos";
			// A loading status for product information, ending in "..." with no space before it.
			pelvabex.lang.StringTable.mLoadProductInfo =
"Cargando información del producto...";
			// "Restore" is the action for a product bought before. mProductTransSuccess further
			// down uses the same verb in its past-participle form.
			pelvabex.lang.StringTable.mReactivateProduct =
"Restaurar";
			pelvabex.lang.StringTable.mActivateProduct =
"Activar";
			pelvabex.lang.StringTable.mProductDetails =
"Detalles";
			// Ends with a colon so that the expiry date can follow.
			pelvabex.lang.StringTable.mLicenseValidUntil =
"Licencia válida hasta:";
			// A heading for location data. mCmdOrtsdatenSpeichern and mMapList_NoAvailableDB
			// further down use the same noun phrase.
			pelvabex.lang.StringTable.mLocationData =
"Datos de ubicación";
			// Map category labels: free, licensed, vector, pixel and online. Each is a separate
			// field with no index order.
			pelvabex.lang.StringTable.mFreeMaps =
"Mapas gratuitos";
			pelvabex.lang.StringTable.mLicMaps =
"Mapas con licencia";
			pelvabex.lang.StringTable.mVtMaps =
"Mapas vectoriales";
			pelvabex.lang.StringTable.mPxMaps =
"Mapas de píxel";
			pelvabex.lang.StringTable.mOnlineMaps =
"Mapas en línea";
			// A loading status without a trailing ellipsis, unlike the other loading texts here.
			pelvabex.lang.StringTable.mLoadOnlineMaps =
"Cargando mapas en línea";
			// mNoLicenseForMap and mNoApemapProForMap are single-sentence notices with no markers.
			pelvabex.lang.StringTable.mNoLicenseForMap = 
"No tiene licencia para este mapa.";
			pelvabex.lang.StringTable.mNoApemapProForMap = 
"No tiene licencia para ape@map Pro.";
			// Reports too little memory for a map. mPreloaderNoAvailableMem further down covers a
			// similar case with its own wording.
			pelvabex.lang.StringTable.mLowMemForMap =
"Memoria insuficiente para este mapa.";
			// A notice for a map that is not complete. It has no markers.
			pelvabex.lang.StringTable.mIsNoCompleted = 
"El mapa no está completo.";
			// The leading "\n" starts this text on a new line when it is appended to an earlier
			// message.
			pelvabex.lang.StringTable.mContainedOfflineMaps =
"\n mapas sin conexión incluidos:";
			// A label for a file name field, without a colon.
			pelvabex.lang.StringTable.mFileName =
"Nombre del archivo";
			// A continue label for multi-step flows.
			pelvabex.lang.StringTable.mContinue =
"Continuar";
			pelvabex.lang.StringTable.mMapStartupInfoTMobile =
"T-Mobile AustrianMap Acción\nEsta tarjeta se puede a la '@' Uso gratuito";
			pelvabex.lang.StringTable.mMapStartupInfoTelering =
"TeleRing AustrianMap Acción\nEsta tarjeta se puede utilizar libremente @.";
			// Sort direction labels, kept separate from the sort key labels that follow.
			pelvabex.lang.StringTable.mSortAscending =
"Ascendente";
			pelvabex.lang.StringTable.mSortDescending =
"Descendente";
			// FileListOrderMode reads mSortByName and mSortByDate once, when its static OrderMode
			// fields are initialized. Constructing this table after that point does not change the
			// label strings those two order modes were already given.
			pelvabex.lang.StringTable.mSortByName =
"Por nombre";
			// The label for FileListOrderMode.OrderByChangeDate, whose comparator sorts ascending
			// with the oldest change date first. The text names only the key, not the direction.
			pelvabex.lang.StringTable.mSortByDate =
"Por fecha";
			// Singular and plural transaction headings in two fields.
			pelvabex.lang.StringTable.mProductTransaction =
"Transacción";
			pelvabex.lang.StringTable.mProductTransactions =
"Transacciones";
			// Both results begin in lowercase and carry no product name. They complete a line that
			// names the product some other way.
			pelvabex.lang.StringTable.mProductTransSuccess =
"restaurado con éxito";
			pelvabex.lang.StringTable.mProductTransNoSuccess =
"no ha sido restaurado";
			// Ends with a colon after the question, so the license code can be typed or shown
			// after it.
			pelvabex.lang.StringTable.mProdcutYouHaveALicense =
"¿Tiene una licencia? Su código:";
			// Labels for a product's price and its buy and more-info buttons.
			pelvabex.lang.StringTable.mProdcutPrice =
"Precio";
			pelvabex.lang.StringTable.mProdcutButtonBuy =
"Comprar";
			pelvabex.lang.StringTable.mProdcutButtonMoreInfo =
"Más información";
			// Shown in place of a price when none could be obtained.
			pelvabex.lang.StringTable.mProdcutPriceNotAvailable = 
"No está disponible";
			// A purchase-in-progress notice. mPayErrorKaufInArbeit further down says much the same
			// in its own words.
			pelvabex.lang.StringTable.mProductPaymentInProgress = 
"Actualmente se está realizando una compra. Por favor, finalice la compra antes de continuar.";


   // Each map product has a short name field and a matching _Info field. The scale in the _Info
   // text is written with a space after the colon and a dot as the thousands separator.
   pelvabex.lang.StringTable.mProduct_SwissMap_NW = 
"SwissMap Noroeste";
   pelvabex.lang.StringTable.mProduct_SwissMap_NW_Info = 
"Mapa de senderismo Suiza 1: 25.000 (Noroeste)";

   // The same name/_Info pair layout as the previous product. The two differ only in the compass
   // direction.
   pelvabex.lang.StringTable.mProduct_SwissMap_NE = 
"SwissMap Noreste";
   pelvabex.lang.StringTable.mProduct_SwissMap_NE_Info = 
"Mapa de senderismo Suiza 1: 25.000 (Noreste)";

   // The third of four regional products in the same series, each with its own pair of fields.
   pelvabex.lang.StringTable.mProduct_SwissMap_SE = 
"SwissMap Sureste";
   pelvabex.lang.StringTable.mProduct_SwissMap_SE_Info = 
"Mapa de senderismo Suiza 1: 25.000 (Sureste)";

   // The last of the four regional products. Its _Info text repeats the series scale.
   pelvabex.lang.StringTable.mProduct_SwissMap_SW = 
"SwissMap Suroeste";
   pelvabex.lang.StringTable.mProduct_SwissMap_SW_Info = 
"Mapa de senderismo Suiza 1: 25.000 (Suroeste)";

   // This product has two name fields but a single _Info field, so both name variants share one
   // description.
   pelvabex.lang.StringTable.mProduct_AustrianMap = 
"AustrianMap";
   pelvabex.lang.StringTable.mProduct_AustrianMap_TMobile = 
"AustrianMap T-Mobile";
   // The one _Info text shared by the two name fields above. The scale here differs from the
   // series above.
   pelvabex.lang.StringTable.mProduct_AustrianMap_Info = 
"Mapa de senderismo Austria 1: 50.000";

   // Three more product pairs follow in the same name/_Info layout. Each _Info text puts the words
   // in the same order.
   pelvabex.lang.StringTable.mProduct_KompassKorsika = 
"Córcega";
   pelvabex.lang.StringTable.mProduct_KompassKorsika_Info = 
"Senderismo Mapa de Córcega 1: 50.000";

   // A product name and its _Info scale text, in the same layout as the pair before.
   pelvabex.lang.StringTable.mProduct_KompassToscana = 
"Toscana";
   pelvabex.lang.StringTable.mProduct_KompassToscana_Info = 
"Senderismo Mapa de Toscana 1: 50.000";
   
   // The last product pair. Its _Info text uses the same scale as the two before it.
   pelvabex.lang.StringTable.mProduct_KompassMadeira = 
"Madeira";
   pelvabex.lang.StringTable.mProduct_KompassMadeira_Info = 
"Senderismo Mapa de Madeira 1: 50.000";
			


			// mDay and mMonth are single words, for example for picking a date in the shadow
			// calculation below.
			pelvabex.lang.StringTable.mDay =
"Día";
			pelvabex.lang.StringTable.mMonth =
"Mes";
			// mShadowtime and mShadowCalc are separate headings for the shadow features.
			pelvabex.lang.StringTable.mShadowtime =
"Tiempo de sombra";
			pelvabex.lang.StringTable.mShadowCalc =
"Cálculo de sombras";
			// The first of two platform variants of the same sync notice. This one ends with a
			// trailing space after its last sentence.
			pelvabex.lang.StringTable.mFileSyncInfo_iPhone =
"Por favor, inicie ape@map en su PC.\nLa sincronización de datos sólo funciona si su PC y su teléfono móvil están conectados entre sí a través de una conexión WiFi o de un punto de acceso personal. ";
			// The second variant. It differs from the one above only in how it names the shared
			// connection.
			pelvabex.lang.StringTable.mFileSyncInfo_Android =
"Por favor, inicie ape@map en su PC.\nLa sincronización de datos sólo funciona si su PC y su teléfono móvil están conectados entre sí a través de una conexión WiFi o de anclaje a red.";
			// A notice that source and destination are the same file. It has no markers, so no
			// file name is inserted.
			pelvabex.lang.StringTable.mFileDialog_SrcEqDst =
"Los archivos de origen y de destino son idénticos; no es posible insertar.";

			// mPreloaderNoAvailableMem is a full sentence. mPreloaderAvailableMem, which follows,
			// ends with a colon so that the amount can follow.
			pelvabex.lang.StringTable.mPreloaderNoAvailableMem =
"Hay muy poca memoria disponible.";
			pelvabex.lang.StringTable.mPreloaderAvailableMem =
"Memoria disponible:";
			// Two outcome messages for selected maps: already available, or loaded. Neither has a
			// marker.
			pelvabex.lang.StringTable.mPreloaderSelectedMapsAvailable =
"Los mapas seleccionados ya están disponibles";
			pelvabex.lang.StringTable.mPreloaderSelectedMapsLoaded =
"Los mapas seleccionados se han cargado con éxito";
			// A short status after deletion, in the singular.
			pelvabex.lang.StringTable.mPreloaderSelectedMapsDeleted =
"Mapa borrado";
			// The "\n\n" before the parenthesis separates the delete question from the note that
			// declining lets the download resume later.
			pelvabex.lang.StringTable.mPreloaderCanceled =
"La descarga de mapas se ha interrumpido. ¿Deben eliminarse ahora los datos incompletos? \n\n (En caso negativo, la descarga puede continuarse más tarde)";
			// A short title. The mGpsNotPossible keys that follow hold the longer explanations.
			pelvabex.lang.StringTable.mGpsNotPossibleTitle =
"Nota";
			// The "\n" after "sistema", with a space left before it, breaks the sentence across
			// two lines.
			pelvabex.lang.StringTable.mGpsNotPossibleSystem =
"En los ajustes del sistema \n active el GPS.";
			pelvabex.lang.StringTable.mGpsNotPossibleForApp =
"En los ajustes del sistema permita que ape@map utilice el GPS.";
			// Two sentences about locating on Apple devices, separated by "\n". It has no markers.
			pelvabex.lang.StringTable.mGpsNotPossibleError =
"No se pudo determinar su ubicación.\nEn iPhone o iPad es necesario que al encender el GPS haya una conexión de red disponible. El modo avión no puede estar activado.";
			// The parenthesised settings path uses semicolons between levels. It is plain text and
			// is not parsed.
			pelvabex.lang.StringTable.mGpsNotPossibleBackground =
"La 'actualización en segundo plano' está desactivada, el trazado de la pista será interrumpido si ape@map está en segundo plano o el bloqueo automático bloquea el teléfono. (Consulte Ajustes; General; Actualización en segundo plano)";
			// The file browser title. mFileDlgTitel keeps its key spelling as it stands.
			pelvabex.lang.StringTable.mFileDlgTitel =
"Explorador";
			// A title word for question dialogs.
			pelvabex.lang.StringTable.mQuestion =
"Pregunta";
			// '@' marks where a value (here a file name) goes. Translations must keep the same
			// number of '@' markers in the same order, or values land in the wrong place.
			pelvabex.lang.StringTable.mDeleteFileQuestion =
"¿Seguro que quiere eliminar '@'?";
			// A title and a name label for creating a directory, in two fields.
			pelvabex.lang.StringTable.mDirectoryCreationTitel =
"Generar directorio";
			pelvabex.lang.StringTable.mDirectoryCreationName =
"Nombre";
			// One '@' for the file name, then "\n\n" before the replace question.
			pelvabex.lang.StringTable.mOverwriteFileQuestion =
"El archivo '@' ya existe.\n\n¿Desea reemplazarlo?";
			// mRenameTitle and mRename above hold the same phrase. mRenameName, which follows,
			// labels the new name field.
			pelvabex.lang.StringTable.mRenameTitle =
"Cambiar nombre";
			pelvabex.lang.StringTable.mRenameName =
"Nuevo nombre";
			// One '@' at the end, where the product list goes.
			pelvabex.lang.StringTable.mWebLicenseInfo_ActivateProducts =
"Habilitar los siguientes productos: @";
			// Ends with a colon so that a list of imported items can follow.
			pelvabex.lang.StringTable.mWebLicenseInfo_ActivateSuccess =
"Con éxito importados:";
			// A notice without a leading "¡", shown as written.
			pelvabex.lang.StringTable.mWebLicenseInfo_NoProducts =
"No hay productos seleccionados!";
			// Two '@' markers: the first for the count so far, the second for the maximum ("@ de
			// @", as in "2 de 5").
			pelvabex.lang.StringTable.mWebLicenseInfo_ActivationCount =
"Número de dispositivos activados: @ de @";
			// One '@' for the date.
			pelvabex.lang.StringTable.mWebLicenseInfo_ActivationEndDate =
"Activado en un nuevo dispositivo a: @";
			// One '@' for the license code.
			pelvabex.lang.StringTable.mWebLicenseInfo_YourCode =
"Lizencode: @";
			// Headings for the settings categories, one field each. They carry no index order.
			pelvabex.lang.StringTable.mPropertiesGen =
"General";
			pelvabex.lang.StringTable.mPropertiesMap =
"Mapas";
			pelvabex.lang.StringTable.mPropertiesTrack =
"Pista";
			pelvabex.lang.StringTable.mPropertiesGPS =
"GPS";
			pelvabex.lang.StringTable.mPropertiesCom =
"Comunicación";
			pelvabex.lang.StringTable.mPropertiesAll =
"Todos los ajustes";
			pelvabex.lang.StringTable.mPropertiesPlugins =
"Plugins";
			pelvabex.lang.StringTable.mPropertiesGui =
"Visualización";
			// Save-profile and load-profile labels. Their results are reported by
			// mPropertiesProfilSaveInfo and mPropertiesProfilLoadInfo below.
			pelvabex.lang.StringTable.mPropertiesProfilSave =
"Guardar perfil";
			pelvabex.lang.StringTable.mPropertiesProfilLoad =
"Cargar perfil";
			// A label for the full-screen setting.
			pelvabex.lang.StringTable.mPropertiesWholeDisplay =
"Pantalla completa";
			// The "\n" separates the success report from the request to restart.
			pelvabex.lang.StringTable.mPropertiesProfilLoadInfo =
"El perfil se ha cargado correctamente.\nReinicie ahora ape@map para que se apliquen los nuevos cambios.";
			// Ends with a colon so that the saved path can follow.
			pelvabex.lang.StringTable.mPropertiesProfilSaveInfo =
"El perfil ha sido guardado con éxito en:";
			// The "\n\n" leaves an empty line before the question about activating now.
			pelvabex.lang.StringTable.mPermissionsInfo =
"Esta función requiere 'ape@map Pro'.\n\n¿Desea activarlo ahora?";
			// Line breaks put the edition name on its own line, and the parenthesised part points
			// to more information.
			pelvabex.lang.StringTable.mVollversionInfoZoom =
"Para poder mostrar este nivel de zoom se necesita \n'ape@map Pro'\n(más información en www.trailmaps.example).";
			// A license notice for the current map, held separately from the similar
			// m3D_MapLicenseRequired text above.
			pelvabex.lang.StringTable.mMissingMapLicense =
"Para este mapa necesita una licencia.";
			// mVersionInfo and mHelpVersionInfo further down are separate headings with similar
			// meanings.
			pelvabex.lang.StringTable.mVersionInfo =
"Datos de la versión";
			// The "\n" separates what the setting stores from what resetting it does.
			pelvabex.lang.StringTable.mGpsReaderInfo =
"Guarda el último dispositivo GPS utilizado con éxito.\nSi restablece esta propiedad, tendrán que buscarse nuevos dispositivos GPS durante la próxima conexión.";
			pelvabex.lang.StringTable.mGpsSearchInfo =
"Buscando dispositivos GPS...";
			pelvabex.lang.StringTable.mGpsConnectFailed =
"La conexión con el GPS ha fallado";
			// Ends with a trailing space so that further text can follow on the same line.
			pelvabex.lang.StringTable.mMapInvalidDescriptors =
"Se han encontrado uno o varios Mapdescriptor(s) erróneos. ";
			// mNotFound is capitalised. mNotAWholeNumber and mNotANumber start in lowercase, so
			// they read as the tail of a sentence that begins with the rejected value.
			pelvabex.lang.StringTable.mNotFound =
"No se ha encontrado";
			pelvabex.lang.StringTable.mNotAWholeNumber =
"no es un número entero";
			// The parenthesised question points to a wrong decimal separator as the likely cause.
			pelvabex.lang.StringTable.mNotANumber =
"no es un número. (¿Separador decimal incorrecto?)";
			pelvabex.lang.StringTable.mMapGpsPosOutOfMap =
"Posición GPS fuera del mapa.";
			// Each setting has a name key and a matching Info key holding its help text. The GPS
			// source array below comes after this pair.
			pelvabex.lang.StringTable.mPropGpsSource =
"Fuente GPS";
			pelvabex.lang.StringTable.mPropGpsSourceInfo =
"Especifica qué conexión de GPS se debe utilizar.";
			// Index order is the only thing fixed here: "GPS" first, then "Bluetooth_GPS".
			pelvabex.lang.StringTable.mPropGpsSourceValues =
new string[] {
"GPS",
"Bluetooth_GPS",
};
			// This is the same list as mPropGpsSourceValues plus one more entry. Its first two
			// indices match that array, so a position chosen in the shorter list means the same
			// source in this one.
			pelvabex.lang.StringTable.mPropGpsSourceValues2 =
new string[] {
"GPS",
"Bluetooth_GPS",
"HGE-100",
};
			// mPropDisplayOrientation and mPropDisplayOrient further down hold the same words in
			// separate fields.
			pelvabex.lang.StringTable.mPropDisplayOrientation =
"Orientación de la pantalla";
			// Names the third option of the array that follows in quotes.
			pelvabex.lang.StringTable.mPropDisplayOrientationInfo =
"Especifica si se utiliza la pantalla en formato vertical u horizontal. Seleccionando 'sensor', la orientación se ajusta automáticamente a la posición del teléfono móvil.";
			// The three entries are vertical, horizontal and sensor, in that order. They match the
			// separate mPropDisplayOrient_* labels further down, which carry the same three words.
			pelvabex.lang.StringTable.mPropDisplayOrientationValues =
new string[] {
"Vertical",
"Horizontal",
"Sensor",
};
			// The assisted-GPS name and its help text. The help text ends in two spaces.
			pelvabex.lang.StringTable.mPropAGpsAllowed =
"GPS asistido";
			pelvabex.lang.StringTable.mPropAGpsAllowedInfo =
"Con el GPS asistido se establecerá una conexión a Internet (siempre que esté disponible) para acelerar la búsqueda de la ubicación actual. Esto puede generar costes en función de su contrato de teléfono móvil.  ";
			// A local distance calculation setting and its help text, in two fields.
			pelvabex.lang.StringTable.mPropLocalDist =
"Cálculo de la distancia local";
			pelvabex.lang.StringTable.mPropLocalDistInfo =
"Solución para el cálculo incorrecto de la distancia en el sistema operativo móvil o en el firmware";
			// Three states: on, on with reticle, off. The help text in
			// mPropTrackNavigationArrowInfo describes the first two by these exact names, so
			// renaming one means updating that text too.
			pelvabex.lang.StringTable.mPropTrackNavigation =
new string[] {
"Activado",
"Activado (con retícula)",
"Desactivado",
};
			// The name of the setting whose three states are in the mPropTrackNavigation array
			// above.
			pelvabex.lang.StringTable.mPropTrackNavigationArrow =
"Flecha de navegación de la pista";
			pelvabex.lang.StringTable.mPropTrackNavigationArrowInfo =
"Con 'Activado', si ha abierto una pista y su posición actual se encuentra cerca de la pista, se mostrará en lugar de la retícula la “flecha de navegación de la pista”. Con 'Activado (con retícula)' aparecerá además la 'flecha de navegación de la pista'";
			// A compass setting. Its help text, which follows, explains that a blinking
			// light-green arrow shows the magnetic compass is in use.
			pelvabex.lang.StringTable.mPropUseCompass =
"Usar la brújula";
			pelvabex.lang.StringTable.mPropUseCompassInfo =
"Si está activada, la brújula magnética de su teléfono se utilizará siempre que usted no esté en movimiento.  Reconocerá que la brújula magnética se está usando cuando la flecha de dirección de la brújula parpadee en verde claro en vez de en azul. ";
			// The name of the setting whose options are in mPropPerspectiveValues, which follows.
			pelvabex.lang.StringTable.mPropPerspective =
"Vista en perspectiva";
			// Two perspective modes; "3D" is at index 0.
			pelvabex.lang.StringTable.mPropPerspectiveValues =
new string[] {
"3D",
"2.5D",
};
			// A 3D map cache setting with a one-line detail text.
			pelvabex.lang.StringTable.mPropCache =
"Caché de los mapa en 3D";
			pelvabex.lang.StringTable.mPropCacheDetail =
"El cambio a mapas en 3D es muy rápido";
			// The 50-200 percent range appears only in the label text. Nothing in this file
			// enforces it.
			pelvabex.lang.StringTable.mPropHeightFactor =
"Factor altitud en % (50-200)";
			// The detail text for the height factor. It carries no range, unlike the label above.
			pelvabex.lang.StringTable.mPropHeightFactorDetails =
"Con esto se puede cambiar la altura de la montaña artificialmente";
			// The 3D beta setting. Its detail text, which follows, warns that the feature may make
			// the application fail.
			pelvabex.lang.StringTable.mProp3DBeta =
"Beta 3D";
			pelvabex.lang.StringTable.mProp3DBetaDetails =
"Activar el 3D para móviles (poco potentes). La función no está garantizada, puede provocar un fallo general en la aplicación.";
			// The reduced shadow distance setting and its detail text.
			pelvabex.lang.StringTable.mPropShadowDist =
"Distancia de la sombra reducida";
			pelvabex.lang.StringTable.mPropShadowDistDetails =
"Distancia de la sombra reducida para un rendimiento de representación más alto";
			// Two frame-rate settings, overview and navigation, share the one detail text
			// mPropFPS3dDetails.
			pelvabex.lang.StringTable.mPropFPS3dNormal =
"Fotogramas/segundo (visión general)";
			pelvabex.lang.StringTable.mPropFPS3dDetails =
"El número de fotogramas/segundo puede reducirse para un mejor rendimiento de la batería";
			// The navigation frame-rate label. Its help comes from mPropFPS3dDetails above.
			pelvabex.lang.StringTable.mPropFPS3dNavigation =
"Fotogramas/segundo (navegación)";
			// A setting for clearing licenses. mLicenceMgr_ClearInfo further down explains what it
			// does.
			pelvabex.lang.StringTable.mPropClearLicenses =
"Eliminar de licencias del teléfono";
			// A two-sentence explanation of preloading without activation. It ends with a trailing
			// space.
			pelvabex.lang.StringTable.mInfoLicenses =
"Si no se activa, el mapa del recorrido sólo se precargará. Puede activarlo más tarde sin necesidad de volver a descargarlo. Una vista detallada del mapa sólo es posible después de haberlo activado. ";
			// The constant backlight setting. Its levels are in mPropDisplayLightLevels below.
			pelvabex.lang.StringTable.mPropDisplayLight =
"Iluminación constante";
			pelvabex.lang.StringTable.mPropDisplayLightInfo =
"Si se activa, la iluminación de la pantalla se mantiene siempre que ape@map esté en primer plano. Esto aumenta, sin embargo, el consumo de batería considerablemente.";
			// The first level is off and the next two are percentages. Three entries.
			pelvabex.lang.StringTable.mPropDisplayLightLevels =
new string[] {
"Desactivado",
"50%",
"100%",
};
			// The toolbar height setting. Its levels are in the array a few entries down.
			pelvabex.lang.StringTable.mPropWidgetHeight =
"Barra de herramientas Altura";
			// The help text names 1/4 and 1/3, but the array below lists 1/3 first. The order of
			// the array, not the order in the help text, decides which index means which height.
			pelvabex.lang.StringTable.mPropWidgetHeightInfo =
"Indica la altura relativa a la altura de la pantalla (1/4 o 1/3) de la barra de herramientas.";
			// Two entries: one third of the screen at index 0 and one quarter at index 1.
			pelvabex.lang.StringTable.mPropWidgetHeightLevels =
new string[] {
"1/3 de la pantalla",
"1/4 de la pantalla",
};
			// The coordinate format setting and its help text.
			pelvabex.lang.StringTable.mPropCoordinateFormat =
"Formato de coordenadas";
			pelvabex.lang.StringTable.mPropCoordinateFormatInfo =
"Establece el formato de coordenadas GPS por defecto para la visualización de coordenadas.";
			// mPropAltAdjustment and mPropAltAdjusment further down are different keys with
			// different texts. Check which one a screen reads before rewording.
			pelvabex.lang.StringTable.mPropAltAdjustment =
"Corrección de la altura";
			pelvabex.lang.StringTable.mPropAltAdjustmentInfo =
"Este valor se añadirá al valor de altitud suministrado por el GPS. Esto le permite corregir una desviación permanente del valor de la altura de su GPS.";
			pelvabex.lang.StringTable.mPropAltitudeSource =
"Determinar los valores de altura";
			// Names three altitude source options in single quotes inside the help text.
			pelvabex.lang.StringTable.mPropAltitudeSourceInfo =
"Establece cómo se determinan los valores de altura. Con la opción 'GPS' se utiliza el valor de altura del GPS. Activando 'Modelo de altura' se utilizará el valor del modelo de altura. Activando 'Presión de aire' la altura estará determinada por el altímetro barométrico.";
			// The altitude filter setting. Its strengths are four separate keys that follow.
			pelvabex.lang.StringTable.mPropAltitudeFilter =
"Filtro de altura";
			pelvabex.lang.StringTable.mPropAltitudeFilterInfo =
"Determina cómo se filtran los valores de altura. Con un filtro fuerte se suprimirán por un lado mejor los valores erráticos, mientras que por otro no se registrarán las pequeñas variaciones de nivel.";
			// The four filter strengths, from none to very strong, are separate fields rather than
			// an array, so no index order is fixed here.
			pelvabex.lang.StringTable.mPropAltFilterNo =
"Sin filtros";
			pelvabex.lang.StringTable.mPropAltFilterEasy =
"Filtro leve";
			pelvabex.lang.StringTable.mPropAltFilterStrong =
"Filtro fuerte";
			pelvabex.lang.StringTable.mPropAltFilterVeryStrong =
"Filtro muy fuerte";
			// The "XX" is literal text, not a marker like '@'.
			pelvabex.lang.StringTable.mPropTrackRecordIntervallSeconds =
"Punto de seguimiento de la pista cada XX segundos";
			// Refers to the meters setting by its label. The sentence ends with a trailing space.
			pelvabex.lang.StringTable.mPropTrackRecordIntervallSecondsInfo =
"El siguiente punto de la pista se registrará por lo menos en este intervalo de tiempo, siempre que el valor de la distancia establecido previamente en “Punto de seguimiento de la pista cada XX metros' no haya sido sobrepasado. ";
			// The meters counterpart of the seconds setting above. "XX" is again literal text.
			pelvabex.lang.StringTable.mPropTrackRecordIntervallMeters =
"Punto de seguimiento de la pista cada XX metros";
			pelvabex.lang.StringTable.mPropTrackRecordIntervallMetersInfo =
"El siguiente punto de la pista se registrará como más tarde, cuando se alcance esta distancia";
			// The autosave interval setting, counted in new track points according to its help
			// text.
			pelvabex.lang.StringTable.mPropTrackAutosavePoints =
"Intervalo de autoguardado";
			pelvabex.lang.StringTable.mPropTrackAutosavePointsInfo =
"La pista se guardará automáticamente cada vez que se alcance el número de nuevos puntos de la pista establecidos. ";
			// The trail length setting. Its long help text, which follows, defines what the trail
			// is.
			pelvabex.lang.StringTable.mPropAutoTrackLength =
"Longitud del trazado en puntos";
			pelvabex.lang.StringTable.mPropAutoTrackLengthInfo =
"Para una mejor orientación, se mostrará también la última parte de su movimiento en el mapa aunque no esté trazando ninguna pista. Esto se llama en ape@map recorrido. El trazado contiene como máximo este número de puntos registrados. Durante el registro de los puntos del trazado se aplican los mismos criterios y parámetros que para el registro de la pista.";
			// The trail display setting. The three conditions are in the mPropAutoTrackMode_Modes
			// array below.
			pelvabex.lang.StringTable.mPropAutoTrackMode =
"Mostrar el trazado";
			pelvabex.lang.StringTable.mPropAutoTrackModeInfo =
"Establece las condiciones en las que debe mostrarse el 'trazado'. (Puede encontrar una definición del término 'trazado' en la ayuda de la propiedad 'Longitud del trazado en puntos'.";
			// Three display conditions in increasing order: never, only when no track exists,
			// always.
			pelvabex.lang.StringTable.mPropAutoTrackMode_Modes = 
new string[] {
"Nunca",
"Si no hay ninguna pista",
"Siempre",
};

			// The automatic position setting. The help text follows, after the existing note about
			// the 16 seconds.
			pelvabex.lang.StringTable.mPropGpsAutoPosition =
"Posición automática";
			// The 16 seconds is stated only in this text. The timer value lives elsewhere, so the
			// two must be kept in step by hand.
			pelvabex.lang.StringTable.mPropGpsAutoPositionInfo =
"Si está activada, la retícula se activará después de 16 segundos sin interacción del usuario y el mapa se ajustará a la posición actual. ";
			// The label ends with a trailing space.
			pelvabex.lang.StringTable.mPropInfoPaneShowPosition =
"Información de la posición en el panel de información ";
			pelvabex.lang.StringTable.mPropInfoPaneShowPositionInfo =
"Con esto puede visualizar fácilmente la posición actual en el panel de información.";
			// The track filter setting and its help text, which suggests turning it off on devices
			// with low-quality GPS.
			pelvabex.lang.StringTable.mPropTrackFilter =
"Filtrar pista";
			pelvabex.lang.StringTable.mPropTrackFilterInfo =
"El filtro elimina los puntos erróneos al trazar una pista. En los dispositivos con GPS de baja calidad puede que se descarten demasiados puntos, de modo que puede ser útil desactivar el filtro.";
			// A setting for starting a new track at restart, and its help text.
			pelvabex.lang.StringTable.mPropTrackStart =
"Utilice una nueva pista en el reinicio";
			pelvabex.lang.StringTable.mPropTrackStartInfo =
"Se crea una nueva pista en el arranque cuando cierre fue una pista en Aufzeichnug";
			// The central point setting. Its modes are in mMapCanvas_CentralPointValues further
			// down.
			pelvabex.lang.StringTable.mPropCentralPoint =
"Punto central";
			pelvabex.lang.StringTable.mPropCentralPointInfo =
"Establece el modo para el punto en la posición actual.";
			// The direction pointer setting. Its help text identifies the arrow by its colour and
			// position.
			pelvabex.lang.StringTable.mPropDirectionPointer =
"Puntero de dirección";
			pelvabex.lang.StringTable.mPropDirectionPointerInfo =
"Establece el modo para el puntero de dirección (flecha naranja en el centro).";
			// The compass pointer setting. Its modes are in mMapCanvas_CompassPointerValues
			// further down.
			pelvabex.lang.StringTable.mPropCompass =
"Puntero de dirección (brújula)";
			pelvabex.lang.StringTable.mPropCompassInfo =
"Establece el modo para el puntero de dirección de la brújula (flecha triangular naranja en el limbo de la brújula).";
			// A different key from mPropAltAdjustment above, with its own shorter text.
			pelvabex.lang.StringTable.mPropAltAdjusment =
"Ajuste de la altura";
			// The NMS setting. Its help text spells out the abbreviation letter by letter in
			// parentheses.
			pelvabex.lang.StringTable.mPropUseNMS =
"Usar NMS";
			pelvabex.lang.StringTable.mPropUseNMSInfo =
"NMS significa (N)avigation (M)essage (S)ystem por sus siglas en inglés y se trata de mensajes SMS que contienen coordenadas espaciales. Así se pueden enviar fácilmente mensajes con la posición para, por ejemplo, comunicar su posición a alguien. ";
			// Contacts settings: using contacts as recipients, and syncing them. Each has a name
			// and an Info text.
			pelvabex.lang.StringTable.mPropUsePIM =
"Utilizar los contactos propios";
			pelvabex.lang.StringTable.mPropUsePIMInfo =
"Con ello tiene la posibilidad de elegir como destinatario de su NMS a un contacto de su lista. ";
			pelvabex.lang.StringTable.mPropSyncPIM =
"Sincronizar Mis contactos";
			pelvabex.lang.StringTable.mPropSyncPIMInfo =
"En algunos teléfonos el acceso a los contactos es muy lento. En este caso, es útil que ape@map seleccione sus contactos y los guarde en la memoria intermedia para facilitar un acceso más rápido. Los datos sólo se almacenan en el teléfono y de forma cifrada.";
			// The minimum menu item height setting and its help text.
			pelvabex.lang.StringTable.mPropMinItemHeight =
"Altura mínima de los elementos del menú";
			pelvabex.lang.StringTable.mPropMinItemHeightInfo =
"Determina la altura mínima de los puntos del menú. Los elementos son siempre al menos tan grandes como se indica aquí; para presionar levemente el elemento puede ser útil aumentar la altura de los elementos.";
			// Portrait, landscape and sensor labels that follow this heading as single fields.
			// Each is picked by field, not by index.
			pelvabex.lang.StringTable.mPropDisplayOrient =
"Orientación de la pantalla";
			pelvabex.lang.StringTable.mPropDisplayOrient_Portait =
"Vertical";
			pelvabex.lang.StringTable.mPropDisplayOrient_Land =
"Horizontal";
			pelvabex.lang.StringTable.mPropDisplayOrient_Sensor =
"Sensor";
			// The bold current item setting and its help text.
			pelvabex.lang.StringTable.mPropCurItemBold =
"Elementos actuales del menú en negrita";
			pelvabex.lang.StringTable.mPropCurItemBoldInfo =
"Si está activado, el texto del elemento actual del menú se mostrará en negrita.";
			// Size settings for the track line, pointer, central point and POI. Each pairs a name
			// with an Info text.
			pelvabex.lang.StringTable.mPropTrackPenSize =
"Grosor de la línea de la pista";
			pelvabex.lang.StringTable.mPropTrackPenSizeInfo =
"Grosor de línea para la representación de pista (y del trazado).";
			pelvabex.lang.StringTable.mPropNavigationPointerSize =
"Tamaño del puntero";
			pelvabex.lang.StringTable.mPropNavigationPointerSizeInfo =
"Tamaño de las flechas de navegación.";
			pelvabex.lang.StringTable.mPropNavigationPointSize =
"Tamaño del punto central";
			pelvabex.lang.StringTable.mPropNavigationPointSizeInfo =
"Tamaño del punto central.";
			// The POI size setting label. Its Info text follows.
			pelvabex.lang.StringTable.mPropNavigationPoiSize =
"Poigrösse";
			pelvabex.lang.StringTable.mPropNavigationPoiSizeInfo =
"Tamaño de la PDI.";
			// One-line summaries of the settings categories. Open-ended lists end in "...".
			pelvabex.lang.StringTable.mPropInfoMap =
"Representación, puntero de dirección, cambio de mapas, ...";
			pelvabex.lang.StringTable.mPropInfoTrack =
"Representación, distancia, trazado, almacenamiento, puntero de navegación, señalización, ...";
			pelvabex.lang.StringTable.mPropInfoWayPoints =
"Radio de búsqueda, distancia de balizas";
			pelvabex.lang.StringTable.mPropInfoGPS =
"Fuente GPS (interna, Bluetooth), corrección de la altitud, A-GPS, ...";
			pelvabex.lang.StringTable.mPropInfo3D =
"Mapa en 3D, representación, caché ";
			// A single-phrase summary without a trailing ellipsis.
			pelvabex.lang.StringTable.mPropInfoPath =
"Ruta del directorio de trabajo";
			pelvabex.lang.StringTable.mPropInfoNavMsg =
"Mensajes de navegación, ...";
			pelvabex.lang.StringTable.mPropInfoSounds =
"Establecimiento de los sonidos utilizados";
			pelvabex.lang.StringTable.mPropInfoDisplay =
"Orientación de la pantalla, iluminación, color, ...";
			pelvabex.lang.StringTable.mPropInfoStatistic =
"Tamaño, sexo, edad, peso, ...";
			// The heading for the personal data used in the statistics.
			pelvabex.lang.StringTable.mPropStatisticCaloriesTitle =
"Datos personales";
			// Four line widths from thin to very thick. Index 0 is the thinnest.
			pelvabex.lang.StringTable.mPropTrackPenSizeOptions =
new string[] {
"Estrecho",
"Normal",
"Grueso",
"Muy grueso",
};
			// Three point sizes, normal first.
			pelvabex.lang.StringTable.mPropTrackPointSizeOptions =
new string[] {
"Normal",
"Grande",
"Muy grande",
};
			// Three POI sizes, smallest first.
			pelvabex.lang.StringTable.mPropPoiSizeOptions =
new string[] {
"Mezquino",
"Normalidad",
"Gran",
};
			// Colour settings for the track, course, trail, position point and navigation pointer.
			// Each pairs a name with an Info text.
			pelvabex.lang.StringTable.mPropTrackColor =
"Color de la pista";
			pelvabex.lang.StringTable.mPropTrackColorInfo =
"Color con el que se marca la pista actualmente abierta en el mapa.";
			pelvabex.lang.StringTable.mPropCourseColor =
"Color de golf";
			pelvabex.lang.StringTable.mPropCourseColorInfo =
"Color con el curso se ilustrará mediante una flecha.";
			// The trail colour. Its help text mentions both the trail and the track being
			// recorded.
			pelvabex.lang.StringTable.mPropSpurColor =
"Color del trazado";
			pelvabex.lang.StringTable.mPropSpurColorInfo =
"Color con el que se marca el trazado o la pista actualmente trazada en el mapa.";
			pelvabex.lang.StringTable.mPropPointColor =
"Color del punto de posición";
			pelvabex.lang.StringTable.mPropPointColorInfo =
"Color con el que se marca el punto central en el mapa.";
			pelvabex.lang.StringTable.mPropNavigationPointerColor =
"Color del puntero";
			pelvabex.lang.StringTable.mPropNavigationPointerColorInfo =
"Color del puntero de navegación.";
			// The whistle detection setting and its Info text. mWhistleDetectionOn, which follows,
			// is a status line.
			pelvabex.lang.StringTable.mPropWhistle =
"Tuberías pantalla de activación";
			pelvabex.lang.StringTable.mPropWhistleInfo =
"Cuando la pantalla por orden Pfeif se volvió eingesaltet.";
			pelvabex.lang.StringTable.mWhistleDetectionOn =
"Detección Pfeif encendido.";
			// The automatic map change setting. Its help text ends with a trailing space.
			pelvabex.lang.StringTable.mPropMapNext =
"Cambio de mapa automático";
			pelvabex.lang.StringTable.mPropMapNextInfo =
"Cambia automáticamente el mapa si el actual llega a su límite y hay otro disponible que cubra la región. ";
			// A setting for turning GPS off in the background. Its help text names the conditions
			// under which this happens.
			pelvabex.lang.StringTable.mPropGpsDeactBack =
"Desactivar el GPS en segundo plano";
			pelvabex.lang.StringTable.mPropGpsDeactBackInfo =
"Si se activa, el GPS se apagará cuando inicie ape@map en segundo plano, siempre que no se esté trazando ninguna pista y no haya estadísticas en funcionamiento. Con ello se reduce el consumo de energía, pero puede causar que tarde unos segundos en encontrar la posición actual cuando traiga ape@map de nuevo al primer plano.";
			// The GPS log setting. Its help text names the log file in quotes, and that name is
			// fixed text.
			pelvabex.lang.StringTable.mPropNmeaLog =
"Registro del GPS";
			pelvabex.lang.StringTable.mPropNmeaLogInfo =
"Se utiliza para analizar los errores del GPS. Todos los datos que envía el GPS se registran en el archivo 'nmea.log'.";
			// The sound texts use field names without the m prefix. Each sound has a Name and a
			// Description field.
			pelvabex.lang.StringTable.SoundViewTitle =
"Sonidos";
			pelvabex.lang.StringTable.SoundGpsSignalAvailableName =
"Señal GPS disponible";
			pelvabex.lang.StringTable.SoundGpsSignalAvailableDescription =
"Sonará cuando la señal GPS esté disponible (también después de interrupciones temporales)";
			pelvabex.lang.StringTable.SoundGpsSignalLostName =
"Señal GPS perdida";
			pelvabex.lang.StringTable.SoundGpsSignalLostDescription =
"Sonará cuando la señal GPS ya no esté disponible.";
			pelvabex.lang.StringTable.SoundTrackLostName =
"Pista perdida";
			pelvabex.lang.StringTable.SoundTrackLostDescription =
"Sonará cuando se aleje demasiado de la pista. (Consulte la configuración 'cero' en Pistas)";
			pelvabex.lang.StringTable.SoundNmsReceivedName =
"NMS recibido";
			pelvabex.lang.StringTable.SoundNmsReceivedDescription =
"Sonará cuando reciba un nuevo NMS.";
			// Record start and stop labels for sounds, separate from the track recording labels
			// further down.
			pelvabex.lang.StringTable.SoundRecordStart =
"Comenzar";
			pelvabex.lang.StringTable.SoundRecordStop =
"Detener";
			// The title of the coordinate entry item.
			pelvabex.lang.StringTable.mCoordinateItemTitel =
"Introducir coordenadas";
			// Colour names. Each is a separate field, so the order on screen is set elsewhere.
			pelvabex.lang.StringTable.mColorMagenta =
"Magenta";
			pelvabex.lang.StringTable.mColorRed =
"Rojo";
			pelvabex.lang.StringTable.mColorBlue =
"Azul";
			pelvabex.lang.StringTable.mColorGreen =
"Verde";
			pelvabex.lang.StringTable.mColorYellow =
"Amarillo";
			pelvabex.lang.StringTable.mColorOrange =
"Naranja";
			pelvabex.lang.StringTable.mColorBlack =
"Negro";
			pelvabex.lang.StringTable.mColorWhite =
"Blanco";
			pelvabex.lang.StringTable.mColorTuerkis =
"Turquesa";
			pelvabex.lang.StringTable.mColorTuerkisLight =
"Celeste claro";
			pelvabex.lang.StringTable.mColorYellowGreen =
"Amarillo limón";
			pelvabex.lang.StringTable.mColorLila =
"Púrpura";
			// The last colour name.
			pelvabex.lang.StringTable.mColorDarkBlue =
"Dark Blue";
			// Menu and colour-dialog labels. mColorNewName is the default name offered for a new
			// colour.
			pelvabex.lang.StringTable.mColorMenu =
"Menú";
			pelvabex.lang.StringTable.mColorSelectionTitle =
"Elegir color";
			pelvabex.lang.StringTable.mColorComposeTitle =
"Definir color";
			pelvabex.lang.StringTable.mColorCurrent =
"Color actual";
			pelvabex.lang.StringTable.mColorName =
"Nombre del color";
			pelvabex.lang.StringTable.mColorNewName =
"Nuevo color";
			// Labels for the two info bar lines.
			pelvabex.lang.StringTable.mInfoPaneLine1 =
"Barra de información 1";
			pelvabex.lang.StringTable.mInfoPaneLine2 = 
"Barra de información 2";
			// mInfoNoSat is the searching status. mInfoNoSatPermanent reports that GPS is turned
			// off on the phone.
			pelvabex.lang.StringTable.mInfoNoSat =
"Buscando satélite ...";
			pelvabex.lang.StringTable.mInfoNoSatPermanent =
"El GPS está desactivado en el teléfono móvil.";
			// Ends with "como" after a "\n", so the saved track name can follow.
			pelvabex.lang.StringTable.mTrackSavedInfo =
"El trazado de la pista ha terminado.\nPista guardada como";
			// The title for choosing how a track is named, followed by three naming options.
			pelvabex.lang.StringTable.mTrackNameAutoTitle =
"Elegir nombre para la pista";
			pelvabex.lang.StringTable.mTrackNameInfoDefault =
"Sólo fecha";
			pelvabex.lang.StringTable.mTrackNameInfoAddress =
"Dirección actual de la posición del mapa en el momento";
			pelvabex.lang.StringTable.mTrackNameInfoAddressWithDate =
"Fecha + dirección actual";
			// Main menu command labels. Some have a Detail field with a one-sentence explanation.
			pelvabex.lang.StringTable.mCmdMaps =
"Mapas";
			pelvabex.lang.StringTable.mCmdGps =
"GPS";
			pelvabex.lang.StringTable.mCmdTracks =
"Gestión de pistas";
			// Set and clear destination commands. Only the set command has a Detail field.
			pelvabex.lang.StringTable.mCmdDest =
"Establecer el punto de destino";
			pelvabex.lang.StringTable.mCmdDestDetail =
"Establece la posición actual en el mapa como punto de destino";
			pelvabex.lang.StringTable.mCmdClearDest =
"Eliminar punto de destino";
			// The search command. Its Detail text mentions both online and local search.
			pelvabex.lang.StringTable.mCmdSearch =
"Buscar";
			pelvabex.lang.StringTable.mCmdSearchDetail =
"Buscar un lugar por su nombre. Esto puede hacerse tanto en línea (red) como sin conexión si se han descargado bases de datos de localización locales.";
			pelvabex.lang.StringTable.mCmdNavMsgs =
"Gestión de NMS";
			// Open and close track commands, each with a Detail field.
			pelvabex.lang.StringTable.mCmdOpenTrack =
"Abrir pista";
			pelvabex.lang.StringTable.mCmdOpenTrackDetail =
"Abre una pista existente.";
			pelvabex.lang.StringTable.mCmdCloseTrack =
"Cerrar pista";
			pelvabex.lang.StringTable.mCmdCloseTrackDetail =
"Cierra la pista actualmente abierta.";
			// Navigate to a coordinate. Its Detail text says the coordinate becomes the
			// destination.
			pelvabex.lang.StringTable.mCmdNavToCoord =
"Navegar hacia coordenada";
			pelvabex.lang.StringTable.mCmdNavToCoordDetail =
"Se puede insertar una coordenada que se establecerá como punto de destino.";
			pelvabex.lang.StringTable.mCmdSearchTour =
"Buscar ruta";
			pelvabex.lang.StringTable.mCmdCloseMap =
"Cerrar mapa";
			pelvabex.lang.StringTable.mCmdAbout =
"Acerca de ape@map";
			// The edit track command and its Detail text.
			pelvabex.lang.StringTable.mCmdEditTrack =
"Editar pista";
			pelvabex.lang.StringTable.mCmdEditTrackDetail =
"Inicia la modalidad de caracteres para una pista existente.";
			pelvabex.lang.StringTable.mCmdClearLicenses =
"Eliminar licencias";
			// The reset trail command label.
			pelvabex.lang.StringTable.mCmdSpurReset =
"Restablecer trazado";
			// The record track command. Its Detail text names where the recording window appears.
			pelvabex.lang.StringTable.mCmdRecordTrack =
"Trazar una pista";
			pelvabex.lang.StringTable.mCmdRecordTrackDetail =
"Salta inmediatamente a la ventana trazar una pista (mitad superior de la pantalla)";
			pelvabex.lang.StringTable.mCmdContinueTrack =
"O continuar con la antigua pista";
			pelvabex.lang.StringTable.mCmdStepTrack =
"Selección activada/desactivada";
			// The add waypoint command and its Info text.
			pelvabex.lang.StringTable.mCmdAddPoint =
"Añadir baliza";
			pelvabex.lang.StringTable.mCmdAddPointInfo =
"Añadir un nuevo punto de referencia";
			// A send log command label. mHelpSendError further down holds the same words in its
			// own field.
			pelvabex.lang.StringTable.mCmdSendLog =
"Enviar archivo de error";
			pelvabex.lang.StringTable.mCmdLoadMaps =
"Cargar mapas";
			pelvabex.lang.StringTable.mCmdHistory =
"Historial";
			pelvabex.lang.StringTable.mCmdHistoryDelete =
"Eliminar todo el historial";
			// Advanced and local search command labels. The local one names the offline mode in
			// parentheses.
			pelvabex.lang.StringTable.mCmdSucheErweitert =
"Búsqueda avanzada";
			pelvabex.lang.StringTable.mCmdSucheLokal =
"Buscar de forma local (sin red)";
			pelvabex.lang.StringTable.mCmdNavigateToStart =
"Navegar hasta el punto de partida";
			// The preload command uses the save word that mSave also holds.
			pelvabex.lang.StringTable.mCmdPreload =
"Guardar";


			// A heading for the user's own waypoints.
			pelvabex.lang.StringTable.mMyWaypoints =
"Mis waypoints";

			// POI category names, one field each.
			pelvabex.lang.StringTable.mPoiCategory_Waypoint = 
"Waypoint";
			pelvabex.lang.StringTable.mPoiCategory_Navpoint = 
"Punto de navegación";
			pelvabex.lang.StringTable.mPoiCategory_Camera =
"Cámara";
			pelvabex.lang.StringTable.mPoiCategory_Peak =
"Superior";
			pelvabex.lang.StringTable.mPoiCategory_AlpineHut =
"Choza";
			pelvabex.lang.StringTable.mPoiCategory_Capital =
"Capital";
			// mPoiCategory_City and mPoiCategory_Town hold the same word, so those two categories
			// show the same label.
			pelvabex.lang.StringTable.mPoiCategory_City =
"Ciudad";
			pelvabex.lang.StringTable.mPoiCategory_Town =
"Ciudad";
			pelvabex.lang.StringTable.mPoiCategory_Village =
"Pueblo";
			pelvabex.lang.StringTable.mPoiCategory_Parking =
"Estacionamiento";
			pelvabex.lang.StringTable.mPoiCategory_Restaurant =
"Restaurante";
			pelvabex.lang.StringTable.mPoiCategory_Fuel =
"Gasolinera";
			pelvabex.lang.StringTable.mPoiCategory_Fastfood =
"Comida Rápida";
			pelvabex.lang.StringTable.mPoiCategory_Cafe =
"Cafetería";
			pelvabex.lang.StringTable.mPoiCategory_Hospital =
"Hospital";
			pelvabex.lang.StringTable.mPoiCategory_Pub =
"Pub";
			pelvabex.lang.StringTable.mPoiCategory_BusStation =
"Estación De Autobuses";
			// The toilets category uses a two-letter abbreviation.
			pelvabex.lang.StringTable.mPoiCategory_Toilets =
"WC";
			pelvabex.lang.StringTable.mPoiCategory_Atm =
"Cajero automático";
			pelvabex.lang.StringTable.mPoiCategory_Bar =
"Bar";
			pelvabex.lang.StringTable.mPoiCategory_Theater =
"Teatro";
			pelvabex.lang.StringTable.mPoiCategory_Cinema =
"Cine";
			pelvabex.lang.StringTable.mPoiCategory_Nightclub =
"Club nocturno";
			pelvabex.lang.StringTable.mPoiCategory_Biergarten =
"Beer Garden";
			pelvabex.lang.StringTable.mPoiCategory_IceCream =
"Ice Cream Parlour";
			pelvabex.lang.StringTable.mPoiCategory_Taxi =
"Taxi";


			// Map management command labels. The "total" and "area" variants differ only after the
			// colon.
			pelvabex.lang.StringTable.mCmdMapScale =
"Escala de los mapas";
			// The refresh label ends with a trailing space.
			pelvabex.lang.StringTable.mCmdAktualisieren =
"Actualizar ";
			pelvabex.lang.StringTable.mCmdKarteSpeichernGesamt =
"Guardar mapa: total";
			pelvabex.lang.StringTable.mCmdKarteSpeichern =
"Guardar mapa: área";
			pelvabex.lang.StringTable.mCmdKarteLoeschenArea =
"Borrar mapa: área";
			pelvabex.lang.StringTable.mCmdKarteLoeschen =
"Borrar mapa";
			pelvabex.lang.StringTable.mCmdCacheLoeschen =
"Borrar caché";
			// Group commands: add to, remove from, remove one and remove all.
			pelvabex.lang.StringTable.mCmdAddToGroup =
"Añadir al grupo";
			pelvabex.lang.StringTable.mCmdRemoveFromGroup =
"Eliminar del grupo";
			pelvabex.lang.StringTable.mCmdRemoveGroup =
"Eliminar grupo";
			pelvabex.lang.StringTable.mCmdRemoveAllGroups =
"Eliminar todos los grupos";
			pelvabex.lang.StringTable.mCmdKarteTrackSpeichern =
"Guardar mapa: pista";
			pelvabex.lang.StringTable.mCmdOrtsdatenSpeichern =
"Guardar los datos de ubicación";
			// Command group headings. Some have a Detail field for a second line.
			pelvabex.lang.StringTable.mCmdGrpSonstige =
"Otros comandos";
			pelvabex.lang.StringTable.mCmdGrpWegpunkt =
"Instrucciones de balizas";
			pelvabex.lang.StringTable.mCmdGrpWegpunktDetail =
"Detalles de balizas";
			pelvabex.lang.StringTable.mCmdGrpTrack =
"Instrucciones de pista";
			pelvabex.lang.StringTable.mCmdGrpTrackDetail =
"Detalles de pista";
			pelvabex.lang.StringTable.mCmdGrpSearch =
"Instrucciones de búsqueda";
			pelvabex.lang.StringTable.mCmdGrp3D =
"Instrucciones 3D";
			pelvabex.lang.StringTable.mCmdGrpVTM =
"Instrucciones vectoriales";
			// 3D style options, each with a Detail text: normal, slopes, shadow and peak finder.
			pelvabex.lang.StringTable.mCmd3DOpsNormal =
"Normal";
			pelvabex.lang.StringTable.mCmd3DOpsNormalDetail =
"Estilo de mapa 3D estándar";
			pelvabex.lang.StringTable.mCmd3DOpsSteigung =
"Pendientes";
			pelvabex.lang.StringTable.mCmd3DOpsSteigungDetail =
"Pendiente en colores";
			pelvabex.lang.StringTable.mCmd3DOpsSchatten =
"Sombra";
			pelvabex.lang.StringTable.mCmd3DOpsSchattenDetail =
"Sombra en tiempo real";
			pelvabex.lang.StringTable.mCmd3DOpsGipfel =
"Buscador de cumbre";
			pelvabex.lang.StringTable.mCmd3DOpsGipfelDetail =
"Vista para la búsqueda de cumbres";
			// Vector map style options, each with a Detail text.
			pelvabex.lang.StringTable.mCmdVTMOpsNormal =
"Normal";
			pelvabex.lang.StringTable.mCmdVTMOpsNormalDetail =
"Estilo de mapa estándar";
			pelvabex.lang.StringTable.mCmdVTMOpsHiking =
"Rutas de senderismo";
			pelvabex.lang.StringTable.mCmdVTMOpsHikingDetail =
"Rutas de senderismo en colores";
			pelvabex.lang.StringTable.mCmdVTMOpsStreet =
"Caminos peatonales y carriles bici";
			pelvabex.lang.StringTable.mCmdVTMOpsStreetDetail =
"Caminos peatonales y carriles bici en colores";
			pelvabex.lang.StringTable.mCmdVTMOpsOSMA =
"OSMA";
			pelvabex.lang.StringTable.mCmdVTMOpsOSMADetail =
"Estilo OSMA";
			// NMS status texts: received and not available.
			pelvabex.lang.StringTable.mNmsReceived =
"NMS recibido";
			pelvabex.lang.StringTable.mNmsNotAvailable =
"La conexión no está disponible.";
			// GPS management dialog title and commands.
			pelvabex.lang.StringTable.mGpsManagementTitle =
"Gestión Gps";
			pelvabex.lang.StringTable.mGpsConnect =
"Conectar";
			pelvabex.lang.StringTable.mGpsConnectEmu =
"Conectar (UEM)";
			pelvabex.lang.StringTable.mGpsDisconnect =
"Desconectar";
			pelvabex.lang.StringTable.mGpsWatch =
"Mostrar datos GPS";
			pelvabex.lang.StringTable.mGpsSearch =
"Buscar dispositivos";
			// The GPS toggle command and its Info text.
			pelvabex.lang.StringTable.mGpsCmdOnOff =
"GPS encendido / apagado";
			pelvabex.lang.StringTable.mGpsCmdOnOff_Info =
"Desconecta el GPS cuando esté conectado y viceversa";
			// Open-last-map and no-map-found texts.
			pelvabex.lang.StringTable.mOpenLastMap =
"Abrir el último mapa";
			pelvabex.lang.StringTable.mNoMapFound =
"No se ha encontrado ningún mapa adecuado";
			pelvabex.lang.StringTable.mFileDoesNotExist =
"El archivo no se encuentra disponible";
			// A prompt to choose a GPS device.
			pelvabex.lang.StringTable.mGpsDeviceSelect =
"Por favor, elija un dispositivo GPS";
			// GPS watch labels. Latitude and longitude put the hemisphere letter in parentheses.
			pelvabex.lang.StringTable.mGpsWatchLat =
"Ancho (N)";
			pelvabex.lang.StringTable.mGpsWatchLon =
"Largo (E)";
			pelvabex.lang.StringTable.mGpsWatchAlt =
"Altura";
			// The title for entering a new property value.
			pelvabex.lang.StringTable.mPropNewValueTitel =
"Valor nuevo";
			// mPropApplicationDir and its Info field hold the same text.
			pelvabex.lang.StringTable.mPropApplicationDir =
"Directorio de aplicaciones";
			pelvabex.lang.StringTable.mPropApplicationDirInfo =
"Directorio de aplicaciones";
			// Start and stop labels, separate from the track recording ones.
			pelvabex.lang.StringTable.mStart =
"Iniciar";
			pelvabex.lang.StringTable.mStop =
"Detener";
			// Ends with a colon so that the plugin names can follow.
			pelvabex.lang.StringTable.mPluginsDynamicallyActivated =
"Plug-in(s) siguiente(s) activado(s):";
			pelvabex.lang.StringTable.mCanceledByUser =
"Cancelado por el usuario";
			// Heart-rate error texts. mHeartRateOtherError points to the system log.
			pelvabex.lang.StringTable.mHeartRateDependencyNotInstalled =
"Dependencia no instalada";
			pelvabex.lang.StringTable.mHeartRateUnrecognized =
"Versión incorrecta. ¿Necesita quizás una actualización?";
			pelvabex.lang.StringTable.mHeartRateUnkownError =
"Error desconocido";
			pelvabex.lang.StringTable.mHeartRateOtherError =
"La petición de acceso ha fallado. Compruebe el logcat para más detalles.";
			pelvabex.lang.StringTable.mHeartRateChannelNotAvailable =
"El canal no está disponible.";
			// The three Info parts make one message in order: what is missing, what to install,
			// and the closing question.
			pelvabex.lang.StringTable.mHeartRateDependencyNotInstalledInfo1 =
"Falta un dependencia para ANT +.";
			pelvabex.lang.StringTable.mHeartRateDependencyNotInstalledInfo2 =
"Por favor, instale el servicio ANT + plugins o actualícelo.";
			pelvabex.lang.StringTable.mHeartRateDependencyNotInstalledInfo3 =
"¿Desea abrir 'Google Play Store' e instalarlo ahora?";
			// Heart-rate device texts. The search status ends in " ...".
			pelvabex.lang.StringTable.mHeartRateDevices =
"Dispositivos de frecuencia cardiaca";
			pelvabex.lang.StringTable.mHeartRateBtLe_SearchForDevices =
"Buscando dispositivos ...";
			pelvabex.lang.StringTable.mHeartRateBtLe_ErrorConnectGatt =
"connectGatt no proporcionó ningún resultado";
			pelvabex.lang.StringTable.mHeartRateBtLe_Disconnected =
"Desconectado.";
			pelvabex.lang.StringTable.mHeartRateBtLe_NoHeartrateServiceFound =
"No se encontró ningún servicio de frecuencia cardíaca en el dispositivo.";
			pelvabex.lang.StringTable.mHeartRateBtLe_ErrorDiscoverServices =
"No se ha podido acceder a los servicios.";
			// Labels for the heart-rate plugin panel.
			pelvabex.lang.StringTable.mHeartRatePlugin_Title =
"Frecuencia cardíaca";
			pelvabex.lang.StringTable.mHeartRatePlugin_Type =
"Tipo";
			pelvabex.lang.StringTable.mHeartRatePlugin_CurrentValue =
"Valor actual";
			// Overlay plugin title and update status.
			pelvabex.lang.StringTable.mOverlayPlugin_Title =
"Superposiciones";
			pelvabex.lang.StringTable.mOverlayPlugin_UpdateOverlays =
"Actualizar superposiciones ...";
			// Map canvas status and menu labels.
			pelvabex.lang.StringTable.mMapCanvas_NetPos =
"Posición con red";
			pelvabex.lang.StringTable.mMapCanvas_Loading =
"Cargando ...";
			pelvabex.lang.StringTable.mMapCanvas_Connected =
"GPS conectado";
			pelvabex.lang.StringTable.mMapCanvas_Disconnected =
"GPS desconectado";
			pelvabex.lang.StringTable.mMapCanvas_MapReticle =
"Posición";
			pelvabex.lang.StringTable.mMapCanvas_SendCurLoc =
"Enviar esta posición";
			// Uses "<->" as literal text between the two words.
			pelvabex.lang.StringTable.mMapCanvas_MapTrack =
"Mapa <-> Pista";
			pelvabex.lang.StringTable.mMapCanvas_Sat =
"Satélite";
			pelvabex.lang.StringTable.mMapCanvas_hideMenu =
"Salir del menú";
			pelvabex.lang.StringTable.mMapCanvas_selectMap =
"Ampliar";
			pelvabex.lang.StringTable.mMapCanvas_DirectionPointer =
"Puntero de la dirección de movimiento actual";
			pelvabex.lang.StringTable.mMapCanvas_NoValidPosition =
"No hay ninguna dirección válida para enviar.";
			pelvabex.lang.StringTable.mMapCanvas_NoDefHelpCall =
"Crear una llamada de ayuda";
			pelvabex.lang.StringTable.mMapCanvas_Display =
"Visualización";
			// A display size change notice asking for a restart.
			pelvabex.lang.StringTable.mMapCanvas_DisplayChangeSize =
"Se han cambiado las dimensiones de la pantalla. Por favor, reinicie ape@map.";
			// Five pointer modes: off, three damping speeds from sensitive to very slow, then
			// compass. The last entry is a different source, not a slower speed.
			pelvabex.lang.StringTable.mMapCanvas_DirectionPointerValues =
new string[] {
"Desactivado",
"Sensible",
"Lento",
"Muy lento",
"Brújula",
};
			// Here "off" is index 0. In mMapCanvas_CentralPointValues "on" is index 0, so the same
			// position means opposite states in these two arrays.
			pelvabex.lang.StringTable.mMapCanvas_CompassPointerValues =
new string[] {
"Apagado",
"Encendido",
"Intermitente",
};
			// The map rotation setting. Its options are in mMapCanvas_MapRotationValues below.
			pelvabex.lang.StringTable.mPropMapCanvasMapRotation =
"Rotación del mapa";
			pelvabex.lang.StringTable.mPropMapCanvasMapRotationInfo =
"Especifica si el mapa se gira y en qué ángulos.";
			// Two entries, on first, matching the order of mBooleanChoices.
			pelvabex.lang.StringTable.mMapCanvas_MapRotationValues =
new string[] {
"Activado",
"Desactivado",
};
			// Zoom-in and zoom-out info texts. The second ends with a trailing space.
			pelvabex.lang.StringTable.mMapCanvas_CmdZoomInInfo =
"Detalles de dirección del zoom";
			pelvabex.lang.StringTable.mMapCanvas_CmdZoomOutInfo =
"Visión general de la dirección del zoom ";
			// Order is on, off, blinking. This differs from mMapCanvas_CompassPointerValues, which
			// starts with off.
			pelvabex.lang.StringTable.mMapCanvas_CentralPointValues =
new string[] {
"Encendido",
"Apagado",
"Intermitente",
};
			// Map canvas toggle commands, each with an Info text.
			pelvabex.lang.StringTable.mMapCanvas_CmdMapOnfOff =
"Mapa activado/desactivado";
			pelvabex.lang.StringTable.mMapCanvas_CmdMapOnfOffInfo =
"Cierra el mapa cuando esté abierto y viceversa";
			pelvabex.lang.StringTable.mMapCanvas_CmdSpurOnOff =
"Trazado activado/desactivado";
			pelvabex.lang.StringTable.mMapCanvas_CmdSpurOnOffInfo =
"Muestra u oculta el trazado.";
			pelvabex.lang.StringTable.mMapCanvas_CmdToggleReticle =
"Retícula activada/desactivada";
			pelvabex.lang.StringTable.mMapCanvas_CmdToggleReticleInfo =
"Muestra u oculta la retícula.";
			// The rotation command. Its Info text names 90 and 270 degrees, and those numbers are
			// wording only.
			pelvabex.lang.StringTable.mMapCanvas_CmdMapRotation =
"Girar el mapa";
			pelvabex.lang.StringTable.mMapCanvas_CmdRotationInfo =
"Girar el mapa 90 o 270 grados.";
			// Show GPS data command.
			pelvabex.lang.StringTable.mMapCanvas_CmdShowGpsInfo =
"Mostrar datos del GPS";

			// Map list texts: no location data, title and no maps.
			pelvabex.lang.StringTable.mMapList_NoAvailableDB =
"No hay datos de ubicación disponibles.";
			pelvabex.lang.StringTable.mMapList_Title =
"Elegir mapa";
			pelvabex.lang.StringTable.mMapList_MapNoAvailable =
"No hay mapas disponibles";
			// Map dialog title and commands.
			pelvabex.lang.StringTable.mMapDlg_Title =
"Mapas";
			pelvabex.lang.StringTable.mMapDlg_ShowAtlas =
"Acceder";
			pelvabex.lang.StringTable.mMapDlg_Reload =
"Cargar de nuevo";
			pelvabex.lang.StringTable.mMapDlg_Up =
"Arriba";
			// Download flow: first point, second point, then a warning if the area is too large.
			pelvabex.lang.StringTable.mMapDownl =
"Descargar";
			pelvabex.lang.StringTable.mMapDownlFirst =
"Seleccionar el primer punto del área.";
			pelvabex.lang.StringTable.mMapDownlSecond =
"Seleccionar el segundo punto del área.";
			// The 10,000 km² limit appears only in this message text.
			pelvabex.lang.StringTable.mMapDownlTooLarge =
"El área para descargar es demasiado grande (máximo 10.000 km²)."; 
			// The follow-up text after the too-large warning.
			pelvabex.lang.StringTable.mMapDownlChange =
"Cambiar los puntos del área o guardar a través del menú."; 
			// Both summaries end with a colon so that the result details can follow.
			pelvabex.lang.StringTable.mMapDownlFinished =
"Descarga realizada con éxito:";
			pelvabex.lang.StringTable.mMapDownlFinishedError =
"Resumen de la descarga:";
			// Download error texts for no network and for maps that are not network maps.
			pelvabex.lang.StringTable.mMapDownlErrNoNetwork =
"No hay conexión de red disponible";
			pelvabex.lang.StringTable.mMapDownlErrNoNetworkMap =
"Guardar sin conexión sólo es posible con mapas en red";
			// The no-open-track notice for the track download.
			pelvabex.lang.StringTable.mMapDownlNoTrack =
"No se abrió ninguna pista";
			// One '@' for the name of the vector map already chosen.
			pelvabex.lang.StringTable.mMapDownlFirstSelectedVtMap =
"Ya se ha seleccionado un mapa vectorial ( '@' ) en la versión libre de ape@map (en la versión Pro, están todos los países disponibles)";
			// A notice about the first free vector map country. It has no markers.
			pelvabex.lang.StringTable.mMapDownlFirstVtMap =
"El primer país elegido como mapa vectorial es gratuito en la versión de ape@map estándar (en la versión Pro, todos los países están disponibles)";
			// Both end with ". \n" so that the next part starts on a fresh line.
			pelvabex.lang.StringTable.mMapDownlMapsOk =
"Los iconos se cargaron con éxito. \n";
			pelvabex.lang.StringTable.mMapDownlMapsExisted =
"Los iconos ya estaban guardados. \n";
			// A failure text and a deletion status for map tiles.
			pelvabex.lang.StringTable.mMapDownlMapsErr =
"Los iconos no han podido cargarse.";
			pelvabex.lang.StringTable.mMapDeleteMapsErr =
"Los iconos del área han sido borrados.";
			// A wrong-map text asking for an update from the map options.
			pelvabex.lang.StringTable.mMapLoadRuntimeErr =
"Mapa incorrecto. Por favor, actualice los mapas en el menú de opciones de mapas.";

			// NMS dialog title and commands.
			pelvabex.lang.StringTable.mNmsDlg_Title =
"NMS";
			pelvabex.lang.StringTable.mNmsDlg_ShowMap =
"Mostrar mapa";
			pelvabex.lang.StringTable.mNmsDlg_New =
"Nueva plantilla";
			pelvabex.lang.StringTable.mNmsDlg_DeleteAll =
"Borrar todos";
			// NMS request, address search, contact loading and address labels.
			pelvabex.lang.StringTable.mNmsDlg_Responsable =
"Solicitud NMS";
			pelvabex.lang.StringTable.mNmsDlg_SearchAddress =
"Buscando dirección";
			pelvabex.lang.StringTable.mNmsDlg_LoadContact =
"Cargando contactos";
			pelvabex.lang.StringTable.mNmsDlg_Addresses =
"Direcciones";
			// The NMS send dialog. mNmsSendDlg_Coord keeps a space after its colon, while the
			// other field labels end right at the colon.
			pelvabex.lang.StringTable.mNmsSendDlg_Title =
"Mensaje de navegación";
			pelvabex.lang.StringTable.mNmsSendDlg_Coord =
"Coordenadas: ";
			pelvabex.lang.StringTable.mNmsSendDlg_Address =
"Dirección:";
			pelvabex.lang.StringTable.mNmsSendDlg_No =
"Número:";
			pelvabex.lang.StringTable.mNmsSendDlg_Subject =
"Asunto:";
			pelvabex.lang.StringTable.mNmsSendDlg_Message =
"Mensaje:";
			// Template and validation texts for the send dialog.
			pelvabex.lang.StringTable.mNmsSendDlg_Template =
"Usar plantilla";
			pelvabex.lang.StringTable.mNmsSendDlg_Invalid =
"Por favor, elimine los NMS no válidos";
			pelvabex.lang.StringTable.mNmsSendDlg_TxtTemplate =
"Plantilla de texto: ";
			// Help-call labels. mNmsSendDlg_HelpCallCheck is the checkbox wording.
			pelvabex.lang.StringTable.mNmsSendDlg_HelpCall =
"Llamada de auxilio";
			pelvabex.lang.StringTable.mNmsSendDlg_MsgToBig =
"El mensaje es demasiado largo";
			pelvabex.lang.StringTable.mNmsSendDlg_HelpCallCheck =
"Como llamada de auxilio";
			pelvabex.lang.StringTable.mNmsSendDlg_Vorlage =
"Plantilla NMS";
			// Address search and address detail labels, each ending with a colon.
			pelvabex.lang.StringTable.mNmsAdrSearchDlg_Address =
"Búsqueda de direcciones:";
			pelvabex.lang.StringTable.mNmsAdrSearchDlg_List =
"Direcciones:";
			pelvabex.lang.StringTable.mNmsAdrDlg_Address =
"Dirección:";
			pelvabex.lang.StringTable.mNmsAdrDlg_Name =
"Nombre:";
			pelvabex.lang.StringTable.mNmsAdrDlg_Type =
"Tipo:";
			// Location search dialog commands.
			pelvabex.lang.StringTable.mLocSearchDlg_Search =
"Búsqueda";
			pelvabex.lang.StringTable.mLocSearchDlg_SearchNew =
"Nueva búsqueda";
			pelvabex.lang.StringTable.mLocSearchDlg_Reset =
"Eliminar entrada";
			pelvabex.lang.StringTable.mLocSearchDlg_Next =
"Siguiente";
			pelvabex.lang.StringTable.mLocSearchDlg_Prev =
"Anterior";
			// Location search field and list labels.
			pelvabex.lang.StringTable.mLocSearchDlg_Location =
"Nombre de la localidad";
			pelvabex.lang.StringTable.mLocSearchDlg_Dir =
"Directorio local";
			pelvabex.lang.StringTable.mLocSearchDlg_List =
"Lista de ubicaciones";
			pelvabex.lang.StringTable.mLocSearchDlg_NoResults =
"No se han encontrado resultados";
			// The track dialog title and the overwrite question's title.
			pelvabex.lang.StringTable.mTrackDlg_Title =
"Gestión de pistas";
			pelvabex.lang.StringTable.mTrackDlg_OverwriteTitle =
"Pregunta";
			// '@' takes the existing track name.
			pelvabex.lang.StringTable.mTrackDlg_Overwrite =
"La pista '@' ya existe. \n\n ¿Desea reemplazarla?";
			// Start-track labels: the dialog heading and the name field.
			pelvabex.lang.StringTable.mTrackDlg_StartTrack =
"Iniciar una pista";
			pelvabex.lang.StringTable.mTrackDlg_StartTrackName =
"Nombre";
			// A name label for the track being recorded.
			pelvabex.lang.StringTable.mTrackDlg_RecordTrackName =
"Nombre de la pista";
			pelvabex.lang.StringTable.mTrackDlg_NewTrack =
"Nueva pista";
			// Draw track and its Detail text.
			pelvabex.lang.StringTable.mTrackDlg_DrawTrack =
"Trazar/editar una pista";
			pelvabex.lang.StringTable.mTrackDlg_DrawTrackDetail =
"Inicia el modo de trazado para una nueva pista.";
			// The parenthesised rule says an empty name means the point is not saved.
			pelvabex.lang.StringTable.mTrackDlg_NewTrackName =
"Nombre (si está vacío, el punto no se guardará)";
			// Point labels for adding, editing and viewing.
			pelvabex.lang.StringTable.mTrackDlg_AddPoint =
"Añadir punto";
			pelvabex.lang.StringTable.mTrackDlg_EditPoint =
"Editar punto";
			pelvabex.lang.StringTable.mTrackDlg_ShowPoint =
"Punto de vista";
			pelvabex.lang.StringTable.mTrackDlg_AppendTrack =
"Reanudar la pista";
			// A description field label.
			pelvabex.lang.StringTable.mTrackDlg_AddPointDesc =
"Descripción";
			// A backup warning text with no markers.
			pelvabex.lang.StringTable.mTrackDlg_BackupWarning =
"Aviso: esta operación puede hacer que su base de datos NMS se recargue, se borre o que se haga una copia de seguridad de los mismos";
			// Stop, open and close track labels.
			pelvabex.lang.StringTable.mTrackDlg_StopTrack =
"Parar pista";
			pelvabex.lang.StringTable.mTrackDlg_OpenTrack =
"Abrir pista";
			pelvabex.lang.StringTable.mTrackDlg_CloseTrack =
"Cerrar pista";
			// A question about moving the trail data into the track.
			pelvabex.lang.StringTable.mTrackDlg_AppendSpur =
"¿Desea transferir los datos del trazado a la pista?";
			// One '@' for the last track's name.
			pelvabex.lang.StringTable.mTrackDlg_LastTrack =
"¿Continuar con la última pista '@'?";
			// A notice that all tour maps are already loaded.
			pelvabex.lang.StringTable.mTrackDlg_AlreadyLoaded =
"Los mapas de los recorridos se han cargado ya completamente.";
			// Track processing commands and their progress texts, which end in "...".
			pelvabex.lang.StringTable.mTrackDlg_SRTMAdjust =
"Ajustar a las alturas SRTM";
			pelvabex.lang.StringTable.mTrackDlg_StoreAsGPX =
"Guardar como archivo GPX";
			pelvabex.lang.StringTable.mTrackDlg_StoreAsGPXProg =
"Guardar pista como GPX";
			pelvabex.lang.StringTable.mTrackDlg_ProcessProg =
"Editando pista ...";
			// Mirror track label and its Info text.
			pelvabex.lang.StringTable.mTrackDlg_MirrorTrack =
"Invertir la dirección de la pista";
			pelvabex.lang.StringTable.mTrackDlg_StartEndTime =
"De inicio y fin";
			pelvabex.lang.StringTable.mTrackDlg_MirrorTrackInfo =
"Reflexionar pista actual.";
			// Send track and navigate-to-start info texts.
			pelvabex.lang.StringTable.mTrackDlg_SendTrackInfo =
"Enviar pista actual.";
			pelvabex.lang.StringTable.mTrackDlg_NavigateToStartInfo =
"Comenzó una extenes Strassennavi con punto de destino en la pista";
			// Start and end time labels. mTrackDlg_StartEndTime above combines both.
			pelvabex.lang.StringTable.mTrackDlg_StartTime =
"Hora de inicio";
			pelvabex.lang.StringTable.mTrackDlg_EndTime =
"Hora de finalización";
			
			// Track recording buttons: start, finish, and taking over the trail.
			pelvabex.lang.StringTable.mTrackRecordStart =
"Iniciar";
			pelvabex.lang.StringTable.mTrackRecordStop =
"Finalizar";
			pelvabex.lang.StringTable.mTrackRecordAddSpurData =
"Adoptar trazado";
			// Routing mode names for car, bike and walking.
			pelvabex.lang.StringTable.mRoutingModeName_Car =
"Coche";
			pelvabex.lang.StringTable.mRoutingModeName_Bike =
"Bicicleta";
			pelvabex.lang.StringTable.mRoutingModeName_Foot =
"Senderismo";
			// Track drawing settings: routing, append mode and turn info.
			pelvabex.lang.StringTable.mTrackDrawingSettings_UseRouting =
"Con enrutamiento";
			pelvabex.lang.StringTable.mTrackDrawingSettings_TrackAppendMode =
"Sólo conectar los puntos al final";
			pelvabex.lang.StringTable.mTrackDrawingSettings_AddNavPois =
"Envíe sus Abbiegeinfos enrutamiento";
			// The label for automatic track naming.
			pelvabex.lang.StringTable.mTrackNameTextField_Automatic =
"Automático";
			// A routing warning. Its quoted map names are plain text.
			pelvabex.lang.StringTable.mTrackRoutingWarningMessage =
"Precaución, la opción 'Con enrutamiento' funciona mejor uso de las tarjetas de tipo Open Street Map &quot;o&quot; Abrir Ciclo Mapa '. En conjunto con otras cartas, el enrutamiento no siempre es exacta.";
			pelvabex.lang.StringTable.mTrackPane_GetRoute =
"Calcular ruta ...";
			
			// The label states that values from 0 to 50 m turn the alarm off.
			// mTrackPropMaxErrorDistanceInfo repeats the 50 m threshold, so both texts must change
			// together.
			pelvabex.lang.StringTable.mTrackPropMaxErrorDistance =
"Distancia máxima de error en metros, 0-50m = desactivado";
			// The help text for the error distance. It explains why very small values would fire
			// the alarm too often.
			pelvabex.lang.StringTable.mTrackPropMaxErrorDistanceInfo =
"Si se aleja más de esta distancia (en metros) de la pista abierta actualmente, saltará una alarma. Los valores por debajo de 50m no se tendrán en cuenta y desactivarán la alarma por completo. Aclaración: los valores demasiado pequeños llevarían a una activación muy frecuente de la alarma debido a la inexactitud del GPS.";
			// The maximum speed setting in m/s and its help text.
			pelvabex.lang.StringTable.mTrackPropMaxSpeed =
"Velocidad máxima (m/s) para la captura de la pista";
			pelvabex.lang.StringTable.mTrackPropMaxSpeedInfo =
"Los puntos de la pista que se registren con una velocidad superior a la especificada no se tendrán en cuenta en el trazado.";
			// The waypoint marking distance in meters and its help text.
			pelvabex.lang.StringTable.mTrackProp_WaypointDistance =
"Distancia marcado de balizas (metros)";
			pelvabex.lang.StringTable.mTrackProp_WaypointDistance_Desc =
"El próximo punto de referencia que esté a una distancia menor que la establecida, se marcará y se mostrará su nombre en la línea de información";
			// Navigation point display distance in meters and in seconds, each with a _Desc text.
			pelvabex.lang.StringTable.mTrackProp_NavPointDistanceM =
"Distancia de visualización Nav.Punkt (metros)";
			pelvabex.lang.StringTable.mTrackProp_NavPointDistanceM_Desc =
"A esta distancia el punto de navegación aparece en la última.";
			pelvabex.lang.StringTable.mTrackProp_NavPointDistanceS =
"Distancia de visualización Nav.Punkt (segundos)";
			pelvabex.lang.StringTable.mTrackProp_NavPointDistanceS_Desc =
"Teniendo en cuenta la velocidad del módem del punto de navegación aparece cuando nos llegará dentro de este período.";
			// The track selection dialog title.
			pelvabex.lang.StringTable.mTrackSelectDlg_Title =
"Seleccionar pista";
			// License manager texts for the title, request sent and licenses cleared.
			pelvabex.lang.StringTable.mLicenceMgr_Title =
"Licencia";
			pelvabex.lang.StringTable.mLicenceMgr_Sent =
"Se ha solicitado una licencia.";
			pelvabex.lang.StringTable.mLicenceMgr_Clear =
"Se han eliminado las licencias.";
			// The help text for clearing licenses.
			pelvabex.lang.StringTable.mLicenceMgr_ClearInfo =
"Si activa esta propiedad se eliminarán todas las licencias de mapas y podrá volver a solicitarlas desde otro teléfono móvil.";
			// License list heading and its info text.
			pelvabex.lang.StringTable.mLicences =
"Licencias";
			pelvabex.lang.StringTable.mLicencesWhichActive =
"Información sobre qué licencias están activas e introducción de licencias";
            // Assigned on a single line, unlike the split form of the entries around it. The
            // result is the same.
            pelvabex.lang.StringTable.mLicenceActivate = "Introducir licencia";
			// A no-licenses-found notice.
			pelvabex.lang.StringTable.mLicencesNoLicenseFound =
"No hay licencias encontrados.";
			// Two '@' markers: the rejected value first, then the limit.
			pelvabex.lang.StringTable.mPropVal_Integer_TooSmall =
"Valor no válido '@'. Debe ser superior o igual que '@'.";
			// With the TooSmall text above the two bounds read as "at least" and "less than". For
			// example, limits 1 and 10 would reject 0 and 10 but accept 1 and 9.
			pelvabex.lang.StringTable.mPropVal_Integer_TooBig =
"Valor no válido '@'. Debe ser inferior a '@'.";
			// The second '@' takes a free-form reason rather than a number.
			pelvabex.lang.StringTable.mPropVal_Integer_Unkown =
"Valor no válido '@'. @";
			// One '@' for the rejected choice value.
			pelvabex.lang.StringTable.mPropVal_Choice_Error =
"Valor no válido '@'.";
			// Key assignment dialog labels.
			pelvabex.lang.StringTable.mKeyAssign_KeyAssign =
"Comandos/botones";
			pelvabex.lang.StringTable.mKeyAssign_Execute =
"Ejecutar comando";
			pelvabex.lang.StringTable.mKeyAssign_AssignKey =
"Configurar botón";
			pelvabex.lang.StringTable.mKeyAssign_RemoveKey =
"Eliminar botón";
			pelvabex.lang.StringTable.mKeyAssign_Info =
"Información";
			pelvabex.lang.StringTable.mKeyAssign_PressKey =
"Por favor, pulse el botón";
			pelvabex.lang.StringTable.mKeyAssign_Key =
"Botón";
			// Names five keys in capitals that cannot be reassigned. The mKeyAssign labels that
			// follow name the same keys in normal case.
			pelvabex.lang.StringTable.mKeyAssign_ForbiddenKey =
"A los botones ARRIBA, ABAJO, IZQUIERDA, DERECHA y SELECCIONAR no se les puede asignar a otras funciones.\nPor favor, elija un botón diferente.";
			pelvabex.lang.StringTable.mKeyAssign_Up =
"Arriba";
			pelvabex.lang.StringTable.mKeyAssign_Down =
"Abajo";
			pelvabex.lang.StringTable.mKeyAssign_Left =
"Izquierda";
			pelvabex.lang.StringTable.mKeyAssign_Right =
"Derecha";
			pelvabex.lang.StringTable.mKeyAssign_Fire =
"Seleccionar";
			// Two menu key labels and a no-key label.
			pelvabex.lang.StringTable.mKeyAssign_Menue1 =
"Menú1";
			pelvabex.lang.StringTable.mKeyAssign_Menue2 =
"Menú2";
			pelvabex.lang.StringTable.mKeyAssign_KeyNo =
"Sin botón";
			// Heading labels for open-track and recording statistics.
			pelvabex.lang.StringTable.mTrackStatistic_TrackStatistic =
"Pista (abierta)";
			pelvabex.lang.StringTable.mRecordingStatistic_RecordingStatistic =
"Pista (en trazado)";
			pelvabex.lang.StringTable.mTrackStatistic_Settings =
"Ajustes";
			pelvabex.lang.StringTable.mTrackStatistic_TrackInfo =
"Información de la pista";
			pelvabex.lang.StringTable.mTrackStatistic_TrackDistance =
"Distancia de la pista";
			// Labels with units in parentheses end with a colon. The plain labels do not.
			pelvabex.lang.StringTable.mTrackStatistic_Height =
"Altura";
			pelvabex.lang.StringTable.mTrackStatistic_HeightM =
"Altura (m):";
			pelvabex.lang.StringTable.mTrackStatistic_Duration =
"Duración";
			pelvabex.lang.StringTable.mTrackStatistic_DurationHours =
"Duración (h):";
			// Track statistic field labels.
			pelvabex.lang.StringTable.mTrackStatistic_Length =
"Longitud";
			pelvabex.lang.StringTable.mTrackStatistic_Width =
"Ancho";
			pelvabex.lang.StringTable.mTrackStatistic_Heightmeters =
"Metros de altura";
			pelvabex.lang.StringTable.mTrackStatistic_Speed =
"Velocidad";
			pelvabex.lang.StringTable.mTrackStatistic_Time =
"Tiempo";
			// mTrackStatistic_RecordingTrackLengthAlt holds the same text as
			// mTrackStatistic_Heightmeters above.
			pelvabex.lang.StringTable.mTrackStatistic_RecordingTrackLengthAlt = 
"Metros de altura";
			// mTrackStatistic_AltName and mTrackStatistic_AltModel hold the same word.
			pelvabex.lang.StringTable.mTrackStatistic_AltName =
"Altitud";
			pelvabex.lang.StringTable.mTrackStatistic_AltModel =
"Altitud";
			// Recording buttons in the order start, pause, resume and stop.
			pelvabex.lang.StringTable.mTrackRecording_RecordStart =
"Iniciar";
            pelvabex.lang.StringTable.mTrackRecording_RecordPause = "Pausar";

            pelvabex.lang.StringTable.mTrackRecording_RecordResume = "Reanudar";         

            pelvabex.lang.StringTable.mTrackRecording_RecordStop =
"Detener";
			// Add waypoint during recording, a name hint, and a lowercase filter phrase.
			pelvabex.lang.StringTable.mTrackRecording_AddWaypoint =
"Añadir baliza";
			pelvabex.lang.StringTable.mTrackRecording_AddTrackNameHint =
"Introducir nombre de la pista";
			pelvabex.lang.StringTable.mTrackRecording_WithFilter =
"con filtro";

			// Ortsinformationen (POIs)
			pelvabex.lang.StringTable.mNavPoi_GroupTitle =
"Navegación";
			// The navigation type title and the "no" option, whose label and _Desc text are the
			// same.
			pelvabex.lang.StringTable.mNavTitle =
"Tipo de navegación";
			pelvabex.lang.StringTable.mNavNo =
"No";
			pelvabex.lang.StringTable.mNavNo_Desc =
"No";
			// Turn instructions. Each has a short label and a _Desc sentence.
			pelvabex.lang.StringTable.mNavTurnLeft =
"Gire a la izquierda";
			pelvabex.lang.StringTable.mNavTurnLeft_Desc =
"Gire a la izquierda";
			pelvabex.lang.StringTable.mNavTurnRight =
"Gire a la derecha";
			pelvabex.lang.StringTable.mNavTurnRight_Desc =
"Gire a la derecha";
			// First and second turn variants, each describing a choice between two ways.
			pelvabex.lang.StringTable.mNavTurnLeft1 =
"Gire a la izquierda (el primero)";
			pelvabex.lang.StringTable.mNavTurnLeft1_Desc =
"Gire a la izquierda en la primera de las 2 maneras.";
			pelvabex.lang.StringTable.mNavTurnLeft2 =
"Gire a la izquierda (el segundo)";
			pelvabex.lang.StringTable.mNavTurnLeft2_Desc =
"Gire a la izquierda en el segundo de 2 maneras.";
			pelvabex.lang.StringTable.mNavTurnRight1 =
"Gire a la derecha (primera)";
			pelvabex.lang.StringTable.mNavTurnRight1_Desc =
"Gire a la derecha de las 2 primeras opciones.";
			pelvabex.lang.StringTable.mNavTurnRight2 =
"Gire a la derecha (segunda)";
			pelvabex.lang.StringTable.mNavTurnRight2_Desc =
"Gire a la derecha en el segundo de 2 maneras.";
			// The title of the quick-insert list for navigation POIs.
			pelvabex.lang.StringTable.mNavQuickInsertList_Title =
"Enviar NavPoi";

			// Infopane (Overlays)
			pelvabex.lang.StringTable.mTrackStatistic_Prop_ShowTrackLength =
"Longitud de la pista";
			// Info pane overlay options for track length, height, path, speed and time.
			pelvabex.lang.StringTable.mTrackStatistic_Prop_ShowTrackHeight =
"Metros de altura de la pista";
			pelvabex.lang.StringTable.mTrackStatistic_Prop_ShowWeg =
"Sendero/altitud";
			pelvabex.lang.StringTable.mTrackStatistic_Prop_ShowSpeed =
"Velocidad";
			pelvabex.lang.StringTable.mTrackStatistic_Prop_ShowTime =
"Tiempo";
			// Track drawing hints: first point, next point, clear and edit.
			pelvabex.lang.StringTable.mTrackDraw_StartPoint =
"Dibujar el primer punto";
			pelvabex.lang.StringTable.mTrackDraw_NextPoint =
"Dibujar/borrar el siguiente punto";
			pelvabex.lang.StringTable.mTrackDraw_ClearPoint =
"Borrar punto";
			pelvabex.lang.StringTable.mTrackDraw_EditPoint =
"Editar/eliminar punto";
			// Sport type names, one field each.
			pelvabex.lang.StringTable.mSportsWandern =
"Senderismo";
			pelvabex.lang.StringTable.mSportsMountainbiken =
"Ciclismo de montaña";
			pelvabex.lang.StringTable.mSportsRadfahren =
"Ciclismo";
			pelvabex.lang.StringTable.mSportsSkitouren =
"Esquí de fondo";
			pelvabex.lang.StringTable.mSportsNordicWalking =
"Nordic walking";
			pelvabex.lang.StringTable.mSportsReiten =
"Equitación";
			pelvabex.lang.StringTable.mSportsRodeln =
"Trineo";
			pelvabex.lang.StringTable.mSportsSchneeschuh =
"Raquetas de nieve";
			pelvabex.lang.StringTable.mSportsSnowboard =
"Snowboard";
			pelvabex.lang.StringTable.mSportsKlettern =
"Escalada";
			pelvabex.lang.StringTable.mSportsKlettersteig =
"Montañismo";
			pelvabex.lang.StringTable.mSportsRunning =
"Correr";
			// Fitness levels from very athletic to not athletic.
			pelvabex.lang.StringTable.mFitnessSehrSportlich =
"Muy atlético";
			pelvabex.lang.StringTable.mFitnessSportlich =
"Atlético";
			pelvabex.lang.StringTable.mFitnessUnsportlich =
"Poco atlético";
			// Search mode options and last-position labels.
			pelvabex.lang.StringTable.mSearchModeAktuelleKartenPos =
"Ubicación actual en el mapa";
			pelvabex.lang.StringTable.mSearchModeAktuelleGpsPos =
"Ubicación actual GPS";
			pelvabex.lang.StringTable.mSearchLastGPSPosition =
"Última ubicación (GPS)";
			pelvabex.lang.StringTable.mSearchLastScrollPosition =
"Última ubicación (antes de GPS)";
			// Tour name and location name search modes.
			pelvabex.lang.StringTable.mSearchModeTourenName =
"Nombre del tour";
			pelvabex.lang.StringTable.mSearchModeOrtsName =
"Nombre de la localidad";
			// The tour service hint explains why a loaded tour shows grey.
			pelvabex.lang.StringTable.mTourenServiceActivateHint =
"Ha cargado un tour que aparece en gris y para el cual no se podrá mostrar la pista en el mapa sin activación del servicio tour.";
			// Tour service activation options, with and without activation.
			pelvabex.lang.StringTable.mTourenServiceActivate =
"Activación del servicio tour";
			pelvabex.lang.StringTable.mTourenServiceWOActivation =
"sin activación (y sin pista)";
			pelvabex.lang.StringTable.mTourenServiceWActivation =
"con activación";
			// Difficulty filter options in lowercase.
			pelvabex.lang.StringTable.mDifficultyEgal =
"igual";
			pelvabex.lang.StringTable.mDifficultyLeicht =
"fácil";
			pelvabex.lang.StringTable.mDifficultyMittel =
"medio";
			pelvabex.lang.StringTable.mDifficultySchwer =
"difícil";
			// The distance and duration thresholds in these labels are text only.
			pelvabex.lang.StringTable.mDifficulty5km =
"5 km";
			pelvabex.lang.StringTable.mDifficulty20km =
"20 km";
			pelvabex.lang.StringTable.mDifficulty50km =
"50 km";
			pelvabex.lang.StringTable.mDifficulty100km =
"100 km";
			pelvabex.lang.StringTable.mDifficulty1h =
"hasta 1h";
			pelvabex.lang.StringTable.mDifficulty2h =
"hasta 2h";
			pelvabex.lang.StringTable.mDifficulty4h =
"hasta 4h";
			pelvabex.lang.StringTable.mDifficulty4hmore =
"más de 4h";
			// Sort keys for tours.
			pelvabex.lang.StringTable.mSortName =
"Nombre";
			pelvabex.lang.StringTable.mSortDifficulty =
"Dificultad";
			pelvabex.lang.StringTable.mSortHohe =
"Metros de altura";
			pelvabex.lang.StringTable.mSortErlebnis =
"Experiencia";

			// PositionOverlay
			pelvabex.lang.StringTable.mPositionShort =
"Ubicación";
			// Position overlay labels. mPositionInfos ends with a colon.
			pelvabex.lang.StringTable.mPositionInfos =
"Información de la ubicación:";
			pelvabex.lang.StringTable.mFlag =
"Bandera";
			pelvabex.lang.StringTable.mSatellites =
"Satélite";
			pelvabex.lang.StringTable.mPraezision =
"Precisión";

			// HelpOverlay
			pelvabex.lang.StringTable.mHelpSendVoting =
"Evaluación";
			// Help overlay entries, each with a Detail text.
			pelvabex.lang.StringTable.mHelpSendVotingDetail =
"¿Le gusta ape@map? Esperamos su opinión.";
			pelvabex.lang.StringTable.mHelpDoku =
"Documentación y funciones";
			pelvabex.lang.StringTable.mHelpDokuDetail =
"La documentación está disponible en línea";
			pelvabex.lang.StringTable.mHelpSendError =
"Enviar archivo de error";
			pelvabex.lang.StringTable.mHelpSendErrorDetail =
"Si se produce algún problema, envíenos esa información con una breve descripción";
			// The USB connection help. Its Detail text mentions a connection mode switch.
			pelvabex.lang.StringTable.mHelpUSBConnect =
"Conexión a PC a través de USB";
			pelvabex.lang.StringTable.mHelpUSBConnectDetail =
"Conecte su móvil al PC a través del cable USB. Si es necesario, cambie a conexión MTP. Encontrará más información en Documentación y funciones.";
			// The offline maps help. Its Detail text uses "\n" before the note on large downloads.
			pelvabex.lang.StringTable.mHelpOfflineMaps =
"Descargar mapas fuera de línea y mapas vectoriales";
			pelvabex.lang.StringTable.mHelpOfflineMapsDetail =
"Las descargas de mapas fuera de línea y de mapas vectoriales se encuentran en el icono del disco duro en 'Guardar mapas:total'.\nLa descarga de mapas grandes (de más de 1 GB) puede tardar varias horas; las descargas interrumpidas se pueden reanudar más tarde.";
			// About and version entries.
			pelvabex.lang.StringTable.mHelpAbout =
"Acerca de ape@map";
			pelvabex.lang.StringTable.mHelpVersionInfo =
"Información de la versión";
			// FTP connection help texts. The platform variants differ only in how they name the
			// shared network.
			pelvabex.lang.StringTable.mHelpFTPConnect =
"Conexión al PC a través de FTP";
			pelvabex.lang.StringTable.mHelpFTPConnectDetailAndroid =
"Para transferir datos a través de la red (WiFi, tethering).";
			pelvabex.lang.StringTable.mHelpFTPConnectDetailApple =
"Para transferir datos a través de la red (Wi-Fi, punto de acceso personal).";
			// Ends with a colon so that the FTP address can follow.
			pelvabex.lang.StringTable.mHelpFTPConnectDetail =
"La sincronización de datos sólo funciona cuando su PC y su teléfono móvil están conectados entre sí a través de WLAN.\nAhora puede acceder a su teléfono móvil a través de FTP en la siguiente dirección:";
			// Starts with "\n", so it follows the address on a new line.
			pelvabex.lang.StringTable.mHelpFTPConnectHint =
"\nNota: La aplicación debe estar en primer plano, de lo contrario el teléfono interrumpe la conexión. (El apagado automático de la pantalla está por tanto desactivado)";
			// The server start status and the no-network texts.
			pelvabex.lang.StringTable.mHelpFTPStartServer =
"Iniciando servidor ...";
			pelvabex.lang.StringTable.mHelpFTPNoNetwork =
"No hay red válida";
			pelvabex.lang.StringTable.mHelpFTPNoNetworkDetail =
"No se ha encontrado ninguna red válida. Probablemente su teléfono no está conectado a una conexión WiFi.";

			// Waypoints
			pelvabex.lang.StringTable.mWaypoints =
"Balizas";
			// Waypoint list heading, empty text and info.
			pelvabex.lang.StringTable.mWaypointsNone =
"No hay balizas";
			pelvabex.lang.StringTable.mWaypointsInfo =
"Ver la lista de balizas";
			// The search radius setting and its description.
			pelvabex.lang.StringTable.mWaypoints_SearchMode =
"Radio de búsqueda";
			pelvabex.lang.StringTable.mWaypoints_SearchMode_Description =
"Radio de búsqueda de balizas (en la memoria global de balizas). Con 'sólo de la pista' no se consultarán balizas de la memoria global. En radios grandes, este valor puede influir en el rendimiento de forma negativa. ";
			// Five radius choices: off, track only, then 10, 20 and 50 km in increasing order.
			pelvabex.lang.StringTable.mWaypoints_SearchMode_Values =
new string[] {
"Desactivado",
"Sólo de la pista",
"10km",
"20km",
"50km",
};
			// The auto-open setting and its description.
			pelvabex.lang.StringTable.mWaypoints_AutoPopupMode =
"abrir automáticamente";
			pelvabex.lang.StringTable.mWaypoints_AutoPopupMode_Description =
"Determina si las balizas deben abrirse automáticamente (ver 'distancia apertura automática')";
			// Three auto-open modes; index 0 is off.
			pelvabex.lang.StringTable.mWaypoints_AutoPopupMode_Values =
new string[] {
"Desactivado",
"Puntos del navegador",
"Siempre",
};
			// The auto-open distance setting and its description.
			pelvabex.lang.StringTable.mWaypoints_AutoPopupDistanz =
"abrir automáticamente: distancia";
			pelvabex.lang.StringTable.mWaypoints_AutoPopupDistanz_Description =
"Determina la distancia, dentro de la cual las balizas se abren automáticamente.";
			// Five distances from 10 m up to 1 km, in increasing order.
			pelvabex.lang.StringTable.mWaypoints_AutoPopupDistanz_Values =
new string[] {
"10m",
"50m",
"100m",
"500m",
"1km",
};
			// The auto-close setting and its description.
			pelvabex.lang.StringTable.mWaypoints_AutoCloseMode =
"cerrar automáticamente";
			pelvabex.lang.StringTable.mWaypoints_AutoCloseMode_Description =
"Determina cuándo se cierran de nuevo las balizas que se han abierto automáticamente";
			// Five auto-close delays; index 0 is off, followed by 5, 10, 30 and 60 seconds.
			pelvabex.lang.StringTable.mWaypoints_AutoCloseMode_Values =
new string[] {
"Desactivado",
"5s",
"10s",
"30s",
"60s",
};

			// WmList
			pelvabex.lang.StringTable.mWmList_Options =
"Opciones";
			// Tracks
			pelvabex.lang.StringTable.mTrack_InfoText =
"[Pulse] para más detalles";
			// A question about storing all zoom levels for the open tour.
			pelvabex.lang.StringTable.mZoomLoad_InfoText =
"¿Guardar fuera de línea todos los niveles de zoom para el recorrido abierto?";
			// Network map loading notice for the tour service.
			pelvabex.lang.StringTable.mLoadNetMap =
"Aun no hay tarjetas de red en el teléfono de las que se necesitan para el servicio tour. Haciendo clic en 'Ok', estas se cargarán ahora en línea.";
			// A note about offline use of preloaded tours.
			pelvabex.lang.StringTable.mOlineOfflineMap =
"Nota: en la opción 'Sin red' sólo podrán usarse sin conexión recorridos previamente cargados.";

			// Errors
			pelvabex.lang.StringTable.mMultiPOIs =
"La búsqueda ha dado como resultado varios lugares. Por favor, seleccione uno.";
			// A notice that the map in use cannot be deleted.
			pelvabex.lang.StringTable.mDelMap =
"El mapa que se está usando actualmente no se puede eliminar.";
			// A notice that the current map does not support the screen size.
			pelvabex.lang.StringTable.mMapBadDisplaySize =
"El mapa actual no admite las dimensiones de la pantalla.";
			// A notice that license activation uses a secure connection.
			pelvabex.lang.StringTable.mSecLicActivation =
"Para activar la licencia se establecerá una conexión segura y cifrada.";
			// A cancelled status for the license provider.
			pelvabex.lang.StringTable.mLicenseProvider_Canceled =
"Cancelado";
			// The automatic track name status, ending in "...".
			pelvabex.lang.StringTable.mAutoTrackName =
"Nombre de pista automático...";
			// Each error text begins with the same four-digit number as its field name, so a
			// reported message can be traced back to its key by that prefix.
			pelvabex.lang.StringTable.mError_0001 =
"0001 componente de registro (&quot;@&quot;) falló, ya registrado!";
			pelvabex.lang.StringTable.mError_0002 =
"0002 Abrir el mapa '@' no!";
			pelvabex.lang.StringTable.mError_0003 =
"0003 mono @ mapa NavBrowser no se pudo crear!";
			pelvabex.lang.StringTable.mError_0004 =
"0004 mono @ mapa start no!";
			pelvabex.lang.StringTable.mError_0005 =
"0005 Guardar NMS no!";
			pelvabex.lang.StringTable.mError_0006 =
"0006 Abierto MapManagementDialog falló!";
			pelvabex.lang.StringTable.mError_0007 =
"0007 Abierto GpsManagementDialog falló!";
			pelvabex.lang.StringTable.mError_0008 =
"0008 Gestión de diálogo Abrir pista no!";
			pelvabex.lang.StringTable.mError_0009 =
"0009 Abierto NmsManagementDialog falló!";
			pelvabex.lang.StringTable.mError_0010 =
"0010 Abierto PropertiesDialog falló!";
			pelvabex.lang.StringTable.mError_0011 =
"0011 Abierto Acerca de diálogo fracasó!";
			pelvabex.lang.StringTable.mError_0012 =
"0012 NavBrowserApplication.getDirectory ('@') guía Unkown!";
			// One '@' for the timeout value.
			pelvabex.lang.StringTable.mError_0013 =
"0013 Dispositivo de búsqueda de tiempo de espera, tiempo de espera: @";
			pelvabex.lang.StringTable.mError_0014 =
"0014 No se ha podido obtener FriendlyName";
			pelvabex.lang.StringTable.mError_0015 =
"0015 Los lectores crean () - no hay servicio encontrado!";
			// One '@' for the service search timeout value.
			pelvabex.lang.StringTable.mError_0016 =
"0016 Búsqueda de tiempo de espera del servicio, el valor de tiempo de espera: @";
			pelvabex.lang.StringTable.mError_0017 =
"0017 Conecte falló con GPS!";
			pelvabex.lang.StringTable.mError_0018 =
"0018 Conectarse a GPS emulador no!";
			pelvabex.lang.StringTable.mError_0019 =
"0019 Desconectar en el dispositivo GPS no!";
			pelvabex.lang.StringTable.mError_0020 =
"0020 búsqueda no dispositivos GPS!";
			// One '@' after the message for the file name.
			pelvabex.lang.StringTable.mError_0021 =
"0021 No se pudo abrir el archivo! '@'";
			// One '@' for the property name.
			pelvabex.lang.StringTable.mError_0022 =
"0022 Propiedad '@' Espera que una cadena como argumento!";
			pelvabex.lang.StringTable.mError_0023 =
"0023 Propiedad '@' no encontrado!";
			pelvabex.lang.StringTable.mError_0024 =
"0024 crear lector - No se han encontrado lector.";
			pelvabex.lang.StringTable.mError_0025 =
"0025 GpsReceiver propertie (s) creación fracasó! @";
			pelvabex.lang.StringTable.mError_0026 =
"0026 Ya está conectado!";
			pelvabex.lang.StringTable.mError_0027 =
"0027 protocolhandler crear () - no implementado";
			pelvabex.lang.StringTable.mError_0028 =
"0028 hilo que ya comenzó!";
			pelvabex.lang.StringTable.mError_0029 =
"0029 Conecte falló con el GPS! Experimentos: @ \n\n Por favor, apague el teléfono móvil y vuelva a encenderla y luego empezar mono @ mapa de nuevo.";
			// Two '@' markers, for the maximum and the given index.
			pelvabex.lang.StringTable.mError_0030 =
"0030 CoordinateDialog :: addEntry () Índice fuera de los límites! Max @: @";
			// One '@' for the invalid value.
			pelvabex.lang.StringTable.mError_0031 =
"0031 anchura no válido: @";
			pelvabex.lang.StringTable.mError_0032 =
"0032 longitud no válida: @";
			pelvabex.lang.StringTable.mError_0033 =
"0033 Agregar punto fracasó!";
			pelvabex.lang.StringTable.mError_0034 =
"0034 Borrar archivo no!";
			pelvabex.lang.StringTable.mError_0035 =
"0035 Creación del directorio falló!";
			pelvabex.lang.StringTable.mError_0036 =
"0036 Copia / Corte falló!";
			pelvabex.lang.StringTable.mError_0037 =
"0037 Esta cirugía no está actualmente soportado por los directorios!";
			pelvabex.lang.StringTable.mError_0038 =
"0038 Pega falló!";
			pelvabex.lang.StringTable.mError_0039 =
"0039 Cambiar nombre no!";
			pelvabex.lang.StringTable.mError_0040 =
"0040 '@' no es un directorio!";
			pelvabex.lang.StringTable.mError_0041 =
"0041 '@' no existe!";
			pelvabex.lang.StringTable.mError_0042 =
"Directorio 0042 Apertura '@' no!";
			// Names a setup call in quotes as plain text. mError_0044, which follows, mirrors it
			// for hiding.
			pelvabex.lang.StringTable.mError_0043 =
"0043 Show - idioma == null, ¿has olvidado que llamar 'GuiMaster.setDisplay (...)'?";
			pelvabex.lang.StringTable.mError_0044 =
"Ocultar 0044 - idioma == null, ¿has olvidado que llamar 'GuiMaster.setDisplay (...)'?";
			pelvabex.lang.StringTable.mError_0045 =
"0045 Error al crear PropertyViewerMe!";
			pelvabex.lang.StringTable.mError_0046 =
"0046 Extracción de propiedad @ fgalrorion!";
			// One '@' for the property name.
			pelvabex.lang.StringTable.mError_0047 =
"0047 Editar Propiedad '@' no!";
			// Three '@' markers in order: property name, attempted value, error detail.
			pelvabex.lang.StringTable.mError_0048 =
"0048 Modificada Marco '@' al valor '@' no!\nError: @";
			// One '@' for the file name.
			pelvabex.lang.StringTable.mError_0049 =
"0049 Archivo no encontrado: '@'!";
			pelvabex.lang.StringTable.mError_0050 =
"0050 Directorio ya existe: '@'";
			pelvabex.lang.StringTable.mError_0051 =
"Directorio 0051 Cambiar nombre '@' no!\nDirectorio no encontrado!";
			pelvabex.lang.StringTable.mError_0052 =
"0052 latitud no válido: @";
			pelvabex.lang.StringTable.mError_0053 =
"0053 longitud no válida: @";
			pelvabex.lang.StringTable.mError_0054 =
"0054 La calibración falló (RS WriteError)";
			pelvabex.lang.StringTable.mError_0055 =
"0055 conjunto de mapas de anclaje no!";
			pelvabex.lang.StringTable.mError_0056 =
"0056 Infopane - Creación de propiedades fgalrorion!";
			pelvabex.lang.StringTable.mError_0057 =
"0057 conjunto de mapas de anclaje no!";
			pelvabex.lang.StringTable.mError_0058 =
"0058 MapAtlas.reload () - Raíz debe ser un diretory!";
			pelvabex.lang.StringTable.mError_0059 =
"0059 setAnchor falló!";
			pelvabex.lang.StringTable.mError_0060 =
"0060 Set Ubicación falied";
			pelvabex.lang.StringTable.mError_0061 =
"Pintura 0061 Mapa falló!";
			pelvabex.lang.StringTable.mError_0062 =
"0062 reload () - requiere un mMapPath válido!";
			pelvabex.lang.StringTable.mError_0063 =
"0063 Escribir MapDescriptor a RS fracasó";
			pelvabex.lang.StringTable.mError_0064 =
"0064 Identificación del MapDescriptor No válido";
			pelvabex.lang.StringTable.mError_0065 =
"0065 Carga MapDescriptor RS fracasó";
			pelvabex.lang.StringTable.mError_0066 =
"0066 Reload failed!";
			// One '@' for the tile file name.
			pelvabex.lang.StringTable.mError_0067 =
"0067 Nombre de archivo '@' no es analizable para una imagen de mosaico -";
			pelvabex.lang.StringTable.mError_0068 =
"0068 imágenes No baldosa encontrado";
			pelvabex.lang.StringTable.mError_0069 =
"0069 Ruta de acceso no existe";
			pelvabex.lang.StringTable.mError_0070 =
"0070 Tiledimage '@' dosen't existe.";
			pelvabex.lang.StringTable.mError_0071 =
"Imagen 0071 de carga no!";
			pelvabex.lang.StringTable.mError_0072 =
"0072 conjunto de mapas de anclaje no!";
			pelvabex.lang.StringTable.mError_0073 =
"0073 Tipo NMS Desconocido Mime: '@'";
			pelvabex.lang.StringTable.mError_0074 =
"No se ha inicializado 0074 estación NMS";
			pelvabex.lang.StringTable.mError_0075 =
"0075 carga tienda NMS @";
			pelvabex.lang.StringTable.mError_0076 =
"0076 NMS de memoria @";
			pelvabex.lang.StringTable.mError_0077 =
"0077 No se pudo abrir tienda NMS";
			pelvabex.lang.StringTable.mError_0078 =
"0078 Posición falló!";
			pelvabex.lang.StringTable.mError_0079 =
"0079 NMS Enviar Error";
			pelvabex.lang.StringTable.mError_0080 =
"0080 NMS SaveError";
			pelvabex.lang.StringTable.mError_0081 =
"0081 readGpsInformation () - MReader == null";
			pelvabex.lang.StringTable.mError_0082 =
"0082 readGpsInformation - demasiadas sentencias no válidas! @";
			pelvabex.lang.StringTable.mError_0083 =
"0083 no válida hhmmss cadena: '@'";
			pelvabex.lang.StringTable.mError_0084 =
"0084 no válido carácter dirección '@'";
			pelvabex.lang.StringTable.mError_0085 =
"0085 Track :: tipo de verificación (@) Tipo no válido!";
			// Two '@' markers: the requested point number, then the maximum.
			pelvabex.lang.StringTable.mError_0086 =
"0086 getTrackPoint (nr = @) argumento fuera de rango, máx: @";
			pelvabex.lang.StringTable.mError_0087 =
"0087 Track.save () - nombre de la pista == null!";
			pelvabex.lang.StringTable.mError_0088 =
"0088 Almacenamiento de una pista, lo cual descargó con vista previa no está permitido!";
			pelvabex.lang.StringTable.mError_0089 =
"0089 ficha ilegal en la sección de inicio '@'";
			pelvabex.lang.StringTable.mError_0090 =
"0090 Track.sectiontype2str (@)";
			pelvabex.lang.StringTable.mError_0091 =
"0091 autoguardado fallado!";
			pelvabex.lang.StringTable.mError_0092 =
"0092 pista de inicio no!";
			pelvabex.lang.StringTable.mError_0093 =
"0093 Detener pista no!";
			pelvabex.lang.StringTable.mError_0094 =
"0094 pista abierta no!";
			pelvabex.lang.StringTable.mError_0095 =
"0095 Track está vacía!";
			pelvabex.lang.StringTable.mError_0096 =
"0096 pista abierta no!";
			pelvabex.lang.StringTable.mError_0097 =
"0097 Creación de diálogo de selección de pista no!";
			pelvabex.lang.StringTable.mError_0098 =
"0098 Agregar punto fracasó!";
			pelvabex.lang.StringTable.mError_0099 =
"0099 Abierto PropertiesDialog falló!";
			pelvabex.lang.StringTable.mError_0100 =
"0100 Track - Creación de propiedades fgalrorion!";
			pelvabex.lang.StringTable.mError_0101 =
"0101 TrackPoint - str == null";
			pelvabex.lang.StringTable.mError_0102 =
"0102 TrackPoint (&quot;@&quot;) ninguna parte encontrado!";
			pelvabex.lang.StringTable.mError_0103 =
"0103 TrackPoint - '@' no es un vector con dimensiones de 2-4!";
			pelvabex.lang.StringTable.mError_0104 =
"0104 No se pudo crear el directorio de la aplicación!";
			pelvabex.lang.StringTable.mError_0105 =
"0105 No se pudo abrir la raíz del sistema de archivos @";
			pelvabex.lang.StringTable.mError_0106 =
"0106 Root no es un directorio? @";
			pelvabex.lang.StringTable.mError_0107 =
"0107 (2) No se pudo abrir el archivo raíz del sistema @";
			pelvabex.lang.StringTable.mError_0108 =
"0108 crear el directorio (@) un archivo con el mismo nombre ya existe!";
			pelvabex.lang.StringTable.mError_0109 =
"Imagen 0109 no se puede cargar (poca memoria)";
			pelvabex.lang.StringTable.mError_0110 =
"Dosis no existe 0110 Imagen.";
			pelvabex.lang.StringTable.mError_0111 =
"0111 InputStream no debe ser nulo!";
			pelvabex.lang.StringTable.mError_0112 =
"0112 carga (conexión de archivos) - fc == null";
			pelvabex.lang.StringTable.mError_0113 =
"0113 Mapdescriptor (&quot;@&quot;) ya no existe, por favor vuelva a cargar.";
			pelvabex.lang.StringTable.mError_0114 =
"0114 Mapdescriptor ('@') No se pudo flujo de entrada abierta!";
			pelvabex.lang.StringTable.mError_0115 =
"0115 Mapdescriptor ('@')";
			pelvabex.lang.StringTable.mError_0116 =
"0116 carga (nombre_archivo) - nombre_archivo == null!";
			pelvabex.lang.StringTable.mError_0117 =
"0117 mapa fue producido por otro teléfono!";
			pelvabex.lang.StringTable.mError_0118 =
"0118 contentKey no se pudo crear!";
			pelvabex.lang.StringTable.mError_0119 =
"0119 mono @ mapa necesaria cuando se empieza Girado Bluetooth.\nPor favor, active Bluetooth y luego comenzar de nuevo.";
			pelvabex.lang.StringTable.mError_0120 =
"0120 ??";
			pelvabex.lang.StringTable.mError_0121 =
"0121 Esta cirugía está en una pista existente no es posible!";
			pelvabex.lang.StringTable.mError_0122 =
"0122 El teléfono no admite todos erofderlichen API de Java!\nJSR75, JSR82, JSR120 (205) Lo siento.";
			pelvabex.lang.StringTable.mError_0123 =
"0123 Por favor, póngase en contacto con los derechos del programa antes del comienzo!\nPara obtener más información, usted puede encontrar más adelante www.trailmaps.example/rights.shtml \n\n Salir del programa?";
			// Two '@' markers for the width and the height of the size limit.
			pelvabex.lang.StringTable.mError_0124 =
"0124 mapa demasiado grande!\nVersión no comercial se limita a los mapas de tamaño @ x @.";
			pelvabex.lang.StringTable.mError_0125 =
"0125 Su licencia para mono @ mapa ha caducado, please'll obtener una nueva versión de www.trailmaps.example!";
			pelvabex.lang.StringTable.mError_0126 =
"0126 no es válido punto de track! (Binario)";
			pelvabex.lang.StringTable.mError_0127 =
"0127 no es válido punto de track! (String)";
			pelvabex.lang.StringTable.mError_0128 =
"0128 Abrir el mapa '@' de Atlas no pudo!";
			pelvabex.lang.StringTable.mError_0129 =
"0129 No disponible servidor NMS!\nPor favor, la sección 'Configuración' =&gt; 'Comunicación' = ''&gt; NMS utilizar a 'a' poner!";
			pelvabex.lang.StringTable.mError_0130 =
"0130 Generación de la Administrador de licencias fgalrorion!";
			// Holds only the number, with no message text.
			pelvabex.lang.StringTable.mError_0131 =
"131";
			// Two '@' markers: the item name, then its number.
			pelvabex.lang.StringTable.mError_0132 =
"0132 No tiene licencia para '@' (n. @)! \n\n Para obtener una licencia, debe solicitar una licencia (por SMS).\nSolicitar licencia ahora?";
			// One '@' for the item name.
			pelvabex.lang.StringTable.mError_0133 =
"0133 No tiene licencia para &quot;@&quot;! \n\n Este (gratis) mono @ mapa versión no admite licencias. Por favor revise www.trailmaps.example y aprender más.";
			pelvabex.lang.StringTable.mError_0134 =
"0134 Usted no tiene licencia. Por favor, abra primero en aplicar la tarjeta correspondiente a una licencia!";
			pelvabex.lang.StringTable.mError_0135 =
"0135 Enviar la solicitud de licencia fgalrorion!";
			pelvabex.lang.StringTable.mError_0136 =
"0136 Ninguna licencia encontrado!";
			pelvabex.lang.StringTable.mError_0137 =
"Error 0137 liberación licencias.\nPor favor, póngase en support@trailmaps.example";
			pelvabex.lang.StringTable.mError_0138 =
"Error 0138 liberación licencias.\nAlcanzado número max.\nPor favor, póngase en support@trailmaps.example";
			pelvabex.lang.StringTable.mError_0139 =
"0139 libre lanzado con éxito.\nAhora puede solicitar otra licencia de teléfono!";
			pelvabex.lang.StringTable.mError_0140 =
"0140 grupos de control de inicio fgalrorion!";
			pelvabex.lang.StringTable.mError_0141 =
"0141 Se empieza mono @ mapa por primera vez.\nA continuación se le pedirá si desea permitir el acceso diferente desde su teléfono.\nPor favor, responda 'Sí' o 'Sí, siempre &quot;.";
			pelvabex.lang.StringTable.mError_0142 =
"0142 Perfil de carga no!";
			pelvabex.lang.StringTable.mError_0143 =
"0143 perfil de la tienda no!";
			pelvabex.lang.StringTable.mError_0144 =
"0144 Enviar a Heli falló!";
			pelvabex.lang.StringTable.mError_0145 =
"0145 Sólo la posición de los mensajes entrantes se puede enviar a la Heli!";
			pelvabex.lang.StringTable.mError_0146 =
"0146 No Heli TelefonNr para envío disponible!";
			pelvabex.lang.StringTable.mError_0147 =
"Suelte licencia 0147 fracasó!";
			pelvabex.lang.StringTable.mError_0148 =
"0148 No hay licencias disponibles!";
			pelvabex.lang.StringTable.mError_0149 =
"0149 Abrir documento Track falló!";
			pelvabex.lang.StringTable.mError_0150 =
"Abra el documento Waypoint 0150 fallado!";
			pelvabex.lang.StringTable.mError_0151 =
"0151 UTM Coordenadas no válido!";
			pelvabex.lang.StringTable.mError_0152 =
"0152 Se desconoce el valor entrado!";
			pelvabex.lang.StringTable.mError_0153 =
"0153 'En el formato de coordenadas' DD: MM: SS 'no se puede utilizar un decimal, por favor, utilice el formato &quot;DD: MM: SS.sss'";
			pelvabex.lang.StringTable.mError_0154 =
"0154 'En el formato de coordenadas' DD: MM: SS.sss 'por favor, introduzca un punto decimal para segundos.";
			pelvabex.lang.StringTable.mError_0155 =
"0155 'Una coordenada en el formato de coordenadas' DD: MM: SS 'debe ser de al menos 5 caracteres. por ejemplo: 471214";
			pelvabex.lang.StringTable.mError_0156 =
"0156 'En el formato de coordenadas' DD: MM.MMMMM 'por favor, introduzca un punto decimal para segundos. por ejemplo: 4712.14";
			pelvabex.lang.StringTable.mError_0157 =
"0157 'Un coordenadas en el formato de coordenadas' DD: MM.MMMMM 'debe ser de al menos 5 caracteres. por ejemplo: 4712.14";
			pelvabex.lang.StringTable.mError_0158 =
"0158 'Una coordenada en el formato de coordenadas' DD: MM: SS.SSSS 'debe ser de al menos 7 caracteres. por ejemplo: 471214.0";
			pelvabex.lang.StringTable.mError_0159 =
"0159 En línea Buscar Tours fracasaron. Por favor, (sin APN por ejemplo, activa?) Verifique su Netzverwbindung.";
			// Begins with the number written with a decimal point.
			pelvabex.lang.StringTable.mError_0160 =
"0.160 locales giras búsqueda fracasaron. Usted puede ser la tarjeta de memoria no está disponible. (El teléfono no debe estar conectada con el PC)";
			// Carries no leading number, unlike most error texts here.
			pelvabex.lang.StringTable.mError_0161 =
"Descargue los datos cancelados.";
			pelvabex.lang.StringTable.mError_0162 =
"0162 Ya sea un error en la conexión de red, o no hay suficiente espacio en la tarjeta de memoria disponible.";
			pelvabex.lang.StringTable.mError_0163 =
"0163 encontró ninguna tarjeta a juego. Estás trabajando con una versión pre-lanzamiento del servicio turístico. En esto sólo mapas de Austria y la región del lago de Constanza se integran.\nA partir de 09/2010, la versión final estará disponible.";
			pelvabex.lang.StringTable.mError_0164 =
"0164 No se ha podido obtener una licencia!";
			// Ends with an opening quote so that the name of what was running can follow.
			pelvabex.lang.StringTable.mError_0165 =
"0165 Cuando se ejecuta '";
			pelvabex.lang.StringTable.mError_0166 =
"0166 Por favor, asegúrese ajustes uso &quot;=&gt; Comunicación =&gt; NMS 'que a' a 'se establecen, y que los derechos de programas se han establecido correctamente.";
			pelvabex.lang.StringTable.mError_0167 =
"0167 entrada incorrecta!";
			// One '@' for the field that needs a value.
			pelvabex.lang.StringTable.mError_0168 =
"Por favor, elija 0168 por '@' Valor!";
			pelvabex.lang.StringTable.mError_0169 =
"0169 No hay ninguna conexión de red disponible. El enrutamiento requiere una conexión a Internet!";
			pelvabex.lang.StringTable.mError_0170 =
"0170 Error al cambiar el nombre de la pista!";
			pelvabex.lang.StringTable.mError_0171 =
"0171 para la determinación automática del nombre de la pista, una dirección se determina a partir de su ubicación actual en el mapa. Para se utiliza este servicio en línea, por lo que esta función sólo está disponible cuando una conexión a Internet está disponible. \n\n Usted no tiene ninguna conexión a Internet.";
			pelvabex.lang.StringTable.mError_0172 =
"0172 para la determinación automática del nombre de la pista, una dirección se determina a partir de su ubicación actual en el mapa. No se pudo determinar la posición actual, ¿ha abierto un billete?";
			pelvabex.lang.StringTable.mError_0173 =
"0173 enrutamiento sólo es posible con 'únicos puntos en el inserto final' de enrutamiento se ha desactivado.";
			pelvabex.lang.StringTable.mError_0174 =
"0174 No hay más pasos 'Undo' disponibles.";
			pelvabex.lang.StringTable.mError_0175 =
"0175 de anomalías utilizando el nombre de la pista generada automáticamente.";
			pelvabex.lang.StringTable.mError_0176 =
"0176 Búsqueda de error (datos de localización no se pueden leer)";
			pelvabex.lang.StringTable.mError_0177 =
"0177 Error en la operación!";
			pelvabex.lang.StringTable.mError_0178 =
"0178 Hay demasiados usuarios intentan descargar archivos de mapa, por favor intente de nuevo más tarde.";
			// Ends with a colon so that the error detail can follow.
			pelvabex.lang.StringTable.mError_0179 =
"0179 Al descargar un error ha ocurrido. Por favor, inténtalo de nuevo, si el error persiste, póngase en support@trailmaps.example. Error:";
			pelvabex.lang.StringTable.mError_0180 =
"0180 no válido de coordenadas!";
			pelvabex.lang.StringTable.mError_0181 =
"0181 Por favor, antes de abrir una vía para salir del modo de edición.";
			pelvabex.lang.StringTable.mError_0182 =
"0182 waypoint no se puede eliminar porque se trata de una fuente predefinida (waypoints en línea o precargados)";
			pelvabex.lang.StringTable.mError_0183 =
"0183 waypoint no se puede eliminar porque es parte de una pista, por favor editar la pista y luego eliminar el elemento.";
			pelvabex.lang.StringTable.mID = 
"3335333136343030000000000000000000000000";

			// Statistik

			pelvabex.lang.StringTable.mOverlayHeader =
"Estadística";
			// mPropertyHeader and mValueHeader hold the same text in separate fields.
			pelvabex.lang.StringTable.mPropertyHeader =
"Valores estadísticos";
			pelvabex.lang.StringTable.mValueHeader =
"Valores estadísticos";
			pelvabex.lang.StringTable.mSettingHeader =
"Ajuste de estadísticas";
			pelvabex.lang.StringTable.mStatisticManagement =
"Gestión de estadística";
			// The page sliding speed setting and its info text.
			pelvabex.lang.StringTable.mPropertyPageSliding =
"Velocidad (s) de salto de página";
			pelvabex.lang.StringTable.mPropertyPageSlidingInfo =
"Este valor determina la velocidad de salto de página para los valores estadísticos en el cuadro de mandos.";
			// Personal data settings with units in parentheses. The info texts say they are used
			// to estimate calories.
			pelvabex.lang.StringTable.mPropertyWeight =
"Peso corporal (kg)";
			pelvabex.lang.StringTable.mPropertyWeightInfo =
"Este valor contiene el peso corporal del usuario. Se requiere para el cálculo de las calorías consumidas.";
			pelvabex.lang.StringTable.mPropertySize =
"Altura (cm)";
			pelvabex.lang.StringTable.mPropertySizeInfo =
"Este valor contiene la altura del usuario. Se requiere para el cálculo de las calorías consumidas.";
			pelvabex.lang.StringTable.mPropertyAge =
"Edad (años)";
			pelvabex.lang.StringTable.mPropertyAgeInfo =
"Este valor contiene la edad del usuario. Se requiere para el cálculo de las calorías consumidas.";
			pelvabex.lang.StringTable.mPropertyActivateSwap =
"Activación de salto de página automático";
			pelvabex.lang.StringTable.mPropertyActivateSwapInfo =
"Con esta opción puede activar o desactivar el cambio automático de los valores estadísticos.";
			// mPropertySex and mPropertyGender, and their Info fields, hold the same texts.
			pelvabex.lang.StringTable.mPropertySex =
"Sexo";
			pelvabex.lang.StringTable.mPropertySexInfo =
"Este valor contiene el sexo del usuario.";
			pelvabex.lang.StringTable.mPropertyGender =
"Sexo";
			pelvabex.lang.StringTable.mPropertyGenderInfo =
"Este valor contiene el sexo del usuario.";
			// The two options for the sex setting.
			pelvabex.lang.StringTable.mPropertySex_Man =
"Hombre";
			pelvabex.lang.StringTable.mPropertySex_Woman =
"Mujer";
			// mPropertyMovement and mPropertySportType, and their Info fields, hold the same
			// texts.
			pelvabex.lang.StringTable.mPropertyMovement =
"Actividad";
			pelvabex.lang.StringTable.mPropertyMovementInfo =
"Este valor contiene los posibles tipos de deportes";
			pelvabex.lang.StringTable.mPropertySportType =
"Actividad";
			pelvabex.lang.StringTable.mPropertySportTypeInfo =
"Este valor contiene los posibles tipos de deportes";
			// The fitness setting and its info text.
			pelvabex.lang.StringTable.mPropertyFitness =
"Condición física";
			pelvabex.lang.StringTable.mPropertyFitnessInfo =
"Este valor contiene su nivel de condición física";
			// The calorie unit setting and its unit options. The food units give the portion size
			// in the label.
			pelvabex.lang.StringTable.mCalorieEinheit =
"Unidad";
			pelvabex.lang.StringTable.mCalorieEinheitInfo =
"Indicar la unidad en la que se debe calcular";
			pelvabex.lang.StringTable.mCalorieEinheitKCAL =
"KCal";
			pelvabex.lang.StringTable.mCalorieEinheitBier =
"Cerveza 0.5l";
			pelvabex.lang.StringTable.mCalorieEinheitApfelsaft =
"Zumo de manzana 0,5l";
			pelvabex.lang.StringTable.mCalorieEinheitSchnitzel =
"Escalope vienés 150g";
			pelvabex.lang.StringTable.mCalorieEinheitFrankfurter =
"Salchichas (par)";
			// Reset title and confirmation question for statistics.
			pelvabex.lang.StringTable.mAlertBoxReset =
"Restablecer los valores estadísticos";
			pelvabex.lang.StringTable.mAlertBoxResetSu =
"¿Realmente desea restablecer los valores estadísticos actuales?";
			// These hold their own key names in English rather than Spanish words.
			pelvabex.lang.StringTable.mIconProperty =
"IconProperty";
			pelvabex.lang.StringTable.mIconReset =
"IconReset";
			pelvabex.lang.StringTable.mIconSetting =
"IconSetting";
			pelvabex.lang.StringTable.mIconValues =
"IconValues";
			// Statistic value names put the unit in parentheses, and each has a _Desc sentence.
			pelvabex.lang.StringTable.mValueCurSpeed_Name =
"Velocidad (km/h)";
			pelvabex.lang.StringTable.mValueCurSpeed_Desc =
"Este valor muestra la velocidad actual del usuario.";
			pelvabex.lang.StringTable.mValueMaxSpeed_Name =
"Velocidad máxima (km/h)";
			pelvabex.lang.StringTable.mValueMaxSpeed_Desc =
"Este valor muestra la velocidad máxima del usuario.";
			pelvabex.lang.StringTable.mValueMinSpeed_Name =
"Velocidad mínima (km/h)";
			pelvabex.lang.StringTable.mValueMinSpeed_Desc =
"Este valor muestra la velocidad mínima del usuario.";
			pelvabex.lang.StringTable.mValueAvgSpeed_Name =
"Velocidad media (Km/h)";
			pelvabex.lang.StringTable.mValueAvgSpeed_Desc =
"Este valor muestra la velocidad media del usuario.";
			pelvabex.lang.StringTable.mValueDistance_Name =
"Distancia (km)";
			pelvabex.lang.StringTable.mValueDistance_Desc =
"Este valor muestra la distancia recorrida por el usuario.";
			// Distance to target and tour length, both in km.
			pelvabex.lang.StringTable.mValueTarget_Name =
"Distancia del objetivo (km)";
			pelvabex.lang.StringTable.mValueTarget_Desc =
"Este valor muestra la distancia desde la posición actual hasta el objetivo del recorrido.";
			pelvabex.lang.StringTable.mValueTargetTotal_Name =
"Longitud del recorrido (km)";
			pelvabex.lang.StringTable.mValueTargetTotal_Desc =
"Este valor muestra la longitud del recorrido actual.";
			// Altitude statistics in meters: current, maximum, minimum, gain and loss.
			pelvabex.lang.StringTable.mValueCurAltitude_Name =
"Altura (m)";
			pelvabex.lang.StringTable.mValueCurAltitude_Desc =
"Este valor indica la altura actual del usuario.";
			pelvabex.lang.StringTable.mValueMaxAltitude_Name =
"Altura máxima (m)";
			pelvabex.lang.StringTable.mValueMaxAltitude_Desc =
"Este valor indica el nivel más alto que el usuario ha logrado hasta ahora.";
			pelvabex.lang.StringTable.mValueMinAltitude_Name =
"Altura mínima (m)";
			pelvabex.lang.StringTable.mValueMinAltitude_Desc =
"Este valor indica el nivel más bajo que el usuario ha logrado hasta ahora.";
			pelvabex.lang.StringTable.mValueGaiAltitude_Name =
"Ganancia de altura (m)";
			pelvabex.lang.StringTable.mValueGaiAltitude_Desc =
"Este valor indica la cantidad total de ganancia de altura del usuario.";
			pelvabex.lang.StringTable.mValueLosAltitude_Name =
"Pérdida de altura (m)";
			pelvabex.lang.StringTable.mValueLosAltitude_Desc =
"Este valor indica la cantidad total pérdida de altura de un usuario.";
			pelvabex.lang.StringTable.mValueHighPerTimeGain_Name =
"Ganancia de altura/hora (km/h)";
			pelvabex.lang.StringTable.mValueHighPerTimeGain_Desc =
"Este valor indica la ganancia de altura por hora";
			pelvabex.lang.StringTable.mValueHighPerTimeLoss_Name =
"Pérdida de altura/hora (km/h)";
			pelvabex.lang.StringTable.mValueHighPerTimeLoss_Desc =
"Este valor indica la pérdida de altura por hora";
			// The time value in h:m:s format.
			pelvabex.lang.StringTable.mValueTime_Name =
"Tiempo (h:m:s)";
			pelvabex.lang.StringTable.mValueTime_Desc =
"Este valor indica el tiempo transcurrido desde el inicio del registro de estadísticas.";
			// Pace values in min/km.
			pelvabex.lang.StringTable.mValueCurPace_Name =
"Ritmo (min/km)";
			pelvabex.lang.StringTable.mValueCurPace_Desc =
"Este valor muestra el ritmo actual del usuario.";
			pelvabex.lang.StringTable.mValueAvgPace_Name =
"Ritmo medio (min/km)";
			pelvabex.lang.StringTable.mValueAvgPace_Desc =
"Este valor muestra el ritmo medio del usuario.";
			pelvabex.lang.StringTable.mValueMaxPace_Name =
"Ritmo máximo (min/km)";
			pelvabex.lang.StringTable.mValueMaxPace_Desc =
"Este valor muestra el ritmo máximo del usuario.";
			// Calories and the food equivalents. The quoted "consumed" marks these as estimates.
			pelvabex.lang.StringTable.mValueCalo_Name =
"Calorías (kcal)";
			pelvabex.lang.StringTable.mValueCalo_Desc =
"Este valor indica las calorías quemadas (estimadas).";
			pelvabex.lang.StringTable.mValueBier_Name =
"Cerveza (0,5 l)";
			pelvabex.lang.StringTable.mValueBier_Desc =
"Este valor muestra las cervezas 'consumidas'.";
			pelvabex.lang.StringTable.mValueApfelsaft_Name =
"Zumo de manzana (0,5 l)";
			pelvabex.lang.StringTable.mValueApfelsaft_Desc =
"Este valor indica los zumos de manzana 'consumidos'.";
			pelvabex.lang.StringTable.mValueSchnitzel_Name =
"Escalope vienés (150g)";
			pelvabex.lang.StringTable.mValueSchnitzel_Desc =
"Este valor indica los escalopes vieneses 'consumidos'.";
			pelvabex.lang.StringTable.mValueFrankfurter_Name =
"Salchichas (par)";
			pelvabex.lang.StringTable.mvalueFrankfurter_Desc =
"Este valor indica las salchichas 'consumidas'";
			// The heading angle in degrees.
			pelvabex.lang.StringTable.mValueCompAngle_Name =
"Ángulo de rumbo (grados)";
			pelvabex.lang.StringTable.mValueCompAngle_Desc =
"Este valor indica el ángulo de rumbo actual.";

			//ape@map voting
			pelvabex.lang.StringTable.mVotingMessage =
"¿Le gusta ape@map?\n¡Le agradeceríamos mucho su opinión!";

			//Prioritäten aus der tabelle
			pelvabex.lang.StringTable.mPrioStatItemInfo =
"Prioridad de visualización (orden)";
			// Priority and size labels for statistic items.
			pelvabex.lang.StringTable.mPrioValueStatItemInfo =
"Valor de prioridad";
			pelvabex.lang.StringTable.mSizeStatItemInfo =
"Tamaño de la visualización";
			pelvabex.lang.StringTable.mBigSizeStatItemInfo =
"Representación grande";
			// The four priority bands split 0-39 into tens, highest band first: 30-39, 20-29,
			// 10-19, 0-9.
			pelvabex.lang.StringTable.mPrioRange1StatItemInfo =
"Muy alta (30-39)";
			pelvabex.lang.StringTable.mPrioRange2StatItemInfo =
"Alta (20-29)";
			pelvabex.lang.StringTable.mPrioRange3StatItemInfo =
"Media (10-19)";
			pelvabex.lang.StringTable.mPrioRange4StatItemInfo =
"Baja (0-9)";
			//3D Meldungen
			pelvabex.lang.StringTable.mWarn3DNotOpenDirect =
"Los mapas en 3D no pueden abrirse directamente.";
			// 3D warnings. mWarn3DMapNotAvailable lists the maps line by line with "\n- ".
			pelvabex.lang.StringTable.mWarn3DNoDataAvailable =
"No hay mapas disponibles en 3D de este área.";
			pelvabex.lang.StringTable.mWarn3DMapNotAvailable =
"El mapa actual no está disponible en modo 3D.\nMapas actuales en 3D:\n- Mapa de senderismo brújula,\n- Austria/Tirol del Sur,\n- Alemania,\n- OpenStreetMap\n- OpenCycleMap,\n- SwissMap.";
			pelvabex.lang.StringTable.mWarn3DMapNotInOS =
"Mapa en 3D no disponible para este sistema operativo.";

			// General warnings
			pelvabex.lang.StringTable.mWarnNewContentServer =
"Los contenidos se han actualizado en el servidor y no se pueden utilizar sin actualización local.\n¿Actualizar ahora?";
			// A rights warning. Its parenthesis points to more information.
			pelvabex.lang.StringTable.mWarnAllProgrammRights =
"Por favor, establezca 'permitir siempre' en todos los derechos del programa. Si esto no es posible, los derechos deben establecerse antes de iniciar el programa. (Puede encontrar más información sobre esto en de www.trailmaps.example/rights.shtml).";
			// General warnings about copying, low memory and deleting data.
			pelvabex.lang.StringTable.mWarnCopyWillLastLong =
"Copiar y eliminar mapas puede llevar mucho tiempo. Asegúrese de que la batería está cargada.";
			pelvabex.lang.StringTable.mWarnLowMemory =
"Hay muy poca memoria libre en la tarjeta de memoria.";
			pelvabex.lang.StringTable.mWarnMaybeDeleteStuff =
"En caso necesario borrar un mapa o los datos que no sean precisos.";
			// A one-year activation notice.
			pelvabex.lang.StringTable.mWarnFreeForOneYear =
"Esta versión de ape@map se ha activado para un año.";
			// A notice about falling back to internal memory.
			pelvabex.lang.StringTable.mWarnNoExtMemoryCard =
"No se ha encontrado ninguna tarjeta de memoria externa. Si se acepta, los datos se guardarán en la (pequeña) memoria interna.";
			// A mail attachment notice.
			pelvabex.lang.StringTable.mWarnGmailReopenTrack =
"Debido a una restricción de gmail, debe cerrar ape@map con el botón Exit y luego abrir el archivo adjunto de nuevo.";

			// Choices
			pelvabex.lang.StringTable.mChoiceCopyOptions =
"Opciones de copia";
			// Two copy options, in the order maps are copied, then the old directory is deleted.
			pelvabex.lang.StringTable.mChoiceCopyOptionsValues =
new string[] {
"Se copian los mapas",
"Se borra el directorio antiguo",
};
			// Ends with ". \n" so that the next line starts fresh.
			pelvabex.lang.StringTable.mChoiceCopyOldDirUsed =
"Se mantiene el directorio antiguo. \n";
			// Entry 0 is the heading ("Directorio Apemap"); entries 1 and 2 are the choices.
			pelvabex.lang.StringTable.mChoiceApemapDir =
new string[] {
"Directorio Apemap",
"sobre",
"cambiar",
};
			// Same layout as mChoiceApemapDir: heading first, then reject at index 1 and accept at
			// index 2.
			pelvabex.lang.StringTable.mChoiceTermsOfUse =
new string[] {
"Condiciones de uso",
"rechazar",
"aceptar",
};
			// Open-map choice and its details text.
			pelvabex.lang.StringTable.mChoiceMapOpen =
"Abrir mapas";
			pelvabex.lang.StringTable.mChoiceMapOpenDetails =
"Por favor, seleccione un mapa en el menú de mapas.";
			// Tour search choice texts.
			pelvabex.lang.StringTable.mChoiceTourSearch =
"Búsqueda de tours";
			pelvabex.lang.StringTable.mChoiceTourSearchDetails =
"Buscando tours";
			pelvabex.lang.StringTable.mChoiceTourInfo =
"Información de tours";
			// Connection error title and retry question.
			pelvabex.lang.StringTable.mChoiceConnectErr =
"Error de conexión";
			pelvabex.lang.StringTable.mChoiceConnectErrDetails =
"¿Intentarlo de nuevo?";
			// A cancel confirmation question.
			pelvabex.lang.StringTable.mDoYouWantToCancel =
"¿Realmente desea cancelar?";
			// The operations list title and the license entry label.
			pelvabex.lang.StringTable.mAppCommandExecutionListTitle =
"Operaciones";
			pelvabex.lang.StringTable.mLizenzeingabe =
"Insertar licencia";
			// A blocking read status.
			pelvabex.lang.StringTable.mBlockingRead =
"Lectura bloqueada";
			// A sync cancel question.
			pelvabex.lang.StringTable.mDatenAbgleichAbbruch =
"Sincronización de datos en curso. ¿Realmente desea cancelarla?";
			// A service install question. Its parenthesis notes a restart.
			pelvabex.lang.StringTable.mClientServiceQuestion =
"Esta función requiere el ApemapService. ¿Quiere instalarlo ahora a través de Google Play? (En caso afirmativo, ape@map deberá reiniciarse)";
			// Quick command title and visibility options.
			pelvabex.lang.StringTable.mAppCmdsTitle =
"Comandos rápidos";
			pelvabex.lang.StringTable.mAppCmdsVisNo =
"No visible";
			pelvabex.lang.StringTable.mAppCmdsVisLeft =
"A la izquierda";
			pelvabex.lang.StringTable.mAppCmdsVisRight =
"A la derecha";
			// View labels with "->" as literal text.
			pelvabex.lang.StringTable.mAnsichtDialog =
"Vista -> Diálogo";
			pelvabex.lang.StringTable.mAnsichtFunktionszeile =
"Vista -> Línea de funciones";
			
			//payment
			pelvabex.lang.StringTable.mPayErrorKaufInArbeit =
"Una compra ya está en progreso. Por favor, finalícela antes de continuar.";
			// This text stops after "(Código:" without closing the bracket, so a code can be
			// appended after it.
			pelvabex.lang.StringTable.mPayLicenseAlreadyActive =
"Ya hay una licencia activa para este producto en su teléfono; no es necesario comprarla. (Código:";
			// A notice when no price could be downloaded.
			pelvabex.lang.StringTable.mPayNoPriceDownload =
"No se ha podido descargar el precio para este producto. ¿Tiene conexión a Internet?";
			// A waiting status for payment.
			pelvabex.lang.StringTable.mPayWaitForPayment =
"A la espera del pago...";
			// The question is split across this key and mPayProductQuestionBuy, with the product
			// name placed between them.
			pelvabex.lang.StringTable.mPayProductQuestion =
"¿Quieres comprar";
			// The second half of the buy question.
			pelvabex.lang.StringTable.mPayProductQuestionBuy =
"el producto?";
			// A price label ending with a colon, and a payment failure text.
			pelvabex.lang.StringTable.mPayPrice =
"Precio:";
			pelvabex.lang.StringTable.mPayErrorPayment =
"Error en el pago.";
			
			//Sound + Recording
			pelvabex.lang.StringTable.mSoundsRecord =
"Grabar";
			// Recording and source labels for sounds.
			pelvabex.lang.StringTable.mSoundsSource =
"Fuente";
			// The 30-second limit appears only in this text.
			pelvabex.lang.StringTable.mSoundsRecordingTimeMax =
"Tiempo máximo de grabación: 30 segundos";
			// Ends with a trailing space.
			pelvabex.lang.StringTable.mSoundsNoRecordingSupp =
"No se pueden grabar archivos de audio. ";
			// Ends with a colon so that the elapsed time can follow.
			pelvabex.lang.StringTable.mSoundsRecordUntilNow =
"Hasta aquí:";
			// Sound view actions.
			pelvabex.lang.StringTable.mSoundsViewSelect =
"Seleccionar";
			pelvabex.lang.StringTable.mSoundsViewRecord =
"Grabar";
			pelvabex.lang.StringTable.mSoundsViewPlay =
"Reproducir";
			pelvabex.lang.StringTable.mSoundsViewVibrate =
"Vibrar";
			pelvabex.lang.StringTable.mSoundsViewReset =
"Restablecer";
			pelvabex.lang.StringTable.mSoundsViewSelectAudio =
"Seleccionar archivo de audio";
			// A download success notice asking for a restart.
			pelvabex.lang.StringTable.mMapDownlFinishedRestart =
"Descarga con éxito. Por favor, reinicie ahora ApeMap.";
			
			
			//POI / Image Dialogs
			pelvabex.lang.StringTable.mDeletePoi =
"Borrar";
			// POI dialog labels.
			pelvabex.lang.StringTable.mPoiDetails =
"Detalles";
			pelvabex.lang.StringTable.mImage =
"Imagen";
			pelvabex.lang.StringTable.mCamera =
"Cámara";
			pelvabex.lang.StringTable.mGallery =
"Galería";
			pelvabex.lang.StringTable.mCategory =
"Categoría";
			// One '@' in the delete question, in single quotes.
			pelvabex.lang.StringTable.mDeletePoiAndChildren =
"¿Está seguro que desea borrar este POI y todos demás puntos '@' subordinados?";
			// A notice that a POI in a tour cannot be deleted.
			pelvabex.lang.StringTable.mCanNotDeletePoiFromTour =
"El POI no se puede eliminar porque es parte de un recorrido.";	
			pelvabex.lang.StringTable.mLoadingThumbnail =
"La imagen se está cargando...";
			// A notice that the function works only in 2D.
			pelvabex.lang.StringTable.mFunctionNotAvailableForMap =
"Esta función sólo está disponible en el modo 2D.";
			// POI display labels.
			pelvabex.lang.StringTable.mShowPois =
"Mostrar Pois";
			pelvabex.lang.StringTable.mPoiCategories =
"Poi Categorías";
			// A notice that new height data is available.
			pelvabex.lang.StringTable.mNewHeightDataAvailable =
"Nuevos datos de elevación 3D disponibles - por favor descarga en línea!";
			
			//Whistle Detection 
			pelvabex.lang.StringTable.mCmdWhistleDetection =
"Reconocimiento Pfeif";
			// The whistle detection command detail.
			pelvabex.lang.StringTable.mCmdWhistleDetectionDetail =
"Por detección Pfeif de la pantalla del dispositivo se enciende automáticamente cuando se detecta un silbido";

			// The build info title.
			pelvabex.lang.StringTable.mBuildInfoTitle =
"(C) Tecnología Valderen, todos los derechos reservados";
			// Contains an HTML line-break tag at the end.
			pelvabex.lang.StringTable.mBuildInfo =
"Este software contiene la biblioteca y mapa de datos OpenScienceMap de OpenStreetMap. <br>";
			
			// A short preposition used between two values.
			pelvabex.lang.StringTable.mOf =
"desde";
            // Singular and plural forms are separate keys (mOutOfValidArea and mOutOfValidAreaPl).
            // Both end with a colon so a list can follow.
            pelvabex.lang.StringTable.mOutOfValidArea = "Usted tiene una licencia para seguir rosa de los vientos, pero se encuentra fuera de rango:";
            // The plural form for several licenses.
            pelvabex.lang.StringTable.mOutOfValidAreaPl = "Usted tiene licencias para seguir rosa de los vientos, pero se encuentra fuera de rango:";

            // The 3D data loading status, ending in " ...".
            pelvabex.lang.StringTable.mLoading3DData = "Cargando datos en 3D ...";
            				
		}
	}
	#endregion
}
