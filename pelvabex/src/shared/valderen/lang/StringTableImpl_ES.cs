/*
 * Constructing StringTableImpl_ES loads the Spanish interface texts: its constructor writes a
 * literal into each StringTable static field it touches. The fields are grouped by screen area,
 * from general buttons and store texts through settings, GPS, tracks, map commands and statistics
 * to numbered error messages. Nothing is read, tested or computed, so the result does not depend
 * on earlier state. A text read before the constructor runs, or after another language table has
 * overwritten the fields, is not the Spanish one. Many texts are templates whose '@' marks callers
 * fill, fragments that callers join to other text, or string arrays whose entry order carries
 * meaning.
 */
namespace shared.valderen.lang
{
/// <summary>
/// Fills the static fields of StringTable with the Spanish texts. The constructor only assigns, so
/// whichever language table is constructed last decides the texts the interface shows.
/// </summary>
public class StringTableImpl_ES : java.lang.ObjectJava
{
	/// <summary>
	/// Takes no arguments and has no branches, so the statements run top to bottom and each one
	/// replaces a static field. The fields belong to the whole process, so a second instance writes
	/// the same values again. Every array field gets a new array object on each run, though. A
	/// caller that kept a reference to an earlier array still holds that earlier object, not the
	/// one assigned here.
	/// </summary>
	public StringTableImpl_ES()
	{
		// The two 3D licence messages come before the general block. Their position has no effect,
		// because no statement in this constructor reads a field that another statement writes.
		// Any group of assignments can be moved or reordered without changing the final state of
		// the table.
		StringTable.m3D_ApemapProRequired				= "Para la vista en 3D se requiere 'ape@map Pro'.";
		StringTable.m3D_MapLicenseRequired				= "Para el mapa actual se requiere una licencia.";
		
		// Generales.
		StringTable.mLanguage							= "ES";	// Abkürzung
		// Holds the language's full name, written in Spanish, next to the two-letter code assigned
		// just above. The code is the compact form and this is the readable one. The two are
		// independent fields, so changing one does not update the other.
		StringTable.mLanguageName						= "Español";						// Bezeichnung
		StringTable.mLoading 							= "Cargando ...";
		StringTable.mRepeat 							= "Repetición";
		StringTable.mStorageNameInternal 				= "Memoria interna";
		StringTable.mStorageNameSdCard 					= "Tarjeta SD";
		StringTable.mApeMapInfos						= "Información ape@map";
		// Generales "Botones":
		StringTable.mCancel 							= "Cancelar";
		StringTable.mOk 								= "Ok";
		StringTable.mYes								= "Sí";
        StringTable.mNo                                 = "No";
        // With mYes and mNo these give four answer labels for a prompt. 'Más tarde' puts the
        // prompt off and 'No más de mostrar' turns it off. Each is a separate field, so a dialog
        // can use only the labels it needs, and renaming one leaves the others unchanged.
        StringTable.mLater							    = "Más tarde";
        StringTable.mNotShow                            = "No más de mostrar";
		StringTable.mInformation						= "Información";
		StringTable.mError 								= "Error";
		StringTable.mSelect 							= "Seleccionar";
		// The embedded '\n' puts the expected duration on a line of its own. The first line names
		// the search and the second gives the roughly 30-second wait in parentheses. The number is
		// part of the literal, so a change in the real search time needs a matching change in this
		// text.
		StringTable.mSearchGps 							= "Búsqueda de dispositivos GPS\n(Aprox. 30 segundos)";
		StringTable.mNoGpsFound 						= "No se ha encontrado ningún lector de GPS";
		StringTable.mNoGpsSelected						= "No se ha seleccionado ningún lector de GPS";
		// Ends with "error: " and a trailing space so that the failure text can be appended
		// straight after it.
		StringTable.mGpsSearchFailed 					= "La búsqueda de dispositivos GPS ha fallado.\nerror: ";
		// Two-entry on/off choice list. "Activado" comes first, and the same order is used again
		// in mMapCanvas_MapRotationValues.
		StringTable.mBooleanChoices						= new string[] { "Activado", "Desactivado" };
		// Short title for a confirmation dialog. The question on the next line supplies the body,
		// and it ends in '?' so that yes and no labels answer it. The title and the question are
		// separate fields, so other confirmations can reuse this title with a different question.
		StringTable.mConfirm							= "Confirme";
		StringTable.mPropertyReset						= "¿Seguro que quiere restablecer esta propiedad?";
		StringTable.mPropertyResetExitInfo				= "Este cambio requiere un reinicio, ape @ map se terminará automáticamente.";
		StringTable.mPropertyExit						= "Este cambio requiere reiniciar el dispositivo.";
		// Unlike the two restart texts above, which only inform, this one ends with a question
		// after a blank line made of '\n\n'. It fits a dialog whose buttons either close the
		// program now or leave the change pending until the next start.
		StringTable.mPropertyRequiresRestart				= "Los cambios hechos en la configuración sólo tendrán efecto cuando se reinicie ape@map.\n\n¿Desea cerrar ape@map ahora?";
		// The '&quot;' sequence is stored as those six characters. C# string literals do not turn
		// entity references into quote marks, so whether a quote mark appears on screen depends on
		// how the text is displayed. The two '\n' split the message into three lines, and the last
		// one is a question.
		StringTable.mPropertyBluetoothGps				= "El uso de la función GPS Bluetooth ya no se admite en mono @ mapa.\nPor favor, utilice una aplicación de proveedor de GPS de los Objetivos de jugar.\nEs lo que quieren descargar nuestro ( &quot;Proveedor de Bluetooth GPS ') recomendación?";
		StringTable.mEdit                               = "Editar";
		StringTable.mReset                              = "Restablecer";
		StringTable.mExit                               = "Salir";
		StringTable.mExitDetail							= "Al salir de mono @ mapa";
		StringTable.mBack								= "Volver";
		// A single '<' character rather than a word, so the undo control shows a symbol. The label
		// stays one character wide no matter how long the other button texts in this table are.
		StringTable.mUndo								= "<";
		StringTable.mDefault							= "estándar";
		StringTable.mGeoUrlNotSupported					= "¡Esta URL no contiene coordenadas y no es compatible!";
		StringTable.mDemoInfo							= "Está actualmente en modo de demostración, por lo tanto, se muestra el mapa actual Apemap.";
		StringTable.mDemoRemainingDuration				= "Demo-duración";
		StringTable.mDemoUnlock							= "Desbloquear Ahora?";
		// Three parts separated by '\n', with a blank line made from '\n\n' before the closing
		// question. The question to quit anyway stands alone at the end so that the dialog's yes
		// and no buttons answer it directly. A space is left before the '\n' at the end of the
		// second sentence.
		StringTable.mExitDuringTrackRecording			= "Se está trazando una pista.\nSi cierra ape@map, el trazado se interrumpirá y sólo se reanudará cuando inicie ape@maps de nuevo. \n\n¿Desea salir de todos modos?";
		StringTable.mSaveEmptyTrack						= "La pista está vacía";
		StringTable.mClose								= "Cerrar";
		StringTable.mProperties							= "Ajustes";
		StringTable.mPropertiesDetail					= "Introducir los ajustes, de los números de sistema de licencias";
		StringTable.mOpen								= "Abrir";
		StringTable.mSave								= "Guardar";
		StringTable.mDelete								= "Borrar";
		StringTable.mWaiting							= "Espere...";
		StringTable.mImportant							= "Importante";
		StringTable.mCreateDirectory					= "Nueva carpeta";
		StringTable.mExistingDirectory					= "carpeta existente";
		// The plural mEntries and the singular mEntry are separate fields, and neither text holds
		// a number. Code that shows a count chooses the form itself. mDirectory below is a third
		// noun of the same kind for folder items.
		StringTable.mEntries							= "Mensajes";
		StringTable.mEntry								= "entrada";
		StringTable.mDirectory							= "expediente";
		StringTable.mCurrentDirectory					= "Carpeta actual";
		StringTable.mRename								= "Cambiar nombre";
		StringTable.mCopy								= "Copiar";
		StringTable.mCut								= "Cortar";
		StringTable.mPaste								= "Pegar";
		StringTable.mSendFile							= "Enviar";
		StringTable.mSendTo								= "Enviar a ...";
		StringTable.mSendToDetail						= "Enviar con el correo electrónico y otras aplicaciones";
		StringTable.mSend								= "Enviar";
		// Names of the two licence levels: the first field holds the standard version name and the
		// second the full version name. Texts such as mLicenseInfo and mProductInfo nearby are
		// headings, while these two are the values shown under them.
		StringTable.mLicenseS							= "Versión estándar";
		StringTable.mLicenseV							= "Versión completa";
		StringTable.mApemapDir							= "Seleccionar directorio de mapas";
		StringTable.mSearchResult						= "Resultado de la búsqueda";
		StringTable.mSearchResultDetail					= "Se muestra el resultado de la búsqueda letze, búsqueda local o el Tour Buscar";
		StringTable.mSearchTerm							= "Término de búsqueda";
		StringTable.mPCHelp								= "PC / Ayuda";
		StringTable.mPCHelpDetail						= "Ayuda, que conecta a la PC";
		StringTable.mHelp								= "Ayuda";
		StringTable.mAttention							= "Atención";
		StringTable.mIgnore								= "Omitir";
		StringTable.mHint								= "Nota:";
		StringTable.mMemoryCard							= "Tarjeta de memoria";
		StringTable.mDestinationPoint					= "Punto de destino";
		// Ends with a colon and no trailing space, as mHint above does. A distance value placed
		// after it needs its own separating space. If that value is simply appended, 1.2 km would
		// show as 'Distancia:1.2 km'.
		StringTable.mDestinationPointIn					= "Distancia:";
		StringTable.mZoom								= "Ampliar";
		StringTable.mGpsConnection						= "Conexión GPS";
		StringTable.mDifficulty							= "Dificultad";
		StringTable.mAroundCircle						= "Perímetro";
		StringTable.mNoAroundCircle						= "Sin radio de búsqueda";
		StringTable.mAroundPoint						= "Punto del mapa de radio de búsqueda";
		StringTable.mSortAbout							= "Ordenar por";
		StringTable.mOffline							= "Sin conexión";
		StringTable.mSportsType							= "Tipo de deporte";
		StringTable.mSportsTypeMore						= "más deportes";
		// Holds almost the same wording as mInfoNoSat in the map canvas block; only the space
		// before the dots differs. The two are separate fields, so editing one leaves the other as
		// it was. Keep both in step if they must read alike.
		StringTable.mSearchForSatellits					= "Buscando satélite...";
		StringTable.mWithNetwork						= "en la red";
		StringTable.mWithoutNetwork						= "fuera de la red";
		StringTable.mDistance							= "Distancia";
		StringTable.mSearchHasStarted					= "Búsqueda iniciada...";
		StringTable.mLoadTour							= "Cargando recorrido…";
		StringTable.mLoadTrack							= "Cargando pista...";
		StringTable.mGoto								= "Ir a";
		StringTable.mKilometerShort						= "km";
		StringTable.mPreloadHint						= "Para guardar los mapas, haga clic en la flecha situada a la derecha del mapa deseado y seleccione 'Precargar mapa'.";
		StringTable.mOnlineHelp							= "Ayuda en línea";
		// Each map kind that cannot be stored offline has its own sentence here rather than one
		// template with a placeholder for the kind. Adding another such kind means adding another
		// field, and the sentences need not share a grammatical form.
		StringTable.mClearNotUsedMaps                   = "¿Borrar ahora los mapas en línea no utilizados? (NOTA: este proceso puede tardar algún tiempo)";
		StringTable.mTop50MapsNoPreload				    = "Los mapas Top50 no pueden guardarse sin conexión.";
		StringTable.mGoogleMapsNoPreload				= "Google Maps apoyan la línea no salva.";
		StringTable.m3DMapsNoPreload				    = "Los mapas en 3D no pueden guardarse sin conexión.";
		StringTable.mMapNotOpened					    = "El mapa no se ha podido abrir.";
		// Four map type labels. The online 3D label is the online label with 'en 3D' inserted, and
		// only the first two start with a capital. They are single fields rather than an array, so
		// their order here has no meaning for callers.
		StringTable.mTypeMapLicense						= "Mapa con licencia";
		StringTable.mTypeMapOnline						= "Mapa en línea";
		StringTable.mTypeMapOffline						= "mapa offline";
		StringTable.mTypeMapOnline3D					= "Mapa en 3D en línea";
		StringTable.mMapSize							= "Tamaño";
		StringTable.mMapSizeWorldwide					= "Tamaño en todo el mundo";
		StringTable.mMapGroup							= "Grupo de mapas";
		StringTable.mHeightData							= "Datos de elevación";
		StringTable.mMore								= "Más ...";
		StringTable.mShow								= "Mostrar";
		StringTable.mAsTarget							= "Como punto de destino";
		StringTable.mNavigateTo							= "Navegue a";
		StringTable.mLoadMapPart						= "Cargando los mapas";
		StringTable.mPeakfinder							= "Localizador 3D de cumbres";
		StringTable.mPeakfinderDetail					= "Por favor, calibre la brújula haciendo varios movimientos en forma de ocho y luego sostenga el teléfono en posición vertical.";
		// Stuff for Store
		StringTable.mActivate							= "Activar";
		StringTable.mCustomersBought					= "Otros clientes compraron también:";
		StringTable.mProducts							= "Productos";
		StringTable.mLoadProductInfo					= "Cargando información del producto...";
		StringTable.mReactivateProduct					= "Restaurar";
		StringTable.mActivateProduct					= "Activar";
		StringTable.mNewMap                             = "'Guardar tarjeta: Web' versión más reciente mapa bajo";
		StringTable.mStartSetup                         = "la configuración de inicio";
		StringTable.mStartInfo                          = "ape @ map ahora requiere compartir los derechos de acceso para el almacenamiento de mapas de senderismo y navegación.";
		// The '@' takes the number of activations already used. With 3 the sentence ends '... ya
		// activado 3 veces.' The text has exactly one '@', so one value fills it.
		StringTable.mLicenseInvalidMaxBind				= "Activar no es posible ya activado @ veces.";
		StringTable.mLicenseInvalidMaxDuration			= "Habilitar ya no es posible el tiempo vencido.";
		StringTable.mToursearch_Filter					= "filtros";
		StringTable.mToursearch_FilterSort				= "Filtros / Clasificación";
		StringTable.mLicenseInfo						= "Información de licencia";
		StringTable.mProductInfo						= "Información del producto";
		StringTable.mProductDetails						= "Detalles";
		// Ends with a colon and no trailing space. The expiry date is placed after it, and any
		// spacing between label and date has to come from the code that joins them.
		StringTable.mLicenseValidUntil					= "Licencia válida hasta:";
		StringTable.mLocationData						= "Datos de ubicación";
		StringTable.mLocationDataDetails				= "Base de datos / acceso a los datos de ubicación";
		StringTable.mFreeMaps							= "Mapas gratuitos";
		StringTable.mLicMaps							= "Mapas con licencia";
		StringTable.mVtMaps								= "Mapas vectoriales";
		StringTable.mPxMaps								= "Mapas de píxel";
		StringTable.mOnlineMaps							= "Mapas en línea";
		StringTable.mLoadOnlineMaps						= "Cargando mapas en línea";
		StringTable.mNoLicenseForMap					= "No tiene licencia para este mapa.";
		StringTable.mNoApemapProForMap					= "No tiene licencia para ape@map Pro.";
		StringTable.mLowMemForMap						= "Memoria insuficiente para este mapa.";
		StringTable.mIsNoCompleted						= "El mapa no está completo.";
		// Starts with a line break because it is appended after other text and is then followed by
		// the list of maps.
		StringTable.mContainedOfflineMaps				= "\n mapas sin conexión incluidos:";
		StringTable.mFileName							= "Nombre del archivo";
		StringTable.mContinue							= "Continuar";
		StringTable.mMapStartupInfoTMobile 				= "T-Mobile AustrianMap Acción\nEsta tarjeta se puede a la '@' Uso gratuito";
		StringTable.mMapStartupInfoTelering 			= "TeleRing AustrianMap Acción\nEsta tarjeta se puede utilizar libremente @.";
		StringTable.mSearchCoordinates					= "las coordenadas de búsqueda";
		StringTable.mSearchCoordinatesDetails			= "La entrada manual de coordenadas mundo";
		StringTable.mProductTransaction					= "Transacción";
		StringTable.mProductTransactions				= "Transacciones";
		// Both start in lower case and name no subject. They read as the second half of a sentence
		// whose subject, such as a product or transaction name, comes before them. The pair are
		// the success and failure forms of the same report.
		StringTable.mProductTransSuccess				= "restaurado con éxito";
		StringTable.mProductTransNoSuccess				= "no ha sido restaurado";
		// Ends with 'Su código:' and no space. The licence code entry or value follows on the same
		// line. The question and the caption for the code share this one field.
		StringTable.mProdcutYouHaveALicense 			= "¿Tiene una licencia? Su código:";
		StringTable.mProdcutPrice						= "Precio";
		StringTable.mProdcutButtonBuy					= "Comprar";
		StringTable.mProdcutButtonMoreInfo				= "Más información";
		StringTable.mProdcutPriceNotAvailable			= "No está disponible";
		// Carries the same message as mPayErrorKaufInArbeit in the payment block, in different
		// words. They are separate fields, so a wording change in one does not reach the other.
		StringTable.mProductPaymentInProgress			= "Actualmente se está realizando una compra. Por favor, finalice la compra antes de continuar.";
		// Each map product has a short name field and an _Info field. The info texts write the
		// scale as '1: 25.000', with a dot as the thousands separator as is usual in Spanish. At
		// 1:25,000 one centimetre on the map covers 25,000 cm, which is 250 metres on the ground.
		StringTable.mProduct_SwissMap_NW				= "SwissMap Noroeste";
		StringTable.mProduct_SwissMap_NW_Info			= "Mapa de senderismo Suiza 1: 25.000 (Noroeste)";
		StringTable.mProduct_SwissMap_NE				= "SwissMap Noreste";
		StringTable.mProduct_SwissMap_NE_Info			= "Mapa de senderismo Suiza 1: 25.000 (Noreste)";
		StringTable.mProduct_SwissMap_SE				= "SwissMap Sureste";
		StringTable.mProduct_SwissMap_SE_Info			= "Mapa de senderismo Suiza 1: 25.000 (Sureste)";
		StringTable.mProduct_SwissMap_SW				= "SwissMap Suroeste";
		StringTable.mProduct_SwissMap_SW_Info			= "Mapa de senderismo Suiza 1: 25.000 (Suroeste)";
		// The map products from here on use scale 1:50.000. One centimetre on the map then covers
		// 500 metres, twice the ground distance of the 1:25.000 sheets above. Their info texts
		// follow the same name, kind and scale pattern.
		StringTable.mProduct_AustrianMap				= "AustrianMap";
		StringTable.mProduct_AustrianMap_TMobile		= "AustrianMap T-Mobile";
		StringTable.mProduct_AustrianMap_Info			= "Mapa de senderismo Austria 1: 50.000";
		StringTable.mProduct_KompassKorsika				= "Córcega";
		StringTable.mProduct_KompassKorsika_Info		= "Senderismo Mapa de Córcega 1: 50.000";
		StringTable.mProduct_KompassToscana				= "Toscana";
		StringTable.mProduct_KompassToscana_Info		= "Senderismo Mapa de Toscana 1: 50.000";
		StringTable.mProduct_KompassMadeira				= "Madeira";
		StringTable.mProduct_KompassMadeira_Info		= "Senderismo Mapa de Madeira 1: 50.000";

		StringTable.mDay								= "Día";
		StringTable.mMonth								= "Mes";
		StringTable.mShadowtime							= "Tiempo de sombra";
		StringTable.mShadowCalc							= "Cálculo de sombras";
		// The suffix picks the platform wording. The two hints differ only in how the shared link
		// is named: personal hotspot in the first and tethering in the second. The first ends with
		// a trailing space and the second does not.
		StringTable.mFileSyncInfo_iPhone				= "Por favor, inicie ape@map en su PC.\nLa sincronización de datos sólo funciona si su PC y su teléfono móvil están conectados entre sí a través de una conexión WiFi o de un punto de acceso personal. ";
		StringTable.mFileSyncInfo_Android				= "Por favor, inicie ape@map en su PC.\nLa sincronización de datos sólo funciona si su PC y su teléfono móvil están conectados entre sí a través de una conexión WiFi o de anclaje a red.";
		StringTable.mFileDialog_SrcEqDst				= "Los archivos de origen y de destino son idénticos; no es posible insertar.";
		StringTable.mPreloaderNoAvailableMem			= "Hay muy poca memoria disponible.";
		StringTable.mPreloaderAvailableMem				= "Memoria disponible:";
		StringTable.mPreloaderSelectedMapsAvailable		= "Los mapas seleccionados ya están disponibles";
		StringTable.mPreloaderSelectedMapsLoaded		= "Los mapas seleccionados se han cargado con éxito";
		StringTable.mPreloaderSelectedMapsDeleted		= "Mapa borrado";
		// The question is worded so that 'yes' deletes the incomplete data and 'no' keeps it for a
		// later resume, as the parenthesis after the blank line says. Swapping the meaning of the
		// buttons would reverse what the sentence asks.
		StringTable.mPreloaderCanceled					= "La descarga de mapas se ha interrumpido. ¿Deben eliminarse ahora los datos incompletos? \n\n (En caso negativo, la descarga puede continuarse más tarde)";
		
		StringTable.mGpsNotPossibleTitle                = "Nota";
		// The '\n' falls in the middle of the sentence, so the instruction 'active el GPS' starts
		// a second line. The next field gives the per-app form of the same instruction for when
		// the system setting is on but the app lacks permission.
		StringTable.mGpsNotPossibleSystem               = "En los ajustes del sistema \n active el GPS.";
		StringTable.mGpsNotPossibleForApp               = "En los ajustes del sistema permita que ape@map utilice el GPS.";
		StringTable.mGpsNotPossibleError				= "No se pudo determinar su ubicación.\nEn iPhone o iPad es necesario que al encender el GPS haya una conexión de red disponible. El modo avión no puede estar activado.";
		StringTable.mGpsNotPossibleBackground			= "La 'actualización en segundo plano' está desactivada, el trazado de la pista será interrumpido si ape@map está en segundo plano o el bloqueo automático bloquea el teléfono. (Consulte Ajustes; General; Actualización en segundo plano)";
		StringTable.mGpsPowerSaveModeEnabled			= "El modo de ahorro de energía se activa en el móvil, en este modo, el GPS puede tener desviaciones.";
		
		StringTable.mFileDlgTitel						= "Explorador";
		//Warning:
		StringTable.mQuestion							= "Pregunta";
		// '@' stands for the file name and sits inside quotes.
		StringTable.mDeleteFileQuestion					= "¿Seguro que quiere eliminar '@'?";
		//File-Creation Dialog
		StringTable.mDirectoryCreationTitel				= "Generar directorio";
		StringTable.mDirectoryCreationName				= "Nombre";

		// '@' stands for the existing file name.
		StringTable.mOverwriteFileQuestion				= "El archivo '@' ya existe.\n\n¿Desea reemplazarlo?";

		//File-Rename Dialog
		StringTable.mRenameTitle						= "Cambiar nombre";
		StringTable.mRenameName							= "Nuevo nombre";

		// Lizenzverwaltung
		StringTable.mWebLicenseInfo_ActivateProducts	= "Habilitar los siguientes productos: @";
		// Ends with a colon and no list. The names of the imported products are joined after it,
		// and spacing or line breaks between the items come from that joining code, not from this
		// text.
		StringTable.mWebLicenseInfo_ActivateSuccess     = "Con éxito importados:";
		StringTable.mWebLicenseInfo_NoProducts			= "No hay productos seleccionados!";
		// Two '@' placeholders, filled in order: the activated count first, then the allowed
		// maximum. For example "2 de 5".
		StringTable.mWebLicenseInfo_ActivationCount		= "Número de dispositivos activados: @ de @";
		// '@' stands for the date value.
		StringTable.mWebLicenseInfo_ActivationEndDate	= "Activado en un nuevo dispositivo a: @";
		// '@' stands for the licence code.
		StringTable.mWebLicenseInfo_YourCode			= "Lizencode: @";
		
		//Properties
		StringTable.mPropertiesGen   					= "General";
		// One short section title per settings group. The longer one-line summaries for several
		// groups appear further down as the mPropInfo fields, and each title there has a matching
		// summary.
		StringTable.mPropertiesMap          			= "Mapas";
		StringTable.mPropertiesTrack     				= "Pista";
		StringTable.mPropertiesGPS       				= "GPS";
		StringTable.mPropertiesCom       				= "Comunicación";
		StringTable.mPropertiesAll       				= "Todos los ajustes";
		StringTable.mPropertiesPlugins					= "Plugins";
		StringTable.mPropertiesGui						= "Visualización";
		StringTable.mPropertiesProfilSave				= "Guardar perfil";
		StringTable.mPropertiesProfilLoad				= "Cargar perfil";
		StringTable.mPropertiesWholeDisplay				= "Pantalla completa";
		// Two sentences split by '\n'. The second tells the user to restart so the loaded profile
		// takes effect. A new profile's values are therefore not applied immediately, and this
		// text has to state that.
		StringTable.mPropertiesProfilLoadInfo		    = "El perfil se ha cargado correctamente.\nReinicie ahora ape@map para que se apliquen los nuevos cambios.";
		// Ends with 'en:' and no path. The location where the profile was written is appended
		// after the colon, so the message reads as one sentence followed by a path.
		StringTable.mPropertiesProfilSaveInfo 			= "El perfil ha sido guardado con éxito en:";
		StringTable.mPermissionsInfo					= "Esta función requiere 'ape@map Pro'.\n\n¿Desea activarlo ahora?";
		// Three lines separated by '\n', with the required edition's name in quotes on its own
		// middle line. The parenthesised pointer to more information sits on the third line.
		StringTable.mVollversionInfoZoom			    = "Para poder mostrar este nivel de zoom se necesita \n'ape@map Pro'\n(más información en www.mapvendor.example).";
		StringTable.mMissingMapLicense		    		= "Para este mapa necesita una licencia.";
		StringTable.mVersionInfo				    	= "Datos de la versión";
		StringTable.mCurVersion				    		= "versión utilizada";
		StringTable.mCmdMapKey				    		= "llave de tarjeta";
		StringTable.mVersionen						    = "versiones";
		StringTable.mVersion							= "versión";

		//GPS Management
		StringTable.mGpsReaderInfo					= "Guarda el último dispositivo GPS utilizado con éxito.\nSi restablece esta propiedad, tendrán que buscarse nuevos dispositivos GPS durante la próxima conexión.";
		StringTable.mGpsSearchInfo					= "Buscando dispositivos GPS...";
		StringTable.mGpsConnectFailed				= "La conexión con el GPS ha fallado";

		// Map
		StringTable.mMapInvalidDescriptors			= "Se han encontrado uno o varios Mapdescriptor(s) erróneos. ";
        StringTable.mMapGpsPosOutOfMap				= "Posición GPS fuera del mapa.";
				
		StringTable.mPropGpsSource      				= "Fuente GPS";
		StringTable.mPropGpsSourceInfo  				= "Especifica qué conexión de GPS se debe utilizar.";
		// Choice list for the GPS source. mPropGpsSourceValues2 below repeats these two entries in
		// the same order and adds a third, so the first two keep the same position in both lists.
		StringTable.mPropGpsSourceValues  				= new string[] {"GPS", "Bluetooth_GPS" };
		StringTable.mPropGpsSourceValues2  				= new string[] {"GPS", "Bluetooth_GPS", "HGE-100" };
		
		StringTable.mPropDisplayOrientation      		= "Orientación de la pantalla";
		StringTable.mPropDisplayOrientationInfo  		= "Especifica si se utiliza la pantalla en formato vertical u horizontal. Seleccionando 'sensor', la orientación se ajusta automáticamente a la posición del teléfono móvil.";
		// The same three labels, in the same order, are assigned one by one in
		// mPropDisplayOrient_Portait/_Land/_Sensor.
		StringTable.mPropDisplayOrientationValues  		= new string[] {"Vertical", "Horizontal", "Sensor" };
		
		// The help text on the next line ends with two trailing spaces. These, like the trailing
		// spaces on several other help texts in this table, are part of the stored value and reach
		// any code that measures or compares the text.
		StringTable.mPropAGpsAllowed					= "GPS asistido";
		StringTable.mPropAGpsAllowedInfo				= "Con el GPS asistido se establecerá una conexión a Internet (siempre que esté disponible) para acelerar la búsqueda de la ubicación actual. Esto puede generar costes en función de su contrato de teléfono móvil.  ";
		
		StringTable.mPropLocalDist						= "Cálculo de la distancia local";
		StringTable.mPropLocalDistInfo					= "Solución para el cálculo incorrecto de la distancia en el sistema operativo móvil o en el firmware";
		
		StringTable.mPropTrackPrePath					= "dedo del pie de pista";
		StringTable.mPropTrackPrePathInfo				= "Activar / desactivar Trackvorspur";

		// The help text in mPropTrackNavigationArrowInfo quotes the first two labels word for
		// word, so changing either label means changing that help text too.
		StringTable.mPropTrackNavigation				= new string[] {"Activado", "Activado (con retícula)", "Desactivado"};
		StringTable.mPropTrackNavigationArrow			= "Flecha de navegación de la pista";
		// The help text quotes 'Activado' and 'Activado (con retícula)' from the three-entry array
		// above. The third entry, 'Desactivado', needs no explanation, so the text describes only
		// the first two positions.
		StringTable.mPropTrackNavigationArrowInfo		= "Con 'Activado', si ha abierto una pista y su posición actual se encuentra cerca de la pista, se mostrará en lugar de la retícula la “flecha de navegación de la pista”. Con 'Activado (con retícula)' aparecerá además la 'flecha de navegación de la pista'";
		
		StringTable.mPropUseCompass						= "Usar la brújula";
		StringTable.mPropUseCompassInfo					= "Si está activada, la brújula magnética de su teléfono se utilizará siempre que usted no esté en movimiento.  Reconocerá que la brújula magnética se está usando cuando la flecha de dirección de la brújula parpadee en verde claro en vez de en azul. ";
		
		StringTable.mPropPerspective					= "Vista en perspectiva";
		// Two perspective options, with the full 3D view at position 0 and 2.5D at position 1. A
		// caller that picks a label by position gets '3D' for 0 and '2.5D' for 1.
		StringTable.mPropPerspectiveValues				= new string[] {"3D", "2.5D"};

        // The 3D cache title and its detail line form a pair. The detail states the benefit of the
        // setting, a fast switch to 3D maps, rather than describing what the cache stores.
        StringTable.mPropCache							= "Caché de los mapa en 3D";
        StringTable.mPropCacheDetail					= "El cambio a mapas en 3D es muy rápido";

		// The label states the allowed range of 50 to 200 percent. For example 100 leaves heights
		// unchanged and 200 doubles them.
		StringTable.mPropHeightFactor					= "Factor altitud en % (50-200)";
		StringTable.mPropHeightFactorDetails			= "Con esto se puede cambiar la altura de la montaña artificialmente";

		StringTable.mProp3DBeta							= "Beta 3D";
		StringTable.mProp3DBetaDetails					= "Activar el 3D para móviles (poco potentes). La función no está garantizada, puede provocar un fallo general en la aplicación.";

		StringTable.mPropShadowDist						= "Distancia de la sombra reducida";
		StringTable.mPropShadowDistDetails				= "Distancia de la sombra reducida para un rendimiento de representación más alto";
		
		// The overview frame-rate label, the single help text and the navigation label are
		// assigned in that order. Only one help field, mPropFPS3dDetails, is written for both
		// frame-rate settings, so its wording has to suit both.
		StringTable.mPropFPS3dNormal					= "Fotogramas/segundo (visión general)";
		StringTable.mPropFPS3dDetails					= "El número de fotogramas/segundo puede reducirse para un mejor rendimiento de la batería";
		StringTable.mPropFPS3dNavigation				= "Fotogramas/segundo (navegación)";
		
		StringTable.mPropClearLicenses					= "Eliminar de licencias del teléfono";
		
        // Ends with a trailing space, which is part of the stored value. The text explains that a
        // map that is not activated is only preloaded and can be activated later without a new
        // download.
        StringTable.mInfoLicenses                       = "Si no se activa, el mapa del recorrido sólo se precargará. Puede activarlo más tarde sin necesidad de volver a descargarlo. Una vista detallada del mapa sólo es posible después de haberlo activado. ";

		// Title and help for keeping the screen lit. The three-entry level list after them gives
		// the choices, with off at position 0 and 100% at position 2.
		StringTable.mPropDisplayLight					= "Iluminación constante";
		StringTable.mPropDisplayLightInfo				= "Si se activa, la iluminación de la pantalla se mantiene siempre que ape@map esté en primer plano. Esto aumenta, sin embargo, el consumo de batería considerablemente.";
		// Three levels in rising order, from off to 100%.
		StringTable.mPropDisplayLightLevels				= new string[] {"Desactivado", "50%", "100%"};

		StringTable.mPropWidgetHeight					= "Barra de herramientas Altura";
		// The help text names the quarter first, while the choice list below puts a third of the
		// screen first. Position 0 therefore means 1/3 and position 1 means 1/4.
		StringTable.mPropWidgetHeightInfo				= "Indica la altura relativa a la altura de la pantalla (1/4 o 1/3) de la barra de herramientas.";
		// The labels name the same two fractions, 1/4 and 1/3, that the help text above mentions.
		StringTable.mPropWidgetHeightLevels				= new string[] {"1/3 de la pantalla", "1/4 de la pantalla"};
		
		StringTable.mPropCoordinateFormat				= "Formato de coordenadas";
		StringTable.mPropCoordinateFormatInfo			= "Establece el formato de coordenadas GPS por defecto para la visualización de coordenadas.";
		
		// The help text describes an additive offset. As it puts it, a correction of 20 with a GPS
		// altitude of 1500 m gives 1520 m, and a negative value lowers the shown altitude by the
		// same amount.
		StringTable.mPropAltAdjustment					= "Corrección de la altura";
		StringTable.mPropAltAdjustmentInfo				= "Este valor se añadirá al valor de altitud suministrado por el GPS. Esto le permite corregir una desviación permanente del valor de la altura de su GPS.";
		// The help text on the next line quotes three option names: 'GPS', 'Modelo de altura' and
		// 'Presión de aire'. Those names are written only inside this text, so they have to be
		// kept in step with the labels the setting shows.
		StringTable.mPropAltitudeSource					= "Determinar los valores de altura";
		StringTable.mPropAltitudeSourceInfo				= "Establece cómo se determinan los valores de altura. Con la opción 'GPS' se utiliza el valor de altura del GPS. Activando 'Modelo de altura' se utilizará el valor del modelo de altura. Activando 'Presión de aire' la altura estará determinada por el altímetro barométrico.";
		// The filter title and help are followed by four strength labels, each a field of its own
		// rather than an array entry. They run from no filter through light and strong to very
		// strong.
		StringTable.mPropAltitudeFilter					= "Filtro de altura";
		StringTable.mPropAltitudeFilterInfo				= "Determina cómo se filtran los valores de altura. Con un filtro fuerte se suprimirán por un lado mejor los valores erráticos, mientras que por otro no se registrarán las pequeñas variaciones de nivel.";
		StringTable.mPropAltFilterNo					= "Sin filtros";
		StringTable.mPropAltFilterEasy					= "Filtro leve";
		StringTable.mPropAltFilterStrong				= "Filtro fuerte";
		StringTable.mPropAltFilterVeryStrong			= "Filtro muy fuerte";
		
        // Track
		StringTable.mPropTrackRecordIntervallSeconds		= "Punto de seguimiento de la pista cada XX segundos";
		// Quotes the title of mPropTrackRecordIntervallMeters, so keep it in step with that label.
		StringTable.mPropTrackRecordIntervallSecondsInfo	= "El siguiente punto de la pista se registrará por lo menos en este intervalo de tiempo, siempre que el valor de la distancia establecido previamente en “Punto de seguimiento de la pista cada XX metros' no haya sido sobrepasado. ";
		// The metres interval named here is the one quoted by title in the seconds help text
		// above. The 'XX' stays in the label as written and refers to the value being edited; it
		// is not a placeholder that gets filled in.
		StringTable.mPropTrackRecordIntervallMeters			= "Punto de seguimiento de la pista cada XX metros";
		StringTable.mPropTrackRecordIntervallMetersInfo		= "El siguiente punto de la pista se registrará como más tarde, cuando se alcance esta distancia";
		StringTable.mPropTrackAutosavePoints				= "Intervalo de autoguardado";
		// Per this help text, a setting of 100 saves the track after every 100 new points. The
		// text ends with a trailing space that is part of the stored value.
		StringTable.mPropTrackAutosavePointsInfo			= "La pista se guardará automáticamente cada vez que se alcance el número de nuevos puntos de la pista establecidos. ";

		StringTable.mPropAutoTrackLength		    = "Longitud del trazado en puntos";
		StringTable.mPropAutoTrackLengthInfo	    = "Para una mejor orientación, se mostrará también la última parte de su movimiento en el mapa aunque no esté trazando ninguna pista. Esto se llama en ape@map recorrido. El trazado contiene como máximo este número de puntos registrados. Durante el registro de los puntos del trazado se aplican los mismos criterios y parámetros que para el registro de la pista.";
		StringTable.mPropAutoTrackMode		    = "Mostrar el trazado";
		// Points to the label of mPropAutoTrackLength by its text, so keep the two in step.
		StringTable.mPropAutoTrackModeInfo	    = "Establece las condiciones en las que debe mostrarse el 'trazado'. (Puede encontrar una definición del término 'trazado' en la ayuda de la propiedad 'Longitud del trazado en puntos'.";
		// Three display modes ordered from never to always.
		StringTable.mPropAutoTrackMode_Modes    = new string[] 	{	"Nunca",
																	"Si no hay ninguna pista",
																	"Siempre"
																};
		// The help text fixes the delay at 16 seconds without user input. That number is part of
		// the literal, so any change in the real delay needs this text changed as well.
		StringTable.mPropGpsAutoPosition			= "Posición automática";
		StringTable.mPropGpsAutoPositionInfo		= "Si está activada, la retícula se activará después de 16 segundos sin interacción del usuario y el mapa se ajustará a la posición actual. ";

		StringTable.mPropSpecialAltFilter			= "filtro de altitud Android";
		StringTable.mPropSpecialAltFilterInfo		= "En algunos teléfonos Android, hay un error en los valores de altura, este filtro intenta corregir la";
		// The title ends with a trailing space, while its help text on the next line does not.
		// Both values are stored exactly as written.
		StringTable.mPropInfoPaneShowPosition		= "Información de la posición en el panel de información ";
		StringTable.mPropInfoPaneShowPositionInfo	= "Con esto puede visualizar fácilmente la posición actual en el panel de información.";
        
        StringTable.mPropTrackDir						= "Trackverzeichenis App / apemap";
        StringTable.mPropTrackDirInfo					= "En apemap usamos el directorio 'apemap / tracks', que también se conserva durante la desinstalación. Para la aplicación utilizamos el directorio de la aplicación.";
        // Position 0 is the app's own directory and position 1 the shared directory. The help text
        // above describes the same two cases in the opposite order, shared directory first.
        StringTable.mPropTrackDirMode					= new string[] {"aplicación", "apemap"};
        StringTable.mPropNewTrackDir					= "Nueva señal de pista";

		StringTable.mPropTrackFilter					= "Filtrar pista";
		StringTable.mPropTrackFilterInfo				= "El filtro elimina los puntos erróneos al trazar una pista. En los dispositivos con GPS de baja calidad puede que se descarten demasiados puntos, de modo que puede ser útil desactivar el filtro.";

        StringTable.mPropTrackStart                     = "Utilice una nueva pista en el reinicio";
        StringTable.mPropTrackStartInfo                 = "Se crea una nueva pista en el arranque cuando cierre fue una pista en Aufzeichnug";
        //Reticle-Konfiguration
        StringTable.mPropCentralPoint					= "Punto central";
		StringTable.mPropCentralPointInfo				= "Establece el modo para el punto en la posición actual.";
		StringTable.mPropDirectionPointer				= "Puntero de dirección";
		StringTable.mPropDirectionPointerInfo			= "Establece el modo para el puntero de dirección (flecha naranja en el centro).";
		StringTable.mPropCompass						= "Puntero de dirección (brújula)";
		StringTable.mPropCompassInfo					= "Establece el modo para el puntero de dirección de la brújula (flecha triangular naranja en el limbo de la brújula).";
        //Reticle-Ende
        StringTable.mPropAltAdjusment                   = "Ajuste de la altura";
        StringTable.mPropUseNMS							= "Usar NMS";
		StringTable.mPropUseNMSInfo						= "NMS significa (N)avigation (M)essage (S)ystem por sus siglas en inglés y se trata de mensajes SMS que contienen coordenadas espaciales. Así se pueden enviar fácilmente mensajes con la posición para, por ejemplo, comunicar su posición a alguien. ";
		
		StringTable.mPropUsePIM							= "Utilizar los contactos propios";
		StringTable.mPropUsePIMInfo						= "Con ello tiene la posibilidad de elegir como destinatario de su NMS a un contacto de su lista. ";

		StringTable.mPropSyncPIM						= "Sincronizar Mis contactos";
		StringTable.mPropSyncPIMInfo					= "En algunos teléfonos el acceso a los contactos es muy lento. En este caso, es útil que ape@map seleccione sus contactos y los guarde en la memoria intermedia para facilitar un acceso más rápido. Los datos sólo se almacenan en el teléfono y de forma cifrada.";
		
		StringTable.mPropMinItemHeight					= "Altura mínima de los elementos del menú";
		StringTable.mPropMinItemHeightInfo				= "Determina la altura mínima de los puntos del menú. Los elementos son siempre al menos tan grandes como se indica aquí; para presionar levemente el elemento puede ser útil aumentar la altura de los elementos.";

		// Holds the same title as mPropDisplayOrientation. The three single-label fields after it
		// follow. These fields are independent of the earlier ones, so each copy must be edited
		// separately for a wording change.
		StringTable.mPropDisplayOrient					= "Orientación de la pantalla";
		StringTable.mPropDisplayOrient_Portait			= "Vertical";
		StringTable.mPropDisplayOrient_Land				= "Horizontal";
		StringTable.mPropDisplayOrient_Sensor			= "Sensor";
		
		StringTable.mPropCurItemBold					= "Elementos actuales del menú en negrita";
		StringTable.mPropCurItemBoldInfo				= "Si está activado, el texto del elemento actual del menú se mostrará en negrita.";

		StringTable.mPropTrackPenSize					= "Grosor de la línea de la pista";
		StringTable.mPropTrackPenSizeInfo				= "Grosor de línea para la representación de pista (y del trazado).";

		StringTable.mPropNavigationPointerSize			= "Tamaño del puntero";
		StringTable.mPropNavigationPointerSizeInfo		= "Tamaño de las flechas de navegación.";

		StringTable.mPropNavigationPointSize			= "Tamaño del punto central";
		StringTable.mPropNavigationPointSizeInfo		= "Tamaño del punto central.";
		
		StringTable.mPropNavigationPoiSize			    = "Poigrösse";
		StringTable.mPropNavigationPoiSizeInfo			= "Tamaño de la PDI.";
		
		// One-line summaries for settings groups. A trailing '...' marks a group that holds more
		// than the items named. Only the first several summaries and the display summary end with
		// it, while the others name a single item.
		StringTable.mPropInfoMap						= "Representación, puntero de dirección, cambio de mapas, ...";
		StringTable.mPropInfoTrack						= "Representación, distancia, trazado, almacenamiento, puntero de navegación, señalización, ...";
		StringTable.mPropInfoWayPoints					= "Radio de búsqueda, distancia de balizas";
		StringTable.mPropInfoGPS						= "Fuente GPS (interna, Bluetooth), corrección de la altitud, A-GPS, ...";
        StringTable.mPropInfo3D							= "Mapa en 3D, representación, caché ";
		StringTable.mPropInfoPath						= "Ruta del directorio de trabajo";
		StringTable.mPropInfoNavMsg						= "Mensajes de navegación, ...";
		StringTable.mPropInfoSounds						= "Establecimiento de los sonidos utilizados";
		StringTable.mPropInfoDisplay					= "Orientación de la pantalla, iluminación, color, ...";
		StringTable.mPropInfoStatistic					= "Tamaño, sexo, edad, peso, ...";

		StringTable.mPropStatisticCaloriesTitle			= "Datos personales";
        // Pen sizes ordered from thinnest to thickest.
        StringTable.mPropTrackPenSizeOptions            = new string[] { "Estrecho", "Normal", "Grueso", "Muy grueso"};
        // Point sizes ordered from normal to largest.
        StringTable.mPropTrackPointSizeOptions          = new string[] { "Normal", "Grande", "Muy grande"};
        // POI sizes ordered from smallest to largest.
        StringTable.mPropPoiSizeOptions                 = new string[] { "Mezquino", "Normalidad", "Gran"};

        // Each colour setting has a title and an info field. The info texts name what the colour
        // marks: the open track, the course arrow, the trace, the centre point and the navigation
        // pointer.
        StringTable.mPropTrackColor						= "Color de la pista";
		StringTable.mPropTrackColorInfo					= "Color con el que se marca la pista actualmente abierta en el mapa.";
        
        StringTable.mPropCourseColor					= "Color de golf";
		StringTable.mPropCourseColorInfo				= "Color con el curso se ilustrará mediante una flecha.";
        
		StringTable.mPropSpurColor						= "Color del trazado";
		StringTable.mPropSpurColorInfo					= "Color con el que se marca el trazado o la pista actualmente trazada en el mapa.";

		StringTable.mPropPointColor						= "Color del punto de posición";
		StringTable.mPropPointColorInfo					= "Color con el que se marca el punto central en el mapa.";

		StringTable.mPropNavigationPointerColor			= "Color del puntero";
		StringTable.mPropNavigationPointerColorInfo		= "Color del puntero de navegación.";

		StringTable.mPropWhistle					    = "Tuberías pantalla de activación";
		StringTable.mPropWhistleInfo					= "Cuando la pantalla por orden Pfeif se volvió eingesaltet.";
		StringTable.mWhistleDetectionOn					= "Detección Pfeif encendido.";
		
		StringTable.mPropMapNext						= "Cambio de mapa automático";
		StringTable.mPropMapNextInfo					= "Cambia automáticamente el mapa si el actual llega a su límite y hay otro disponible que cubra la región. ";

		StringTable.mPropGpsDeactBack					= "Desactivar el GPS en segundo plano";
		StringTable.mPropGpsDeactBackInfo				= "Si se activa, el GPS se apagará cuando inicie ape@map en segundo plano, siempre que no se esté trazando ninguna pista y no haya estadísticas en funcionamiento. Con ello se reduce el consumo de energía, pero puede causar que tarde unos segundos en encontrar la posición actual cuando traiga ape@map de nuevo al primer plano.";
		
		StringTable.mPropNmeaLog						= "Registro del GPS";
		// The file name 'nmea.log' is shown to the user exactly as written inside this text. If
		// the log file's name changes elsewhere, this message does not follow on its own.
		StringTable.mPropNmeaLogInfo					= "Se utiliza para analizar los errores del GPS. Todos los datos que envía el GPS se registran en el archivo 'nmea.log'.";

		StringTable.mPropHW								= "Apemap almacenamiento y hardware";
        StringTable.mPropUseHW                          = "Usar hardware";
        StringTable.mPropUseHWInfo                      = "La detección de hardware es necesaria para licencias o tarjetas antiguas en algunos casos y consulta el IMEI";
        
		// Sounds Dialog
		StringTable.SoundViewTitle						= "Sonidos";
		// Each sound event has a Name and a Description field, and the three pairs after this one
		// share that pattern. The last two fields in the group are the start and stop labels for
		// recording.
		StringTable.SoundGpsSignalAvailableName			= "Señal GPS disponible";
		StringTable.SoundGpsSignalAvailableDescription	= "Sonará cuando la señal GPS esté disponible (también después de interrupciones temporales)";
		StringTable.SoundGpsSignalLostName				= "Señal GPS perdida";
		StringTable.SoundGpsSignalLostDescription		= "Sonará cuando la señal GPS ya no esté disponible.";
		StringTable.SoundTrackLostName					= "Pista perdida";
		StringTable.SoundTrackLostDescription			= "Sonará cuando se aleje demasiado de la pista. (Consulte la configuración 'cero' en Pistas)";
		StringTable.SoundNmsReceivedName				= "NMS recibido";
		StringTable.SoundNmsReceivedDescription			= "Sonará cuando reciba un nuevo NMS.";
		StringTable.SoundRecordStart					= "Comenzar";
		StringTable.SoundRecordStop						= "Detener";
		
		// Coordinate box
		StringTable.mCoordinateItemTitel					= "Introducir coordenadas";

		// Color
		StringTable.mColorMagenta							= "Magenta";
		// Colour names, one field each, listed after the magenta entry above. The 'Menú' entry at
		// the end is a menu label rather than a colour. It shares the group because it is used
		// next to the colour choices.
		StringTable.mColorRed								= "Rojo";
		StringTable.mColorBlue								= "Azul";
		StringTable.mColorGreen								= "Verde";
		StringTable.mColorYellow							= "Amarillo";
		StringTable.mColorOrange							= "Naranja";
		StringTable.mColorBlack								= "Negro";
		StringTable.mColorWhite								= "Blanco";
		StringTable.mColorTuerkis							= "Turquesa";
		StringTable.mColorTuerkisLight						= "Celeste claro";
		StringTable.mColorYellowGreen						= "Amarillo limón";
		StringTable.mColorLila								= "Púrpura";
		StringTable.mColorDarkBlue							= "Dark Blue";
		StringTable.mColorMenu								= "Menú";

		StringTable.mColorSelectionTitle					= "Elegir color";
		StringTable.mColorComposeTitle						= "Definir color";
		StringTable.mColorCurrent							= "Color actual";
		StringTable.mColorName								= "Nombre del color";
		StringTable.mColorNewName							= "Nuevo color";

		// Map Canvas (Grafische Oberfläche)
		StringTable.mInfoPaneLine1								= "Barra de información 1";
		StringTable.mInfoPaneLine2								= "Barra de información 2";
		StringTable.mInfoNoSat									= "Buscando satélite ...";
		StringTable.mInfoNoSatPermanent							= "El GPS está desactivado en el teléfono móvil.";
		// Two lines split by '\n'. The second ends with the word 'como' and nothing after it. A
		// track name appended directly would touch that word, so the spacing has to be added when
		// the name is joined.
		StringTable.mTrackSavedInfo								= "El trazado de la pista ha terminado.\nPista guardada como";
		StringTable.mTrackNameAutoTitle							= "Elegir nombre para la pista";
		// Three naming modes for automatic track names: date only, the address of the current map
		// position, and date plus address. The title for this choice is the field just above.
		StringTable.mTrackNameInfoDefault						= "Sólo fecha";
		StringTable.mTrackNameInfoAddress						= "Dirección actual de la posición del mapa en el momento";
		StringTable.mTrackNameInfoAddressWithDate				= "Fecha + dirección actual";
		
		// Kommandozeilen
		StringTable.mCmdMaps									= "Mapas";
		StringTable.mCmdGps										= "GPS";
		StringTable.mCmdGpsDetail								= "GPS, la información de estado activado / desactivado avanzado GPS";
		StringTable.mCmdTracks									= "Gestión de pistas";

		StringTable.mCmdDest									= "Establecer el punto de destino";
		StringTable.mCmdDestDetail								= "Establece la posición actual en el mapa como punto de destino";
		StringTable.mCmdClearDest								= "Eliminar punto de destino";
		StringTable.mCmdClearDestDetail							= "Elimina las últimas leyes de punto final";

		// The detail text notes that the search works both online and offline once local location
		// databases have been downloaded. mCmdSearchOptions is a separate, lower-case label for
		// the options entry.
		StringTable.mCmdSearch									= "Buscar";
		StringTable.mCmdSearchDetail							= "Buscar un lugar por su nombre. Esto puede hacerse tanto en línea (red) como sin conexión si se han descargado bases de datos de localización locales.";
		StringTable.mCmdSearchOptions							= "opciones de búsqueda";
		
		StringTable.mCmdNavMsgs									= "Gestión de NMS";
		StringTable.mCmdNavMsgsDetail							= "NMS y la gestión de las plantillas";

		
		// Open, operate on and close form a sequence around the currently open track.
		// mCmdTrackOperationsDetail gives a short context phrase, while the open and close details
		// each describe a single action.
		StringTable.mCmdOpenTrack								= "Abrir pista";
		StringTable.mCmdOpenTrackDetail							= "Abre una pista existente.";
		StringTable.mCmdTrackOperations							= "operaciones de pista";
		StringTable.mCmdTrackOperationsDetail					= "Con la pista abierta.";
		StringTable.mCmdCloseTrack								= "Cerrar pista";
		StringTable.mCmdCloseTrackDetail						= "Cierra la pista actualmente abierta.";
		
		StringTable.mCmdNavToCoord								= "Navegar hacia coordenada";
		StringTable.mCmdNavToCoordDetail						= "Se puede insertar una coordenada que se establecerá como punto de destino.";
		StringTable.mCmdSearchTour								= "Buscar ruta";
		
		StringTable.mCmdCloseMap								= "Cerrar mapa";
		StringTable.mCmdAbout									= "Acerca de ape@map";
		
		StringTable.mCmdEditTrack								= "Editar pista";
		StringTable.mCmdEditTrackDetail							= "Inicia la modalidad de caracteres para una pista existente.";
		
		StringTable.mCmdClearLicenses							= "Eliminar licencias";
		
		StringTable.mCmdSpurReset								= "Restablecer trazado";

        
		// The record detail says the command jumps straight to the recording window in the upper
		// half of the screen. mCmdContinueTrack, two fields below, starts with 'O' ('or') and
		// offers the alternative of continuing the earlier track.
		StringTable.mCmdRecordTrack								= "Trazar una pista";
		StringTable.mCmdRecordTrackDetail						= "Salta inmediatamente a la ventana trazar una pista (mitad superior de la pantalla)";
		StringTable.mCmdContinueTrack							= "O continuar con la antigua pista";
		StringTable.mCmdStepTrack								= "Selección activada/desactivada";
		
		StringTable.mCmdAddPoint								= "Añadir baliza";
		StringTable.mCmdAddPointInfo							= "Añadir un nuevo punto de referencia";
		
		// Holds the same text as mHelpSendError in the help block. The two fields are separate, so
		// changing the command label does not change the help entry.
		StringTable.mCmdSendLog									= "Enviar archivo de error";
		StringTable.mCmdLoadMaps								= "Cargar mapas";
		
        StringTable.mCmdHistory                                 = "Historial";
        // The text for an empty history list sits between the history title and its detail. It is
        // a full sentence ending in a full stop, unlike the title labels around it.
        StringTable.mCmdHistoryNoEntries                        = "La historia está vacía.";
        StringTable.mCmdHistoryDetail                           = "Recientemente buscado ubicaciones, rutas, posiciones";
        StringTable.mCmdHistoryDelete                           = "Eliminar todo el historial";

		StringTable.mCmdSucheErweitert							= "Búsqueda avanzada";
		StringTable.mCmdSucheLokal								= "Buscar de forma local (sin red)";
		StringTable.mCmdSucheOnline								= "Búsqueda en línea (con alimentación)";
		StringTable.mCmdSuchePk2								= "En paquete de la tarjeta";
		
		StringTable.mCmdNavigateToStart							= "Navegar hasta el punto de partida";
		StringTable.mCmdNavigateToStartDetail					= "Iniciado una aplicación de navegación con el punto de inicio de las pistas abiertas";

		StringTable.mCmdPreload					              = "Guardar";
		StringTable.mCmdBookmark					            = "favoritos";
		StringTable.mCmdBookmarkDetail					      = "sus favoritos";
		StringTable.mAddBookmark					            = "Añadir a favoritos";
		StringTable.mAddBookmarkDetak				          = "Añade la entrada a sus Favoritos";
		StringTable.mBookMarkRootFolder				        = "No hay ninguna carpeta (Arriba)";
		StringTable.mCmdOpenMapShortcut				        = "Tarjeta de comando rápido";
		StringTable.mCmdAsOpenMapShortcut              = "como comando rápido";
		StringTable.mMyWaypoints				               = "Mis waypoints";
		StringTable.mCmdMapScale				               = "Escala de los mapas";
		StringTable.mCmdKarteSpeichernTitle				     = "Descarga Mapas / Lugares de Datos";
		StringTable.mCmdAktualisieren				           = "Actualizar ";
		StringTable.mCmdKarteSpeichernWeb				       = "Guardar mapa: Web";
		StringTable.mCmdKarteSpeichernWebDetail				 = "Descargar mapas a través de sitios web de total de la tarjeta o enlaces a mapas web (OSM, Open Topo, ...)";
		StringTable.mCmdKarteSpeichernGesamt				   = "Guardar mapa: total";
		StringTable.mCmdKarteSpeichernGesamtDetail				= "La descarga de grandes áreas predefinidas mapa (Austria, Alemania 1/4)";
		StringTable.mCmdKarteSpeichern				            = "Guardar mapa: área";
		StringTable.mCmdKarteSpeichernDetail				    = "Descarga un área definida por el usuario de la tarjeta actual, máx. 10.000 m²";
		StringTable.mCmdKarteLoeschenArea				        = "Borrar mapa: área";
		StringTable.mCmdKarteLoeschenAreaDetail				    = "La eliminación de un área definida por el usuario del mapa actual";
		// The delete-map label is the plain form of the area delete above it. The cache label that
		// follows is a separate action. Neither has a Detail field in this block.
		StringTable.mCmdKarteLoeschen				        = "Borrar mapa";
		StringTable.mCmdCacheLoeschen				        = "Borrar caché";
    StringTable.mCmdAddToGroup                  = "Añadir al grupo";
		StringTable.mCmdRemoveFromGroup				   = "Eliminar del grupo";
		StringTable.mCmdRemoveGroup				      = "Eliminar grupo";
		StringTable.mCmdRemoveAllGroups				   = "Eliminar todos los grupos";
		StringTable.mCmdKarteTrackSpeichern				   = "Guardar mapa: pista";
		StringTable.mCmdKarteTrackSpeichernDetail				= "Descargar el mapa alrededor de la pista actualmente abierto.";
		StringTable.mCmdOrtsdatenSpeichern				     = "Guardar los datos de ubicación";
		StringTable.mCmdOrtsdatenSpeichernDetail				= "La descarga de datos espaciales para la línea de búsqueda local.";

		StringTable.mMapAdd                                 = "añadir";
		StringTable.mMapAddDescription                      = "Agrega más cartas";
		StringTable.mMapAddOnlineMap                        = "Agregar mapa externo";
		StringTable.mMapAddOnlineMapDescription             = "Tarjetas externas adicionales";
		StringTable.mMapAddOfflineMap                       = "Agregar paquete de tarjeta";
		StringTable.mMapAddOfflineMapDescription            = "Descargar paquetes de mapas";
		StringTable.mMapAddVectorMap                        = "Agregar mapa vectorial";
		StringTable.mMapAddVectorMapDescription             = "Descargar mapa vectorial";
        StringTable.mMapUpdate                              = "El mapa se está actualizando ...";
        StringTable.mExternalLicenceImported                = "La licencia externa ha sido importada.";
        
		// Group titles for command menus, some followed by a Detail field. The 3D and vector style
		// entries after them each have a label and a detail that names the colouring or style
		// used.
		StringTable.mCmdGrpSonstige				   = "Otros comandos";
		StringTable.mCmdGrpWegpunkt				   = "Instrucciones de balizas";
		StringTable.mCmdGrpWegpunktDetail				 = "Detalles de balizas";
		StringTable.mCmdGrpTrack				 = "Instrucciones de pista";
		StringTable.mCmdGrpTrackDetail				 = "Detalles de pista";
		StringTable.mCmdGrpSearch				 = "Instrucciones de búsqueda";
		StringTable.mCmdGrp3D				 = "Instrucciones 3D";
		StringTable.mCmdGrpVTM				 = "Instrucciones vectoriales";
		StringTable.mCmdGrpTrackOps				 = "seguimiento de pedidos";
		StringTable.mCmdGrpTrackOpsDetail				= "Varios comandos de pista";
		// The 3D group and the vector group each have a 'Normal' entry. The two fields hold the
		// same word but belong to different menus, so changing one leaves the other as it was.
		StringTable.mCmd3DOpsNormal				 = "Normal";
		StringTable.mCmd3DOpsNormalDetail				= "Estilo de mapa 3D estándar";
		StringTable.mCmd3DOpsSteigung				 = "Pendientes";
		StringTable.mCmd3DOpsSteigungDetail				= "Pendiente en colores";
		StringTable.mCmd3DOpsSchatten				= "Sombra";
		StringTable.mCmd3DOpsSchattenDetail				= "Sombra en tiempo real";
		StringTable.mCmd3DOpsGipfel				 = "Buscador de cumbre";
		StringTable.mCmd3DOpsGipfelDetail				= "Vista para la búsqueda de cumbres";
		StringTable.mCmdVTMOpsNormal				= "Normal";
		StringTable.mCmdVTMOpsNormalDetail				= "Estilo de mapa estándar";
		StringTable.mCmdVTMOpsHiking				= "Rutas de senderismo";
		StringTable.mCmdVTMOpsHikingDetail				= "Rutas de senderismo en colores";
		StringTable.mCmdVTMOpsStreet				 = "Caminos peatonales y carriles bici";
		StringTable.mCmdVTMOpsStreetDetail				= "Caminos peatonales y carriles bici en colores";
		StringTable.mCmdVTMOpsOSMA				 = "OSMA";
		StringTable.mCmdVTMOpsOSMADetail				= "Estilo OSMA";
		StringTable.mCmdMapOps2d					 = "vista 2D";
		StringTable.mCmdMapOps3d					 = "vista 3D";
		StringTable.mCmdMapOpsVtm					 = "ver calles";
		// Three quick-open slots numbered 1 to 3. The number at the end of each label is the only
		// part that tells them apart. mError_0186 near the end of this constructor explains how a
		// map gets assigned to a slot.
		StringTable.mCmdMapOpsMap1              = "mapa abierto de forma rápida 1";
		StringTable.mCmdMapOpsMap2              = "Mapa abrir rápidamente 2";
		StringTable.mCmdMapOpsMap3              = "Mapa abrir rápidamente 3";

		// NMS
		StringTable.mNmsReceived      = "NMS recibido";
		StringTable.mNmsNotAvailable  = "La conexión no está disponible.";
		
		// GPS
		StringTable.mGpsManagementTitle			= "Gestión Gps";
		StringTable.mGpsConnect					= "Conectar";
		StringTable.mGpsConnectEmu              = "Conectar (UEM)";
		StringTable.mGpsDisconnect				= "Desconectar";
		StringTable.mGpsWatch					= "Mostrar datos GPS";
		StringTable.mGpsSearch					= "Buscar dispositivos";
		StringTable.mGpsCmdOnOff				= "GPS encendido / apagado";
		StringTable.mGpsCmdOnOff_Info           = "Desconecta el GPS cuando esté conectado y viceversa";
        StringTable.mOpenLastMap                = "Abrir el último mapa";
        StringTable.mNoMapFound                 = "No se ha encontrado ningún mapa adecuado";
        StringTable.mFileDoesNotExist           = "El archivo no se encuentra disponible";

		// The lat and lon captions carry the letter of their positive direction in parentheses: N
		// for latitude and E for longitude. The altitude caption that follows has no such letter.
		StringTable.mGpsDeviceSelect			= "Por favor, elija un dispositivo GPS";
		StringTable.mGpsWatchLat				= "Ancho (N)";
		StringTable.mGpsWatchLon				= "Largo (E)";
		StringTable.mGpsWatchAlt				= "Altura";
		
		// Properties Dialog
		StringTable.mPropNewValueTitel			= "Valor nuevo";
		StringTable.mPropApplicationDir			= "Directorio de aplicaciones";
		StringTable.mPropApplicationDirInfo		= "Directorio de aplicaciones";
		
		StringTable.mStart						= "Iniciar";
		StringTable.mStop						= "Detener";
		
		// Ends with a colon and no names. The list of plug-ins that were switched on is joined
		// after it. The '(s)' forms cover one plug-in or several without a separate singular
		// field.
		StringTable.mPluginsDynamicallyActivated	= "Plug-in(s) siguiente(s) activado(s):";
		
		StringTable.mHeartRateDependencyNotInstalled	= "Dependencia no instalada";
		StringTable.mHeartRateUnrecognized				= "Versión incorrecta. ¿Necesita quizás una actualización?";
		StringTable.mHeartRateUnkownError				= "Error desconocido";
		StringTable.mHeartRateOtherError				= "La petición de acceso ha fallado. Compruebe el logcat para más detalles.";
		StringTable.mHeartRateChannelNotAvailable		= "El canal no está disponible.";
		// Three sentences for the missing-dependency message. The first states the problem, the
		// second the remedy, and the third asks whether to open the store now. The numbers in the
		// field names give the order in which the sentences read sensibly.
		StringTable.mHeartRateDependencyNotInstalledInfo1	= "Falta un dependencia para ANT +.";
		StringTable.mHeartRateDependencyNotInstalledInfo2	= "Por favor, instale el servicio ANT + plugins o actualícelo.";
		StringTable.mHeartRateDependencyNotInstalledInfo3	= "¿Desea abrir 'Google Play Store' e instalarlo ahora?";
		StringTable.mHeartRateDevices						= "Dispositivos de frecuencia cardiaca";
		
		//BTLE
		StringTable.mHeartRateBtLe_SearchForDevices			= "Buscando dispositivos ...";
		StringTable.mHeartRateBtLe_ErrorConnectGatt			= "connectGatt no proporcionó ningún resultado";
		StringTable.mHeartRateBtLe_Disconnected				= "Desconectado.";
		StringTable.mHeartRateBtLe_NoHeartrateServiceFound	= "No se encontró ningún servicio de frecuencia cardíaca en el dispositivo.";
		StringTable.mHeartRateBtLe_ErrorDiscoverServices	= "No se ha podido acceder a los servicios.";

		StringTable.mHeartRatePlugin_Title					= "Frecuencia cardíaca";
		StringTable.mHeartRatePlugin_Type					= "Tipo";
		StringTable.mHeartRatePlugin_CurrentValue			= "Valor actual";
		
		StringTable.mOverlayPlugin_Title					= "Superposiciones";
		StringTable.mOverlayPlugin_TitleDetail				= "Gestionar, actualizar las superposiciones de obstáculos";
		StringTable.mOverlayPlugin_UpdateOverlays			= "Actualizar superposiciones ...";
		
		// MCanvas stuff:
		StringTable.mMapCanvas_NetPos							= "Posición con red";
		StringTable.mMapCanvas_Loading							= "Cargando ...";
		StringTable.mMapCanvas_Connected						= "GPS conectado";
		StringTable.mMapCanvas_Disconnected						= "GPS desconectado";
		
		StringTable.mMapCanvas_MapReticle						= "Posición";
		StringTable.mMapCanvas_SendCurLoc						= "Enviar esta posición";
        StringTable.mMapCanvas_SendCurLocDetail                 = "Enviar la posición actual por SMS";
		
		// The map-canvas menu labels follow. mMapCanvas_selectMap holds the same word as mZoom,
		// and the two are separate fields.
		StringTable.mMapCanvas_MapTrack							= "Mapa <-> Pista";
		StringTable.mMapCanvas_Sat								= "Satélite";
		StringTable.mMapCanvas_hideMenu							= "Salir del menú";
		StringTable.mMapCanvas_selectMap						= "Ampliar";
		StringTable.mMapCanvas_DirectionPointer				 	= "Puntero de la dirección de movimiento actual";
		StringTable.mMapCanvas_NoValidPosition					= "No hay ninguna dirección válida para enviar.";
		StringTable.mMapCanvas_NoDefHelpCall					= "Crear una llamada de ayuda";
		StringTable.mMapCanvas_NoDefHelpCallDetail				= "La creación de un texto de la plantilla, Tel.Nr para una llamada de auxilio a través de SMS.";
		StringTable.mMapCanvas_Display							= "Visualización";

		StringTable.mMapCanvas_DisplayChangeSize				= "Se han cambiado las dimensiones de la pantalla. Por favor, reinicie ape@map.";

		// The last entry switches to the compass. The others are ordered by how quickly the
		// pointer reacts.
		StringTable.mMapCanvas_DirectionPointerValues  			= new string[] {"Desactivado", "Sensible", "Lento", "Muy lento", "Brújula"};
		// Compass pointer modes: off, on, blinking.
		StringTable.mMapCanvas_CompassPointerValues  			= new string[] {"Apagado", "Encendido", "Intermitente"};
		
		StringTable.mPropMapCanvasMapRotation      				= "Rotación del mapa";
		StringTable.mPropMapCanvasMapRotationInfo  				= "Especifica si el mapa se gira y en qué ángulos.";
		StringTable.mMapCanvas_MapRotationValues  				= new string[] {"Activado", "Desactivado" };

		// Two zoom direction labels. The second ends with a trailing space, which is part of its
		// stored value.
		StringTable.mMapCanvas_CmdZoomInInfo     				= "Detalles de dirección del zoom";
		StringTable.mMapCanvas_CmdZoomOutInfo    				= "Visión general de la dirección del zoom ";
		// Central point modes. This list starts with "Encendido", while the compass list above
		// starts with "Apagado", so the two orders differ.
		StringTable.mMapCanvas_CentralPointValues  			    = new string[] {"Encendido", "Apagado", "Intermitente"};
		StringTable.mMapCanvas_CmdMapOnfOff = "Mapa activado/desactivado";
		StringTable.mMapCanvas_CmdMapOnfOffInfo = "Cierra el mapa cuando esté abierto y viceversa";
		StringTable.mMapCanvas_CmdSpurOnOff = "Trazado activado/desactivado";
		StringTable.mMapCanvas_CmdSpurOnOffInfo = "Muestra u oculta el trazado.";
		StringTable.mMapCanvas_CmdToggleReticle					= "Retícula activada/desactivada";
		StringTable.mMapCanvas_CmdToggleReticleInfo				= "Muestra u oculta la retícula.";
		StringTable.mMapCanvas_CmdMapRotation					= "Girar el mapa";
		// The help text names two angles. A turn of 270 degrees one way ends where 90 degrees the
		// other way does, so the two options turn the map by a quarter turn in opposite
		// directions.
		StringTable.mMapCanvas_CmdRotationInfo					= "Girar el mapa 90 o 270 grados.";
		StringTable.mMapCanvas_CmdShowGpsInfo					= "Mostrar datos del GPS";
		
		// Map Loading
		StringTable.mMapList_NoAvailableDB						= "No hay datos de ubicación disponibles.";
		StringTable.mMapList_Title 								= "Elegir mapa";
		StringTable.mMapList_MapNoAvailable						= "No hay mapas disponibles";

		
		StringTable.mMapDlg_Title								= "Mapas";
		StringTable.mMapDlg_ShowAtlas							= "Acceder";
		StringTable.mMapDlg_Reload								= "Cargar de nuevo";
		StringTable.mMapDlg_Up									= "Arriba";

		// The prompts for picking a download area come in a fixed order: first point, then second
		// point, and after that the change-or-save hint. The finished and error summaries come
		// later in the flow.
		StringTable.mMapDownl									= "Descargar";
		StringTable.mMapDownlFirst								= "Seleccionar el primer punto del área.";
		StringTable.mMapDownlSecond								= "Seleccionar el segundo punto del área.";
		// The limit is given in km², while mCmdKarteSpeichernDetail gives its limit in m², so the
		// two texts state different units.
		StringTable.mMapDownlTooLarge							= "El área para descargar es demasiado grande (máximo 10.000 km²).";
		StringTable.mMapDownlChange								= "Cambiar los puntos del área o guardar a través del menú.";
		StringTable.mMapDownlFinished							= "Descarga realizada con éxito:";
		StringTable.mMapDownlFinishedError						= "Resumen de la descarga:";
		StringTable.mMapDownlErrNoNetwork						= "No hay conexión de red disponible";
		StringTable.mMapDownlErrNoNetworkMap					= "Guardar sin conexión sólo es posible con mapas en red";
		StringTable.mMapDownlNoTrack							= "No se abrió ninguna pista";
		// '@' stands for the name of the vector map already chosen.
		StringTable.mMapDownlFirstSelectedVtMap					= "Ya se ha seleccionado un mapa vectorial ( '@' ) en la versión libre de ape@map (en la versión Pro, están todos los países disponibles)";
		StringTable.mMapDownlFirstVtMap							= "El primer país elegido como mapa vectorial es gratuito en la versión de ape@map estándar (en la versión Pro, todos los países están disponibles)";
		// Both end with a space and '\n', which lets another result line follow directly beneath.
		// mMapDownlMapsErr has no line break at its end.
		StringTable.mMapDownlMapsOk								= "Los iconos se cargaron con éxito. \n";
		StringTable.mMapDownlMapsExisted						= "Los iconos ya estaban guardados. \n";
		StringTable.mMapDownlMapsErr							= "Los iconos no han podido cargarse.";
		StringTable.mMapDeleteMapsErr							= "Los iconos del área han sido borrados.";
		StringTable.mMapLoadRuntimeErr 							= "Mapa incorrecto. Por favor, actualice los mapas en el menú de opciones de mapas.";

		// NMS Dialog
		StringTable.mNmsDlg_Title								= "NMS";
		StringTable.mNmsDlg_ShowMap								= "Mostrar mapa";
		StringTable.mNmsDlg_New									= "Nueva plantilla";
		StringTable.mNmsDlg_DeleteAll							= "Borrar todos";
		StringTable.mNmsDlg_Responsable							= "Solicitud NMS";
		StringTable.mNmsDlg_SearchAddress						= "Buscando dirección";
		StringTable.mNmsDlg_LoadContact							= "Cargando contactos";
		StringTable.mNmsDlg_Addresses							= "Direcciones";

		
		StringTable.mNmsSendDlg_Title							= "Mensaje de navegación";
		// Only the coordinates caption ends with a space after its colon. The other captions here
		// end at the colon, so code that places values after them has to supply the spacing for
		// those.
		StringTable.mNmsSendDlg_Coord							= "Coordenadas: ";
		StringTable.mNmsSendDlg_Address							= "Dirección:";
		StringTable.mNmsSendDlg_No								= "Número:";
		StringTable.mNmsSendDlg_Subject							= "Asunto:";
		StringTable.mNmsSendDlg_Message							= "Mensaje:";
		StringTable.mNmsSendDlg_Template						= "Usar plantilla";
		StringTable.mNmsSendDlg_Invalid							= "Por favor, elimine los NMS no válidos";
		StringTable.mNmsSendDlg_TxtTemplate						= "Plantilla de texto: ";
		StringTable.mNmsSendDlg_HelpCall						= "Llamada de auxilio";
		StringTable.mNmsSendDlg_MsgToBig						= "El mensaje es demasiado largo";
		StringTable.mNmsSendDlg_HelpCallCheck					= "Como llamada de auxilio";
		StringTable.mNmsSendDlg_Vorlage							= "Plantilla NMS";
		
		StringTable.mNmsAdrSearchDlg_Address					= "Búsqueda de direcciones:";
		StringTable.mNmsAdrSearchDlg_List						= "Direcciones:";

		StringTable.mNmsAdrDlg_Address							= "Dirección:";
		StringTable.mNmsAdrDlg_Name								= "Nombre:";
		StringTable.mNmsAdrDlg_Type								= "Tipo:";

		StringTable.mLocSearchDlg_Search						= "Búsqueda";
		StringTable.mLocSearchDlg_SearchNew						= "Nueva búsqueda";
		StringTable.mLocSearchDlg_Reset							= "Eliminar entrada";
		StringTable.mLocSearchDlg_Next							= "Siguiente";
		StringTable.mLocSearchDlg_Prev							= "Anterior";
		StringTable.mLocSearchDlg_Location						= "Nombre de la localidad";
		StringTable.mLocSearchDlg_Dir							= "Directorio local";
		StringTable.mLocSearchDlg_List							= "Lista de ubicaciones";
		StringTable.mLocSearchDlg_NoResults						= "No se han encontrado resultados";

		// Track Dialog
		StringTable.mTrackDlg_Title								= "Gestión de pistas";
		StringTable.mTrackDlg_OverwriteTitle					= "Pregunta";
		// '@' stands for the track name.
		StringTable.mTrackDlg_Overwrite							= "La pista '@' ya existe. \n\n ¿Desea reemplazarla?";
        StringTable.mTrackDlg_StartTrack                        = "Iniciar una pista";
        StringTable.mTrackDlg_StartTrackName                    = "Nombre";
        StringTable.mTrackDlg_RecordTrackName                   = "Nombre de la pista";
		StringTable.mTrackDlg_NewTrack							= "Nueva pista";
		StringTable.mTrackDlg_DrawTrack							= "Trazar/editar una pista";
		StringTable.mTrackDlg_DrawTrackDetail					= "Inicia el modo de trazado para una nueva pista.";
		// The caption states a rule: an empty name means the point is not saved. If that behaviour
		// changes, this text has to change with it.
		StringTable.mTrackDlg_NewTrackName						= "Nombre (si está vacío, el punto no se guardará)";
		StringTable.mTrackDlg_AddPoint							= "Añadir punto";
        StringTable.mTrackDlg_EditPoint                         = "Editar punto";
        StringTable.mTrackDlg_ShowPoint                         = "Punto de vista";
		StringTable.mTrackDlg_AppendTrack						= "Reanudar la pista";
		StringTable.mTrackDlg_AddPointDesc						= "Descripción";
		StringTable.mTrackDlg_BackupWarning						= "Aviso: esta operación puede hacer que su base de datos NMS se recargue, se borre o que se haga una copia de seguridad de los mismos";
		StringTable.mTrackDlg_StopTrack							= "Parar pista";
		StringTable.mTrackDlg_OpenTrack							= "Abrir pista";
		StringTable.mTrackDlg_CloseTrack						= "Cerrar pista";
		// A yes/no question offering to move the trace data into the track.
		// mTrackRecordAddSpurData further down is the matching short label for the same action.
		StringTable.mTrackDlg_AppendSpur						= "¿Desea transferir los datos del trazado a la pista?";
        // '@' stands for the name of the last track.
        StringTable.mTrackDlg_LastTrack                         = "¿Continuar con la última pista '@'?";
		StringTable.mTrackDlg_AlreadyLoaded						= "Los mapas de los recorridos se han cargado ya completamente.";
		StringTable.mTrackDlg_SRTMAdjust						= "Ajustar a las alturas SRTM";
		StringTable.mTrackDlg_StoreAsGPX						= "Guardar como archivo GPX";
		StringTable.mTrackDlg_StoreAsGPXProg					= "Guardar pista como GPX";
		StringTable.mTrackDlg_ProcessProg						= "Editando pista ...";
		StringTable.mTrackDlg_MirrorTrack						= "Invertir la dirección de la pista";
		StringTable.mTrackDlg_AddTrack							= "Agregar pista a la pista activa";
		StringTable.mTrackDlg_StartEndTime						= "De inicio y fin";
		StringTable.mTrackDlg_MirrorTrackInfo					= "Reflexionar pista actual.";
		StringTable.mTrackDlg_SendTrackInfo						= "Enviar pista actual.";
		StringTable.mTrackDlg_NavigateToStartInfo				= "Comenzó una extenes Strassennavi con punto de destino en la pista";
		StringTable.mTrackDlg_StartTime							= "Hora de inicio";
		StringTable.mTrackDlg_EndTime							= "Hora de finalización";
		StringTable.mTrackRecordStart           				= "Iniciar";
		StringTable.mTrackRecordStop           				    = "Finalizar";
		StringTable.mTrackRecordAddSpurData						= "Adoptar trazado";
		
		// Three routing modes: car, bicycle and walking. The settings after them switch routing
		// on, limit new points to the end of the track, and add turn information.
		StringTable.mRoutingModeName_Car						= "Coche";
		StringTable.mRoutingModeName_Bike						= "Bicicleta";
		StringTable.mRoutingModeName_Foot						= "Senderismo";
		StringTable.mTrackDrawingSettings_UseRouting			= "Con enrutamiento";
		StringTable.mTrackDrawingSettings_TrackAppendMode		= "Sólo conectar los puntos al final";
		StringTable.mTrackDrawingSettings_AddNavPois			= "Envíe sus Abbiegeinfos enrutamiento";
		StringTable.mTrackNameTextField_Automatic				= "Automático";
		StringTable.mTrackRoutingWarningMessage					= "Precaución, la opción 'Con enrutamiento' funciona mejor uso de las tarjetas de tipo Open Street Map &quot;o&quot; Abrir Ciclo Mapa '. En conjunto con otras cartas, el enrutamiento no siempre es exacta.";
		
		StringTable.mTrackPane_GetRoute							= "Calcular ruta ...";
		StringTable.mGraphOptionAlt								= "Höhendiagram";
		StringTable.mGraphOptionSpeed							= "Geschwindikeitsdiagram";
		StringTable.mGraphOptionHeartRate							= "Gráfico del corazón";
		// The three axis captions share the pattern of a quantity name followed by '(corriente del
		// total)'. Only the first word differs between them, and the first two graph option names
		// above them are separate fields.
		StringTable.mGraphOptionAltInfo							= "Altura (corriente del total)";
		StringTable.mGraphOptionTimeInfo						= "Tiempo (corriente del total)";
		StringTable.mGraphOptionDistInfo						= "Distancia (corriente del total)";

        // Values from 0 to 50 m switch the alarm off, as the help text on the next line also says.
        StringTable.mTrackPropMaxErrorDistance              = "Distancia máxima de error en metros, 0-50m = desactivado";
        // Per this help text, 30 switches the alarm off because it is below 50, while 80 makes it
        // sound once the user is more than 80 m from the open track.
        StringTable.mTrackPropMaxErrorDistanceInfo          = "Si se aleja más de esta distancia (en metros) de la pista abierta actualmente, saltará una alarma. Los valores por debajo de 50m no se tendrán en cuenta y desactivarán la alarma por completo. Aclaración: los valores demasiado pequeños llevarían a una activación muy frecuente de la alarma debido a la inexactitud del GPS.";
        // The speed is given in metres per second. 10 m/s is 36 km/h, so a limit of 10 leaves out
        // points recorded at more than 36 km/h.
        StringTable.mTrackPropMaxSpeed                      = "Velocidad máxima (m/s) para la captura de la pista";
        StringTable.mTrackPropMaxSpeedInfo                  = "Los puntos de la pista que se registren con una velocidad superior a la especificada no se tendrán en cuenta en el trazado.";
        StringTable.mTrackProp_WaypointDistance             = "Distancia marcado de balizas (metros)";
        StringTable.mTrackProp_WaypointDistance_Desc        = "El próximo punto de referencia que esté a una distancia menor que la establecida, se marcará y se mostrará su nombre en la línea de información";

		
		// One distance is in metres and one in seconds. By its description the seconds variant
		// depends on speed: at 5 m/s with 20 s set, the point appears about 100 m before it is
		// reached.
		StringTable.mTrackProp_NavPointDistanceM				= "Distancia de visualización Nav.Punkt (metros)";
		StringTable.mTrackProp_NavPointDistanceM_Desc			= "A esta distancia el punto de navegación aparece en la última.";
		StringTable.mTrackProp_NavPointDistanceS				= "Distancia de visualización Nav.Punkt (segundos)";
		StringTable.mTrackProp_NavPointDistanceS_Desc			= "Teniendo en cuenta la velocidad del módem del punto de navegación aparece cuando nos llegará dentro de este período.";
		
		StringTable.mTrackSelectDlg_Title						= "Seleccionar pista";

		
		StringTable.mMapProp_HardwareRendering					= "aceleración de hardware";
		StringTable.mMapProp_HardwareRendering_Desc				= "La representación del mapa utiliza la aceleración de hardware, lo que da como resultado una representación del mapa más fluida. Desafortunadamente, esto todavía se implementa incorrectamente en algunos dispositivos y conduce a bloqueos.";


		// Apemap Storage		
        StringTable.mStorageGoneMessage                         = "Su directorio de trabajo anterior ya no está disponible. <br><br> Su tarjeta SD puede no estar activa. <br><br> Compruebe si su tarjeta SD está conectada correctamente y quizás reinicie su teléfono.\nO elige un nuevo directorio de trabajo.";
        StringTable.mStorageChooseNew = "Nuevo directorio";
		
		// Licence Management Dialog
		StringTable.mLicenceMgr_Title							= "Licencia";
		StringTable.mLicenceMgr_Sent							= "Se ha solicitado una licencia.";
		StringTable.mLicenceMgr_Clear							= "Se han eliminado las licencias.";
        StringTable.mLicenceMgr_ClearInfo					    = "Si activa esta propiedad se eliminarán todas las licencias de mapas y podrá volver a solicitarlas desde otro teléfono móvil.";
		StringTable.mLicences				   					= "Licencias";
		StringTable.mLicencesWhichActive					    = "Información sobre qué licencias están activas e introducción de licencias";
        StringTable.mLicenceActivate            				= "Introducir licencia";
		StringTable.mLicencesNoLicenseFound						= "No hay licencias encontrados.";
		
		
		// Proptype
		StringTable.mPropVal_Integer_TooSmall 					= "Valor no válido '@'. Debe ser superior o igual que '@'.";
		// Two '@' placeholders: the rejected value first, then the upper bound.
		StringTable.mPropVal_Integer_TooBig    					= "Valor no válido '@'. Debe ser inferior a '@'.";
		// The second '@' carries extra detail after the rejected value.
		StringTable.mPropVal_Integer_Unkown   					= "Valor no válido '@'. @";
		// The integer messages above state the lower bound as inclusive ('superior o igual') and
		// the upper as exclusive ('inferior a'). For bounds 1 and 10, 1 passes and 10 does not.
		// This choice message has a single '@' for the rejected value.
		StringTable.mPropVal_Choice_Error   					= "Valor no válido '@'.";
		// Key Assignment
		StringTable.mKeyAssign_KeyAssign						= "Comandos/botones";
		StringTable.mKeyAssign_Execute							= "Ejecutar comando";
		StringTable.mKeyAssign_AssignKey						= "Configurar botón";
		StringTable.mKeyAssign_RemoveKey						= "Eliminar botón";
		StringTable.mKeyAssign_Info 							= "Información";
		StringTable.mKeyAssign_PressKey							= "Por favor, pulse el botón";
		StringTable.mKeyAssign_Key 								= "Botón";
		// Names the five fixed keys in upper case, followed by a '\n' and a request to pick
		// another key. Their single labels are the next five fields, where 'Seleccionar' is the
		// label of the fire key.
		StringTable.mKeyAssign_ForbiddenKey						= "A los botones ARRIBA, ABAJO, IZQUIERDA, DERECHA y SELECCIONAR no se les puede asignar a otras funciones.\nPor favor, elija un botón diferente.";
		StringTable.mKeyAssign_Up								= "Arriba";
		StringTable.mKeyAssign_Down								= "Abajo";
		StringTable.mKeyAssign_Left								= "Izquierda";
		StringTable.mKeyAssign_Right							= "Derecha";
		StringTable.mKeyAssign_Fire								= "Seleccionar";
		StringTable.mKeyAssign_Menue1							= "Menú1";
		StringTable.mKeyAssign_Menue2							= "Menú2";
		StringTable.mKeyAssign_KeyNo							= "Sin botón";
				
		// Statistics
		StringTable.mTrackStatistic_TrackStatistic				= "Pista (abierta)";
		StringTable.mRecordingStatistic_RecordingStatistic      = "Pista (en trazado)";
		StringTable.mTrackStatistic_Settings					= "Ajustes";
		StringTable.mTrackStatistic_TrackInfo					= "Información de la pista";
		StringTable.mTrackStatistic_TrackDistance				= "Distancia de la pista";
		StringTable.mTrackStatistic_Height						= "Altura";
		StringTable.mTrackStatistic_HeightM						= "Altura (m):";
		StringTable.mTrackStatistic_Duration						= "Duración";
		StringTable.mTrackStatistic_DurationHours					= "Duración (h):";
		StringTable.mTrackStatistic_Length						= "Longitud";
		StringTable.mTrackStatistic_Width						= "Ancho";
		StringTable.mTrackStatistic_Heightmeters				= "Metros de altura";
		StringTable.mTrackStatistic_Speed						= "Velocidad";
		StringTable.mTrackStatistic_Time							= "Tiempo";
		StringTable.mTrackStatistic_RecordingTrackLengthAlt     = "Metros de altura";
		// The altitude name and the altitude model caption both hold 'Altitud'. They are separate
		// fields, so the two captions can differ only if one of them is edited.
		StringTable.mTrackStatistic_AltName						= "Altitud";
		StringTable.mTrackStatistic_AltModel					= "Altitud";
		StringTable.mTrackStatistic_Diagramm					= "Gráfico";
		
		// The recording buttons in order: start, pause, resume and stop. After them come the
		// waypoint button, the name hint and the filter note.
		StringTable.mTrackRecording_RecordStart					= "Iniciar";
		StringTable.mTrackRecording_RecordPause					= "Pausar";
		StringTable.mTrackRecording_RecordResume				= "Reanudar";
		StringTable.mTrackRecording_RecordStop					= "Detener";
		StringTable.mTrackRecording_AddWaypoint					= "Añadir baliza";
		StringTable.mTrackRecording_AddTrackNameHint			= "Introducir nombre de la pista";
		StringTable.mTrackRecording_WithFilter					= "con filtro";
		
		
		// Each turn instruction has a short label and a _Desc text. For no turn, left and right
		// the two hold identical words, while the later ones add detail in the description.
		StringTable.mNavPoi_GroupTitle							= "Navegación";
		StringTable.mNavTitle									= "Tipo de navegación";
		StringTable.mNavNo										= "No";
        StringTable.mNavNo_Desc									= "No";
		StringTable.mNavTurnLeft								= "Gire a la izquierda";
        StringTable.mNavTurnLeft_Desc							= "Gire a la izquierda";
		StringTable.mNavTurnRight								= "Gire a la derecha";
        StringTable.mNavTurnRight_Desc							= "Gire a la derecha";

        // The numbered left and right turns pick the first or second of two ways. Each description
        // says '2', so these fields fit a fork with exactly two branches.
        StringTable.mNavTurnLeft1 								= "Gire a la izquierda (el primero)";
        StringTable.mNavTurnLeft1_Desc							= "Gire a la izquierda en la primera de las 2 maneras.";
        StringTable.mNavTurnLeft2 								= "Gire a la izquierda (el segundo)";
        StringTable.mNavTurnLeft2_Desc							= "Gire a la izquierda en el segundo de 2 maneras.";

        StringTable.mNavTurnRight1 								= "Gire a la derecha (primera)";
        StringTable.mNavTurnRight1_Desc 						= "Gire a la derecha de las 2 primeras opciones.";
        StringTable.mNavTurnRight2 								= "Gire a la derecha (segunda)";
        StringTable.mNavTurnRight2_Desc 						= "Gire a la derecha en el segundo de 2 maneras.";

		StringTable.mNavTurnSlightLeft							= "mantener fácilmente izquierda";
        StringTable.mNavTurnSlightLeft_Desc						= "facilidad de nota del asimiento izquierda";
		StringTable.mNavTurnSlightRight							= "fácil mantenerse a la derecha";
        StringTable.mNavTurnSlightRight_Desc					= "Nota fácilmente mantenerse a la derecha";
		StringTable.mNavTurnSharpLeft							= "giro a la izquierda";
        StringTable.mNavTurnSharpLeft_Desc						= "Nota agudo giro a la izquierda";
		StringTable.mNavTurnSharpRight						   = "Gire a la derecha";
        StringTable.mNavTurnSharpRight_Desc					  = "Nota agudo giro a la derecha";

        StringTable.mNavQuickInsertList_Title					= "Enviar NavPoi";

		StringTable.mTrackStatistic_Prop_ShowTrackLength		= "Longitud de la pista";
        StringTable.mTrackStatistic_Prop_ShowTrackHeight		= "Metros de altura de la pista";
		StringTable.mTrackStatistic_Prop_ShowWeg				= "Sendero/altitud";
		StringTable.mTrackStatistic_Prop_ShowSpeed				= "Velocidad";
		StringTable.mTrackStatistic_Prop_ShowTime				= "Tiempo";

		StringTable.mTrackDraw_StartPoint						= "Dibujar el primer punto";
		StringTable.mTrackDraw_NextPoint						= "Dibujar/borrar el siguiente punto";
		StringTable.mTrackDraw_ClearPoint						= "Borrar punto";
		StringTable.mTrackDraw_EditPoint						= "Editar/eliminar punto";


		// Three fitness levels, each a separate field rather than an array entry. They run from
		// very athletic through athletic to not athletic.
		StringTable.mFitnessSehrSportlich					    = "Muy atlético";
		StringTable.mFitnessSportlich						    = "Atlético";
		StringTable.mFitnessUnsportlich					        = "Poco atlético";
		
		StringTable.mSearchLastGPSPosition					    = "Última ubicación (GPS)";
		StringTable.mSearchLastScrollPosition				    = "Última ubicación (antes de GPS)";
		
		StringTable.mTourenServiceActivateHint				    = "Ha cargado un tour que aparece en gris y para el cual no se podrá mostrar la pista en el mapa sin activación del servicio tour.";
		StringTable.mTourenServiceActivate					    = "Activación del servicio tour";
		StringTable.mTourenServiceWOActivation				    = "sin activación (y sin pista)";
		StringTable.mTourenServiceActivation				    = "Tours activación de vista de pista";
		StringTable.mTourenServiceWActivation				    = "con activación";
				
		StringTable.mPositionShort                              = "Ubicación";
		StringTable.mPositionInfos                              = "Información de la ubicación:";
		StringTable.mFlag                                       = "Bandera";
		StringTable.mSatellites									= "Satélite";
        StringTable.mPraezision                                 = "Precisión";

        StringTable.mHelpSendVoting                             = "Evaluación";
        StringTable.mHelpSendVotingDetail                       = "¿Le gusta ape@map? Esperamos su opinión.";
        StringTable.mHelpDoku                                   = "Documentación y funciones";
        StringTable.mHelpDokuDetail                             = "La documentación está disponible en línea";
        StringTable.mHelpSendError                              = "Enviar archivo de error";
        StringTable.mHelpSendErrorDetail                        = "Si se produce algún problema, envíenos esa información con una breve descripción";
        StringTable.mHelpUSBConnect                             = "Conexión a PC a través de USB";
        StringTable.mHelpUSBConnectDetail                       = "Conecte su móvil al PC a través del cable USB. Si es necesario, cambie a conexión MTP. Encontrará más información en Documentación y funciones.";
        StringTable.mHelpOfflineMaps                            = "Descargar mapas fuera de línea y mapas vectoriales";
        StringTable.mHelpOfflineMapsDetail                      = "Las descargas de mapas fuera de línea y de mapas vectoriales se encuentran en el icono del disco duro en 'Guardar mapas:total'.\nLa descarga de mapas grandes (de más de 1 GB) puede tardar varias horas; las descargas interrumpidas se pueden reanudar más tarde.";
        StringTable.mHelpAbout                                  = "Acerca de ape@map";
        StringTable.mHelpVersionInfo                            = "Información de la versión";
        StringTable.mHelpFTPConnect                             = "Conexión al PC a través de FTP";
        // Two platform variants of the FTP hint that differ only in naming the shared link:
        // tethering here, personal hotspot in the next field.
        StringTable.mHelpFTPConnectDetailAndroid                = "Para transferir datos a través de la red (WiFi, tethering).";
        StringTable.mHelpFTPConnectDetailApple                  = "Para transferir datos a través de la red (Wi-Fi, punto de acceso personal).";
        // Ends with a colon after 'dirección'. The FTP address is shown after it, so this text is
        // the lead-in, not a complete message.
        StringTable.mHelpFTPConnectDetail                       = "La sincronización de datos sólo funciona cuando su PC y su teléfono móvil están conectados entre sí a través de WLAN.\nAhora puede acceder a su teléfono móvil a través de FTP en la siguiente dirección:";
        // Starts with '\n', so when it is joined after another text it begins on a new line. The
        // parenthesis adds that automatic screen shutdown is switched off during the connection.
        StringTable.mHelpFTPConnectHint                         = "\nNota: La aplicación debe estar en primer plano, de lo contrario el teléfono interrumpe la conexión. (El apagado automático de la pantalla está por tanto desactivado)";
        StringTable.mHelpFTPStartServer                         = "Iniciando servidor ...";
        StringTable.mHelpFTPNoNetwork                           = "No hay red válida";
        StringTable.mHelpFTPNoNetworkDetail                     = "No se ha encontrado ninguna red válida. Probablemente su teléfono no está conectado a una conexión WiFi.";
        StringTable.mMapKey                                     = "Entrada para clave en línea";
        StringTable.mMapKeyDetail                               = "Algunos mapas en línea requieren una clave de mapa adecuada para la representación correcta que se puede obtener mediante el registro del usuario con el proveedor del mapa respectivo.";
        StringTable.mIncompleteDownloadsTitle                   = "descargas incompletas";
        StringTable.mIncompleteDownloadsDetail                  = "Las búsquedas de descargas incompletas";
        StringTable.mIncompleteDownloadsNoFound                 = "No se encontraron descargas incompletas";

		StringTable.mWaypoints									= "Balizas";
		StringTable.mWaypointsNone					        	= "No hay balizas";
		StringTable.mWaypointsInfo					        	= "Ver la lista de balizas";

		StringTable.mWaypoints_SearchMode					    = "Radio de búsqueda";
		StringTable.mWaypoints_SearchMode_Description  		    = "Radio de búsqueda de balizas (en la memoria global de balizas). Con 'sólo de la pista' no se consultarán balizas de la memoria global. En radios grandes, este valor puede influir en el rendimiento de forma negativa. ";
		// The first two entries are modes rather than distances. The remaining entries are radii
		// in rising order.
		StringTable.mWaypoints_SearchMode_Values  				= new string[] {"Desactivado", "Sólo de la pista", "10km", "20km", "50km"};
		StringTable.mWaypoints_AutoPopupMode					= "abrir automáticamente";
		// Quotes the distance option by its text, so keep it in step with the
		// mWaypoints_AutoPopupDistanz label.
		StringTable.mWaypoints_AutoPopupMode_Description  		= "Determina si las balizas deben abrirse automáticamente (ver 'distancia apertura automática')";
		// Three auto-open modes: off, navigation points only, and always. Position 1 limits
		// automatic opening to navigation points.
		StringTable.mWaypoints_AutoPopupMode_Values  			= new string[] {"Desactivado", "Puntos del navegador", "Siempre"};
		StringTable.mWaypoints_AutoPopupDistanz					= "abrir automáticamente: distancia";
		StringTable.mWaypoints_AutoPopupDistanz_Description  	= "Determina la distancia, dentro de la cual las balizas se abren automáticamente.";
		// Distances in rising order, from 10 m to 1 km.
		StringTable.mWaypoints_AutoPopupDistanz_Values  		= new string[] {"10m", "50m", "100m", "500m", "1km"};
		StringTable.mWaypoints_AutoCloseMode					= "cerrar automáticamente";
		StringTable.mWaypoints_AutoCloseMode_Description  		= "Determina cuándo se cierran de nuevo las balizas que se han abierto automáticamente";
		// Closing delays in rising order, after "Desactivado".
		StringTable.mWaypoints_AutoCloseMode_Values  			= new string[] {"Desactivado", "5s", "10s", "30s", "60s"};
		
		StringTable.mWmList_Options								= "Opciones";

		StringTable.mZoomLoad_InfoText 							= "¿Guardar fuera de línea todos los niveles de zoom para el recorrido abierto?";

		StringTable.mLoadNetMap 								= "Aun no hay tarjetas de red en el teléfono de las que se necesitan para el servicio tour. Haciendo clic en 'Ok', estas se cargarán ahora en línea."; 
		StringTable.mOlineOfflineMap 							= "Nota: en la opción 'Sin red' sólo podrán usarse sin conexión recorridos previamente cargados."; 
		StringTable.mMultiPOIs 									= "La búsqueda ha dado como resultado varios lugares. Por favor, seleccione uno.";
		
		StringTable.mDelMap 									= "El mapa que se está usando actualmente no se puede eliminar.";
		
		StringTable.mMapBadDisplaySize 							= "El mapa actual no admite las dimensiones de la pantalla.";
		StringTable.mSecLicActivation 							= "Para activar la licencia se establecerá una conexión segura y cifrada.";
		
		StringTable.mLicenseProvider_Canceled					= "Cancelado";

		
		StringTable.mAutoTrackName = "Nombre de pista automático...";
		
		// The error texts start with their four-digit number, so a message on screen can be
		// matched to its field.
		StringTable.mError_0001 = "0001 componente de registro (&quot;@&quot;) falló, ya registrado!";
		// The '@' sits inside single quotes, so the map name appears quoted in the message. The
		// error texts that follow use '@' in the same way for names, values and timeouts.
		StringTable.mError_0002 = "0002 Abrir el mapa '@' no!";
		StringTable.mError_0003 = "0003 mono @ mapa NavBrowser no se pudo crear!";
		StringTable.mError_0004 = "0004 mono @ mapa start no!";
		StringTable.mError_0005 = "0005 Guardar NMS no!";
		StringTable.mError_0006 = "0006 Abierto MapManagementDialog falló!";
		StringTable.mError_0007 = "0007 Abierto GpsManagementDialog falló!";
		StringTable.mError_0008 = "0008 Gestión de diálogo Abrir pista no!";
		StringTable.mError_0009 = "0009 Abierto NmsManagementDialog falló!";
		StringTable.mError_0010 = "0010 Abierto PropertiesDialog falló!";
		StringTable.mError_0011 = "0011 Abierto Acerca de diálogo fracasó!";
		// The '@' falls inside the parentheses of a written-out call, so the message shows the
		// requested directory name as the argument.
		StringTable.mError_0012 = "0012 NavBrowserApplication.getDirectory ('@') guía Unkown!";
		// The timeout value takes the '@' after the colon at the end of the text. One filled value
		// therefore completes the message.
		StringTable.mError_0013 = "0013 Dispositivo de búsqueda de tiempo de espera, tiempo de espera: @";
		StringTable.mError_0014 = "0014 No se ha podido obtener FriendlyName";
		StringTable.mError_0015 = "0015 Los lectores crean () - no hay servicio encontrado!";
		StringTable.mError_0016 = "0016 Búsqueda de tiempo de espera del servicio, el valor de tiempo de espera: @";
		StringTable.mError_0017 = "0017 Conecte falló con GPS!";
		StringTable.mError_0018 = "0018 Conectarse a GPS emulador no!";
		StringTable.mError_0019 = "0019 Desconectar en el dispositivo GPS no!";
		StringTable.mError_0020 = "0020 búsqueda no dispositivos GPS!";
		StringTable.mError_0022 = "0022 Propiedad '@' Espera que una cadena como argumento!";
		StringTable.mError_0023 = "0023 Propiedad '@' no encontrado!";
		StringTable.mError_0024 = "0024 crear lector - No se han encontrado lector.";
		StringTable.mError_0025 = "0025 GpsReceiver propertie (s) creación fracasó! @";
		StringTable.mError_0026 = "0026 Ya está conectado!";
		StringTable.mError_0027 = "0027 protocolhandler crear () - no implementado";
		StringTable.mError_0028 = "0028 hilo que ya comenzó!";
		// Its '@' comes after 'Experimentos:' in the first sentence. A blank line made of '\n\n'
		// then separates the advice to restart the phone.
		StringTable.mError_0029 = "0029 Conecte falló con el GPS! Experimentos: @ \n\n Por favor, apague el teléfono móvil y vuelva a encenderla y luego empezar mono @ mapa de nuevo.";
		// Two '@' placeholders: the maximum first, then the index.
		StringTable.mError_0030 = "0030 CoordinateDialog :: addEntry () Índice fuera de los límites! Max @: @";
		StringTable.mError_0031 = "0031 anchura no válido: @";
		StringTable.mError_0032 = "0032 longitud no válida: @";
		StringTable.mError_0033 = "0033 Agregar punto fracasó!";
		StringTable.mError_0034 = "0034 Borrar archivo no!";
		StringTable.mError_0035 = "0035 Creación del directorio falló!";
		StringTable.mError_0036 = "0036 Copia / Corte falló!";
		StringTable.mError_0037 = "0037 Esta cirugía no está actualmente soportado por los directorios!";
		StringTable.mError_0038 = "0038 Pega falló!";
		StringTable.mError_0039 = "0039 Cambiar nombre no!";
		StringTable.mError_0040 = "0040 '@' no es un directorio!";
		StringTable.mError_0041 = "0041 '@' no existe!";
		StringTable.mError_0042 = "Directorio 0042 Apertura '@' no!";
		// These two messages name a setup call as text and differ in their first word. They are
		// strings to show, not code that runs.
		StringTable.mError_0043 = "0043 Show - idioma == null, ¿has olvidado que llamar 'GuiMaster.setDisplay (...)'?";
		StringTable.mError_0044 = "Ocultar 0044 - idioma == null, ¿has olvidado que llamar 'GuiMaster.setDisplay (...)'?";
		StringTable.mError_0045 = "0045 Error al crear PropertyViewerMe!";
		StringTable.mError_0046 = "0046 Extracción de propiedad @ fgalrorion!";
		StringTable.mError_0047 = "0047 Editar Propiedad '@' no!";
		// Three '@' placeholders filled in order: the setting name, then the value, then the error
		// text.
		StringTable.mError_0048 = "0048 Modificada Marco '@' al valor '@' no!\nError: @";
		StringTable.mError_0050 = "0050 Directorio ya existe: '@'";
		StringTable.mError_0052 = "0052 latitud no válido: @";
		StringTable.mError_0053 = "0053 longitud no válida: @";
		StringTable.mError_0054 = "0054 La calibración falló (RS WriteError)";
		StringTable.mError_0055 = "0055 conjunto de mapas de anclaje no!";
		StringTable.mError_0056 = "0056 Infopane - Creación de propiedades fgalrorion!";
		StringTable.mError_0057 = "0057 conjunto de mapas de anclaje no!";
		StringTable.mError_0058 = "0058 MapAtlas.reload () - Raíz debe ser un diretory!";
		StringTable.mError_0059 = "0059 setAnchor falló!";
		StringTable.mError_0060 = "0060 Set Ubicación falied";
		StringTable.mError_0061 = "Pintura 0061 Mapa falló!";
		StringTable.mError_0062 = "0062 reload () - requiere un mMapPath válido!";
		StringTable.mError_0063 = "0063 Escribir MapDescriptor a RS fracasó";
		StringTable.mError_0064 = "0064 Identificación del MapDescriptor No válido";
		StringTable.mError_0065 = "0065 Carga MapDescriptor RS fracasó";
		StringTable.mError_0066 = "0066 Reload failed!";
		StringTable.mError_0067 = "0067 Nombre de archivo '@' no es analizable para una imagen de mosaico -";
		StringTable.mError_0068 = "0068 imágenes No baldosa encontrado";
		StringTable.mError_0069 = "0069 Ruta de acceso no existe";
		StringTable.mError_0070 = "0070 Tiledimage '@' dosen't existe.";
		StringTable.mError_0071 = "Imagen 0071 de carga no!";
		StringTable.mError_0072 = "0072 conjunto de mapas de anclaje no!";
		StringTable.mError_0073 = "0073 Tipo NMS Desconocido Mime: '@'";
		StringTable.mError_0074 = "No se ha inicializado 0074 estación NMS";
		StringTable.mError_0075 = "0075 carga tienda NMS @";
		StringTable.mError_0076 = "0076 NMS de memoria @";
		StringTable.mError_0077 = "0077 No se pudo abrir tienda NMS";
		StringTable.mError_0078 = "0078 Posición falló!";
		StringTable.mError_0079 = "0079 NMS Enviar Error";
		StringTable.mError_0080 = "0080 NMS SaveError";
		StringTable.mError_0081 = "0081 readGpsInformation () - MReader == null";
		StringTable.mError_0082 = "0082 readGpsInformation - demasiadas sentencias no válidas! @";
		StringTable.mError_0083 = "0083 no válida hhmmss cadena: '@'";
		StringTable.mError_0084 = "0084 no válido carácter dirección '@'";
		StringTable.mError_0087 = "0087 Track.save () - nombre de la pista == null!";
		StringTable.mError_0092 = "0092 pista de inicio no!";
		StringTable.mError_0093 = "0093 Detener pista no!";
		StringTable.mError_0094 = "0094 pista abierta no!";
		StringTable.mError_0095 = "0095 Track está vacía!";
		StringTable.mError_0096 = "0096 pista abierta no!";
		StringTable.mError_0097 = "0097 Creación de diálogo de selección de pista no!";
		StringTable.mError_0098 = "0098 Agregar punto fracasó!";
		StringTable.mError_0099 = "0099 Abierto PropertiesDialog falló!";
		StringTable.mError_0100 = "0100 Track - Creación de propiedades fgalrorion!";
		StringTable.mError_0104 = "0104 No se pudo crear el directorio de la aplicación!";
		StringTable.mError_0105 = "0105 No se pudo abrir la raíz del sistema de archivos @";
		StringTable.mError_0106 = "0106 Root no es un directorio? @";
		StringTable.mError_0107 = "0107 (2) No se pudo abrir el archivo raíz del sistema @";
		// A multi-line instruction. Each "\n" starts a new step.
		StringTable.mError_0108 = "0108 crear el directorio (@) un archivo con el mismo nombre ya existe!";
		StringTable.mError_0109 = "Imagen 0109 no se puede cargar (poca memoria)";
		StringTable.mError_0110 = "Dosis no existe 0110 Imagen.";
		StringTable.mError_0111 = "0111 InputStream no debe ser nulo!";
		StringTable.mError_0112 = "0112 carga (conexión de archivos) - fc == null";
		// The '@' sits between '&quot;' sequences, which stay as those characters in the literal.
		// The map descriptor name therefore appears between them.
		StringTable.mError_0113 = "0113 Mapdescriptor (&quot;@&quot;) ya no existe, por favor vuelva a cargar.";
		StringTable.mError_0114 = "0114 Mapdescriptor ('@') No se pudo flujo de entrada abierta!";
		StringTable.mError_0115 = "0115 Mapdescriptor ('@')";
		StringTable.mError_0116 = "0116 carga (nombre_archivo) - nombre_archivo == null!";
		StringTable.mError_0117 = "0117 mapa fue producido por otro teléfono!";
		StringTable.mError_0118 = "0118 contentKey no se pudo crear!";
		StringTable.mError_0119 = "0119 mono @ mapa necesaria cuando se empieza Girado Bluetooth.\nPor favor, active Bluetooth y luego comenzar de nuevo.";
		StringTable.mError_0120 = "0120 ??";
		StringTable.mError_0121 = "0121 Esta cirugía está en una pista existente no es posible!";
		StringTable.mError_0122 = "0122 El teléfono no admite todos erofderlichen API de Java!\nJSR75, JSR82, JSR120 (205) Lo siento.";
		StringTable.mError_0123 = "0123 Por favor, póngase en contacto con los derechos del programa antes del comienzo!\nPara obtener más información, usted puede encontrar más adelante www.mapvendor.example/rights.shtml \n\n Salir del programa?";
		// Two '@' placeholders giving the size limit, for example "@ x @" becomes "100 x 100".
		StringTable.mError_0124 = "0124 mapa demasiado grande!\nVersión no comercial se limita a los mapas de tamaño @ x @.";
		StringTable.mError_0125 = "0125 Su licencia para mono @ mapa ha caducado, please'll obtener una nueva versión de www.mapvendor.example!";
		StringTable.mError_0128 = "0128 Abrir el mapa '@' de Atlas no pudo!";
		StringTable.mError_0129 = "0129 No disponible servidor NMS!\nPor favor, la sección 'Configuración' =&gt; 'Comunicación' = ''&gt; NMS utilizar a 'a' poner!";
		StringTable.mError_0130 = "0130 Generación de la Administrador de licencias fgalrorion!";
		StringTable.mError_0131 = "131";
		// Two '@' placeholders: the map name first, then the number in parentheses.
		StringTable.mError_0132 = "0132 No tiene licencia para '@' (n. @)! \n\n Para obtener una licencia, debe solicitar una licencia (por SMS).\nSolicitar licencia ahora?";
		StringTable.mError_0133 = "0133 No tiene licencia para &quot;@&quot;! \n\n Este (gratis) mono @ mapa versión no admite licencias. Por favor revise www.mapvendor.example y aprender más.";
		StringTable.mError_0134 = "0134 Usted no tiene licencia. Por favor, abra primero en aplicar la tarjeta correspondiente a una licencia!";
		StringTable.mError_0135 = "0135 Enviar la solicitud de licencia fgalrorion!";
		StringTable.mError_0136 = "0136 Ninguna licencia encontrado!";
		StringTable.mError_0137 = "Error 0137 liberación licencias.\nPor favor, póngase en support@mapvendor.example";
		StringTable.mError_0138 = "Error 0138 liberación licencias.\nAlcanzado número max.\nPor favor, póngase en support@mapvendor.example";
		StringTable.mError_0139 = "0139 libre lanzado con éxito.\nAhora puede solicitar otra licencia de teléfono!";
		StringTable.mError_0140 = "0140 grupos de control de inicio fgalrorion!";
		StringTable.mError_0141 = "0141 Se empieza mono @ mapa por primera vez.\nA continuación se le pedirá si desea permitir el acceso diferente desde su teléfono.\nPor favor, responda 'Sí' o 'Sí, siempre &quot;.";
		StringTable.mError_0142 = "0142 Perfil de carga no!";
		StringTable.mError_0143 = "0143 perfil de la tienda no!";
		StringTable.mError_0144 = "0144 Enviar a Heli falló!";
		StringTable.mError_0145 = "0145 Sólo la posición de los mensajes entrantes se puede enviar a la Heli!";
		StringTable.mError_0146 = "0146 No Heli TelefonNr para envío disponible!";
		StringTable.mError_0147 = "Suelte licencia 0147 fracasó!";
		StringTable.mError_0148 = "0148 No hay licencias disponibles!";
		StringTable.mError_0149 = "0149 Abrir documento Track falló!";
		StringTable.mError_0150 = "Abra el documento Waypoint 0150 fallado!";
		StringTable.mError_0151 = "0151 UTM Coordenadas no válido!";
		StringTable.mError_0152 = "0152 Se desconoce el valor entrado!";
		StringTable.mError_0153 = "0153 'En el formato de coordenadas' DD: MM: SS 'no se puede utilizar un decimal, por favor, utilice el formato &quot;DD: MM: SS.sss'";
		StringTable.mError_0154 = "0154 'En el formato de coordenadas' DD: MM: SS.sss 'por favor, introduzca un punto decimal para segundos.";
		// The coordinate-format messages give minimum lengths with examples. '471214' has six
		// characters, which meets the five required here, and '471214.0' has eight, which meets
		// the seven required by mError_0158.
		StringTable.mError_0155 = "0155 'Una coordenada en el formato de coordenadas' DD: MM: SS 'debe ser de al menos 5 caracteres. por ejemplo: 471214";
		StringTable.mError_0156 = "0156 'En el formato de coordenadas' DD: MM.MMMMM 'por favor, introduzca un punto decimal para segundos. por ejemplo: 4712.14";
		StringTable.mError_0157 = "0157 'Un coordenadas en el formato de coordenadas' DD: MM.MMMMM 'debe ser de al menos 5 caracteres. por ejemplo: 4712.14";
		StringTable.mError_0158 = "0158 'Una coordenada en el formato de coordenadas' DD: MM: SS.SSSS 'debe ser de al menos 7 caracteres. por ejemplo: 471214.0";
		StringTable.mError_0159 = "0159 En línea Buscar Tours fracasaron. Por favor, (sin APN por ejemplo, activa?) Verifique su Netzverwbindung.";
		StringTable.mError_0160 = "0.160 locales giras búsqueda fracasaron. Usted puede ser la tarjeta de memoria no está disponible. (El teléfono no debe estar conectada con el PC)";
		StringTable.mError_0161 = "Descargue los datos cancelados.";
		StringTable.mError_0162 = "0162 Ya sea un error en la conexión de red, o no hay suficiente espacio en la tarjeta de memoria disponible.";
		StringTable.mError_0163 = "0163 encontró ninguna tarjeta a juego. Estás trabajando con una versión pre-lanzamiento del servicio turístico. En esto sólo mapas de Austria y la región del lago de Constanza se integran.\nA partir de 09/2010, la versión final estará disponible.";
		StringTable.mError_0164 = "0164 No se ha podido obtener una licencia!";
		// Ends with an opening quote, so the command name is appended right after it.
		StringTable.mError_0165 = "0165 Cuando se ejecuta '";
		StringTable.mError_0166 = "0166 Por favor, asegúrese ajustes uso &quot;=&gt; Comunicación =&gt; NMS 'que a' a 'se establecen, y que los derechos de programas se han establecido correctamente.";
		StringTable.mError_0167 = "0167 entrada incorrecta!";
		StringTable.mError_0168 = "Por favor, elija 0168 por '@' Valor!";
		StringTable.mError_0169 = "0169 No hay ninguna conexión de red disponible. El enrutamiento requiere una conexión a Internet!";
		StringTable.mError_0170 = "0170 Error al cambiar el nombre de la pista!";
		StringTable.mError_0171 = "0171 para la determinación automática del nombre de la pista, una dirección se determina a partir de su ubicación actual en el mapa. Para se utiliza este servicio en línea, por lo que esta función sólo está disponible cuando una conexión a Internet está disponible. \n\n Usted no tiene ninguna conexión a Internet.";
		StringTable.mError_0172 = "0172 para la determinación automática del nombre de la pista, una dirección se determina a partir de su ubicación actual en el mapa. No se pudo determinar la posición actual, ¿ha abierto un billete?";
		StringTable.mError_0173 = "0173 enrutamiento sólo es posible con 'únicos puntos en el inserto final' de enrutamiento se ha desactivado.";
		StringTable.mError_0174 = "0174 No hay más pasos 'Undo' disponibles.";
		StringTable.mError_0175 = "0175 de anomalías utilizando el nombre de la pista generada automáticamente.";
		StringTable.mError_0176 = "0176 Búsqueda de error (datos de localización no se pueden leer)";
		StringTable.mError_0177 = "0177 Error en la operación!";
		StringTable.mError_0178 = "0178 Hay demasiados usuarios intentan descargar archivos de mapa, por favor intente de nuevo más tarde.";
		StringTable.mError_0179 = "0179 Al descargar un error ha ocurrido. Por favor, inténtalo de nuevo, si el error persiste, póngase en support@mapvendor.example. Error:";
		StringTable.mError_0180 = "0180 no válido de coordenadas!";
		StringTable.mError_0181 = "0181 Por favor, antes de abrir una vía para salir del modo de edición.";
		StringTable.mError_0182 = "0182 waypoint no se puede eliminar porque se trata de una fuente predefinida (waypoints en línea o precargados)";
		StringTable.mError_0183 = "0183 waypoint no se puede eliminar porque es parte de una pista, por favor editar la pista y luego eliminar el elemento.";
		StringTable.mError_0184 = "0184 No hay favoritos carpeta seleccionada.";
		StringTable.mError_0185 = "0185 ejecutar la instrucción '@' fallidos.";
		// Lines split by '\n', each step after the first starting with '-'. The message describes
		// how to assign a map to a quick-open command.
		StringTable.mError_0186 = "El comando Quick tarjeta aún no se ha asignado una tarjeta.\nPara asignar una tarjeta a un comando Abrir rápida:\nlista de la tarjeta abierta -\n- Para el mapa deseado opciones abiertas (a la derecha del mapa)\n- Elija 'como un comando rápido'.";

		
		StringTable.mID 										= "3335333136343030000000000000000000000000";
				
		StringTable.mOverlayHeader                              = "Estadística";
		StringTable.mPropertyHeader                             = "Valores estadísticos";
		StringTable.mValueHeader                                = "Valores estadísticos";
		StringTable.mSettingHeader                              = "Ajuste de estadísticas";
		StringTable.mStatisticManagement                        = "Gestión de estadística";
		
		// The statistics settings follow in title and info pairs. Each Info text says what the
		// value holds and, for body values, that it is needed for the calorie calculation.
		StringTable.mPropertyPageSliding                        = "Velocidad (s) de salto de página";
		StringTable.mPropertyPageSlidingInfo                    = "Este valor determina la velocidad de salto de página para los valores estadísticos en el cuadro de mandos.";
		
		// The units are named in the captions: weight in kilograms, height in centimetres and age
		// in years. A user 1.75 m tall enters 175.
		StringTable.mPropertyWeight                             = "Peso corporal (kg)";
		StringTable.mPropertyWeightInfo                         = "Este valor contiene el peso corporal del usuario. Se requiere para el cálculo de las calorías consumidas.";
		
		StringTable.mPropertySize                               = "Altura (cm)";
		StringTable.mPropertySizeInfo                           = "Este valor contiene la altura del usuario. Se requiere para el cálculo de las calorías consumidas.";
		
		StringTable.mPropertyAge                                = "Edad (años)";
		StringTable.mPropertyAgeInfo                            = "Este valor contiene la edad del usuario. Se requiere para el cálculo de las calorías consumidas.";
			
		StringTable.mPropertyActivateSwap                       = "Activación de salto de página automático";
		StringTable.mPropertyActivateSwapInfo                   = "Con esta opción puede activar o desactivar el cambio automático de los valores estadísticos.";

		// mPropertySex and mPropertyGender hold identical captions and help texts. They are
		// separate fields, so a wording change has to be made in both.
		StringTable.mPropertySex                                = "Sexo";
		StringTable.mPropertySexInfo                            = "Este valor contiene el sexo del usuario.";

		StringTable.mPropertyGender                             = "Sexo";
		StringTable.mPropertyGenderInfo                         = "Este valor contiene el sexo del usuario.";

		StringTable.mPropertySex_Man                            = "Hombre";
		StringTable.mPropertySex_Woman                          = "Mujer";

		// mPropertyMovement and mPropertySportType also repeat each other word for word, and each
		// has its own Info field.
		StringTable.mPropertyMovement                           = "Actividad";
		StringTable.mPropertyMovementInfo                       = "Este valor contiene los posibles tipos de deportes";

		StringTable.mPropertySportType                           = "Actividad";
		StringTable.mPropertySportTypeInfo                       = "Este valor contiene los posibles tipos de deportes";
		
		StringTable.mPropertyFitness                            = "Condición física";
		StringTable.mPropertyFitnessInfo                        = "Este valor contiene su nivel de condición física";
		
		// The calorie unit choices are separate fields: kilocalories and four food portions. The
		// _Name fields of the portion statistics further down use the same 0.5 l, 150 g and pair
		// quantities.
		StringTable.mCalorieEinheit                             = "Unidad";
		StringTable.mCalorieEinheitInfo                         = "Indicar la unidad en la que se debe calcular";
		StringTable.mCalorieEinheitKCAL                         = "KCal";
		StringTable.mCalorieEinheitBier                         = "Cerveza 0.5l";
		StringTable.mCalorieEinheitApfelsaft                    = "Zumo de manzana 0,5l";
		StringTable.mCalorieEinheitSchnitzel                    = "Escalope vienés 150g";
		StringTable.mCalorieEinheitFrankfurter                  = "Salchichas (par)";
		
		StringTable.mAlertBoxReset                              = "Restablecer los valores estadísticos";
		StringTable.mAlertBoxResetSu                            = "¿Realmente desea restablecer los valores estadísticos actuales?";
		
		// These four hold English identifiers that match the field names without their leading
		// 'm', not Spanish text.
		StringTable.mIconProperty                               = "IconProperty";
		StringTable.mIconReset                              = "IconReset";
		StringTable.mIconSetting                              = "IconSetting";
		StringTable.mIconValues                              = "IconValues";

		StringTable.mUserAccount                             = "Mi cuenta";
		StringTable.mUserAccountDetails                      = "Registro y sincronización de datos.";
		StringTable.mUserEmail                               = "esmalte";
		StringTable.mUserPassword                            = "contraseña";
		StringTable.mUserNext                                = "más";
		StringTable.mUserSignIn                              = "registro";
		StringTable.mUserNewPassword                         = "Nueva contraseña";
		StringTable.mUserTakeEmail                           = "Ingrese el correo electrónico de su teléfono";
		StringTable.mUserCreateAccount                       = "Crear cuenta";
		// The '@' sits inside quotes and takes the e-mail address. mUserForgotPasswordFeedback
		// below follows the same pattern.
		StringTable.mUserCreateAccountFeedback               = "Su cuenta ha sido creada y su contraseña enviada a su correo electrónico '@'.";
		StringTable.mUserChangePassword                      = "Cambiar contraseña";
		StringTable.mUserChangePasswordFeedback              = "Contraseña cambiada.";
		StringTable.mUserForgotPassword                      = "¿Olvidaste tu contraseña?";
		StringTable.mUserShowPassword                      = "Mostrar contraseña";
		StringTable.mUserForgotPasswordFeedback              = "Se ha enviado una nueva contraseña a su correo electrónico '@'.";
		StringTable.mUserSignOff                             = "finalizar la sesión";
		StringTable.mUserEmailMissing                        = "Por favor, introduzca el correo electrónico!";
		StringTable.mUserPasswordMissing                     = "Por favor ingrese la contraseña!";
		StringTable.mUserSyncTracks                          = "Sincronizar pistas";
		
		// Each statistic has a _Name caption with its unit in parentheses and a _Desc text. The
		// unit in the caption is the only place the unit is stated.
		StringTable.mValueCurSpeed_Name                         = "Velocidad (km/h)";
		StringTable.mValueCurSpeed_Desc                         = "Este valor muestra la velocidad actual del usuario.";

		StringTable.mValueMaxSpeed_Name                         = "Velocidad máxima (km/h)";
		StringTable.mValueMaxSpeed_Desc                         = "Este valor muestra la velocidad máxima del usuario.";
		
		StringTable.mValueMinSpeed_Name                         = "Velocidad mínima (km/h)";
		StringTable.mValueMinSpeed_Desc                         = "Este valor muestra la velocidad mínima del usuario.";
		
		StringTable.mValueAvgSpeed_Name                         = "Velocidad media (Km/h)";
		StringTable.mValueAvgSpeed_Desc                         = "Este valor muestra la velocidad media del usuario.";

		StringTable.mValueCurHeartRate_Name                         = "Pulso (lpm)";
		StringTable.mValueCurHeartRate_Desc                         = "Este valor indica el impulso de corriente de un usuario.";

		StringTable.mValueMaxHeartRate_Name                         = "Máx. Del pulso (lpm)";
		StringTable.mValueMaxHeartRate_Desc                         = "Este valor indica el máximo. Pulso de un usuario.";

		StringTable.mValueAvgHeartRate_Name                         = "Por. Pulso (lpm)";
		StringTable.mValueAvgHeartRate_Desc                         = "Este valor indica el ritmo cardíaco promedio de un usuario.";

		StringTable.mValueDistance_Name                         = "Distancia (km)";
		StringTable.mValueDistance_Desc                         = "Este valor muestra la distancia recorrida por el usuario.";
		
		StringTable.mValueTarget_Name                         = "Distancia del objetivo (km)";
		StringTable.mValueTarget_Desc                         = "Este valor muestra la distancia desde la posición actual hasta el objetivo del recorrido.";

		StringTable.mValueTargetTotal_Name                         = "Longitud del recorrido (km)";
		StringTable.mValueTargetTotal_Desc                         = "Este valor muestra la longitud del recorrido actual.";
		
		StringTable.mValueCurAltitude_Name                         = "Altura (m)";
		StringTable.mValueCurAltitude_Desc                         = "Este valor indica la altura actual del usuario.";

		StringTable.mValueMaxAltitude_Name                         = "Altura máxima (m)";
		StringTable.mValueMaxAltitude_Desc                         = "Este valor indica el nivel más alto que el usuario ha logrado hasta ahora.";
		
		StringTable.mValueMinAltitude_Name                         = "Altura mínima (m)";
		StringTable.mValueMinAltitude_Desc                         = "Este valor indica el nivel más bajo que el usuario ha logrado hasta ahora.";

		StringTable.mValueGaiAltitude_Name                         = "Ganancia de altura (m)";
		StringTable.mValueGaiAltitude_Desc                         = "Este valor indica la cantidad total de ganancia de altura del usuario.";
		
		StringTable.mValueLosAltitude_Name                         = "Pérdida de altura (m)";
		StringTable.mValueLosAltitude_Desc                         = "Este valor indica la cantidad total pérdida de altura de un usuario.";
		
        StringTable.mValueHighPerTimeGain_Name                         = "Ganancia de altura/hora (km/h)";
        StringTable.mValueHighPerTimeGain_Desc                         = "Este valor indica la ganancia de altura por hora";

        StringTable.mValueHighPerTimeLoss_Name                         = "Pérdida de altura/hora (km/h)";
        StringTable.mValueHighPerTimeLoss_Desc                         = "Este valor indica la pérdida de altura por hora";

		// The caption gives the format as h:m:s. '1:05:30' reads as one hour, five minutes and
		// thirty seconds since statistics recording started.
		StringTable.mValueTime_Name                         = "Tiempo (h:m:s)";
		StringTable.mValueTime_Desc                         = "Este valor indica el tiempo transcurrido desde el inicio del registro de estadísticas.";

		// Pace is in minutes per kilometre, the inverse of speed. 6 min/km equals 10 km/h.
		StringTable.mValueCurPace_Name                         = "Ritmo (min/km)";
		StringTable.mValueCurPace_Desc                         = "Este valor muestra el ritmo actual del usuario.";
		
		StringTable.mValueAvgPace_Name                         = "Ritmo medio (min/km)";
		StringTable.mValueAvgPace_Desc                         = "Este valor muestra el ritmo medio del usuario.";
		
		StringTable.mValueMaxPace_Name                         = "Ritmo máximo (min/km)";
		StringTable.mValueMaxPace_Desc                         = "Este valor muestra el ritmo máximo del usuario.";
		
		StringTable.mValueCalo_Name                         = "Calorías (kcal)";
		StringTable.mValueCalo_Desc                         = "Este valor indica las calorías quemadas (estimadas).";
		
		// The 'consumed' items are shown in quotes in their descriptions. They translate burned
		// calories into portions of the sizes given in the captions.
		StringTable.mValueBier_Name                         = "Cerveza (0,5 l)";
		StringTable.mValueBier_Desc                         = "Este valor muestra las cervezas 'consumidas'.";

		StringTable.mValueApfelsaft_Name                         = "Zumo de manzana (0,5 l)";
		StringTable.mValueApfelsaft_Desc                         = "Este valor indica los zumos de manzana 'consumidos'.";
		
		StringTable.mValueSchnitzel_Name                         = "Escalope vienés (150g)";
		StringTable.mValueSchnitzel_Desc                         = "Este valor indica los escalopes vieneses 'consumidos'.";
		
		StringTable.mValueFrankfurter_Name                         = "Salchichas (par)";
		StringTable.mvalueFrankfurter_Desc                         = "Este valor indica las salchichas 'consumidas'";

		// The heading angle is given in degrees, as the caption states. The last statistics pair
		// in the table precedes the voting texts.
		StringTable.mValueCompAngle_Name                         = "Ángulo de rumbo (grados)";
		StringTable.mValueCompAngle_Desc                         = "Este valor indica el ángulo de rumbo actual.";
		
		StringTable.mVotingMessage                         = "¿Le gusta ape@map?\n¡Le agradeceríamos mucho su opinión!";
		StringTable.mVoteNow                         = "Califica ahora";
		
		StringTable.mPrioStatItemInfo = "Prioridad de visualización (orden)";
		StringTable.mPrioValueStatItemInfo = "Valor de prioridad";
		StringTable.mSizeStatItemInfo = "Tamaño de la visualización";
		StringTable.mBigSizeStatItemInfo = "Representación grande";
		// The priority bands do not overlap: 30-39, 20-29, 10-19 and 0-9.
		StringTable.mPrioRange1StatItemInfo = "Muy alta (30-39)";
		StringTable.mPrioRange2StatItemInfo = "Alta (20-29)";
		StringTable.mPrioRange3StatItemInfo = "Media (10-19)";
		StringTable.mPrioRange4StatItemInfo = "Baja (0-9)";
		
		// 3D-Versionsprüfung
		StringTable.mWarn3DNotOpenDirect					= "Los mapas en 3D no pueden abrirse directamente.";
		StringTable.mWarn3DNoDataAvailable					= "No hay mapas disponibles en 3D de este área.";
		// A list split by '\n', each item after the heading starting with '- '. Each map kind
		// available in 3D takes one line.
		StringTable.mWarn3DMapNotAvailable					= "El mapa actual no está disponible en modo 3D.\nMapas actuales en 3D:\n- Mapa de senderismo brújula,\n- Austria/Tirol del Sur,\n- Alemania,\n- OpenStreetMap\n- OpenCycleMap,\n- SwissMap.";
		StringTable.mWarn3DMapNotInOS						= "Mapa en 3D no disponible para este sistema operativo.";
        
        // Warnung wenn neue Inhalte am Server verfügbar sind
        StringTable.mWarnNewContentServer                   = "Los contenidos se han actualizado en el servidor y no se pueden utilizar sin actualización local.\n¿Actualizar ahora?";
        
        // Warnung wegen Rechte in Apemap Pro:
        StringTable.mWarnAllProgrammRights                  = "Por favor, establezca 'permitir siempre' en todos los derechos del programa. Si esto no es posible, los derechos deben establecerse antes de iniciar el programa. (Puede encontrar más información sobre esto en de www.mapvendor.example/rights.shtml).";
        StringTable.mWarnCopyWillLastLong                   = "Copiar y eliminar mapas puede llevar mucho tiempo. Asegúrese de que la batería está cargada.";
        StringTable.mWarnLowMemory                          = "Hay muy poca memoria libre en la tarjeta de memoria.";
        StringTable.mWarnMaybeDeleteStuff                   = "En caso necesario borrar un mapa o los datos que no sean precisos.";
        StringTable.mWarnFreeForOneYear                     = "Esta versión de ape@map se ha activado para un año.";
        StringTable.mWarnNoExtMemoryCard                    = "No se ha encontrado ninguna tarjeta de memoria externa. Si se acepta, los datos se guardarán en la (pequeña) memoria interna.";
        StringTable.mWarnGmailReopenTrack                   = "Debido a una restricción de gmail, debe cerrar ape@map con el botón Exit y luego abrir el archivo adjunto de nuevo.";
        
        // Kopieroperationsoptionen und Apemap-Verzeichnishandling
        StringTable.mChoiceCopyOptions                      = "Opciones de copia";
		// Two copy options, in the order shown.
		StringTable.mChoiceCopyOptionsValues  				= new string[] {"Se copian los mapas", "Se borra el directorio antiguo"};
        // Ends with a space and '\n', so a following line starts below it.
        StringTable.mChoiceCopyOldDirUsed                   = "Se mantiene el directorio antiguo. \n";
        // Three entries: the title first, then the two button texts.
        StringTable.mChoiceApemapDir                        = new string[]{"Directorio Apemap", "sobre", "cambiar"};
        // Three entries: the title first, then the texts for rejecting and accepting.
        StringTable.mChoiceTermsOfUse                       = new string[]{"Condiciones de uso", "rechazar", "aceptar"};
        StringTable.mChoiceMapOpen                          = "Abrir mapas";
        StringTable.mChoiceMapOpenDetails                   = "Por favor, seleccione un mapa en el menú de mapas.";
        StringTable.mChoiceTourSearch                       = "Búsqueda de tours";
        StringTable.mChoiceTourSearchDetails                = "Buscando tours";
        StringTable.mChoiceTourInfo                         = "Información de tours";
        StringTable.mChoiceConnectErr                       = "Error de conexión";
        StringTable.mChoiceConnectErrDetails                = "¿Intentarlo de nuevo?";
        StringTable.mDoYouWantToCancel                      = "¿Realmente desea cancelar?";
        StringTable.mAppCommandExecutionListTitle           = "Operaciones";
        StringTable.mLizenzeingabe                          = "Insertar licencia";
        StringTable.mBlockingRead                           = "Lectura bloqueada";
        StringTable.mDatenAbgleichAbbruch                   = "Sincronización de datos en curso. ¿Realmente desea cancelarla?";
        StringTable.mClientServiceQuestion                  = "Esta función requiere el ApemapService. ¿Quiere instalarlo ahora a través de Google Play? (En caso afirmativo, ape@map deberá reiniciarse)";
        
        // Apemap-QuickCommands:
        StringTable.mAppCmdsTitle                           = "Comandos rápidos";
        // Three visibility options for quick commands: not visible, left and right.
        StringTable.mAppCmdsVisNo                           = "No visible";
        StringTable.mAppCmdsVisLeft                         = "A la izquierda";
        StringTable.mAppCmdsVisRight                        = "A la derecha";
        
        // The '->' in both labels separates the view from its target, a dialog or a function line.
        StringTable.mAnsichtDialog                          = "Vista -> Diálogo";
        StringTable.mAnsichtFunktionszeile                  = "Vista -> Línea de funciones";
        
		StringTable.mUnknownProduct								= "No se necesita producto para '@'";
		StringTable.mPayErrorKaufInArbeit						= "Una compra ya está en progreso. Por favor, finalícela antes de continuar.";
		// Opens a parenthesis before the code, so the code and a closing parenthesis are appended
		// by the caller.
		StringTable.mPayLicenseAlreadyActive					= "Ya hay una licencia activa para este producto en su teléfono; no es necesario comprarla. (Código:";
		StringTable.mPayNoPriceDownload							= "No se ha podido descargar el precio para este producto. ¿Tiene conexión a Internet?";
		StringTable.mPayWaitForPayment							= "A la espera del pago...";
		// Used together with mPayProductQuestionBuy. The product name goes between the two parts.
		StringTable.mPayProductQuestion							= "¿Quieres comprar";
		// Holds only the second half of the purchase question, ending with '?'. Without the
		// product name and the first half joined before it, the text does not read as a sentence.
		StringTable.mPayProductQuestionBuy						= "el producto?";
		StringTable.mPayPrice									= "Precio:";
		StringTable.mPayErrorPayment							= "Error en el pago.";
		
		
		// Sounds Dialog
		StringTable.mSoundsRecord								= "Grabar";
		StringTable.mSoundsSource								= "Fuente";
        // The 30-second maximum is part of the literal, so a change in the real limit needs this
        // text changed too.
        StringTable.mSoundsRecordingTimeMax                     = "Tiempo máximo de grabación: 30 segundos";
        StringTable.mSoundsNoRecordingSupp                      = "No se pueden grabar archivos de audio. ";
        StringTable.mSoundsRecordUntilNow                       = "Hasta aquí:";
		StringTable.mSoundsViewSelect							= "Seleccionar";
		StringTable.mSoundsViewRecord							= "Grabar";
		StringTable.mSoundsViewPlay								= "Reproducir";
		StringTable.mSoundsViewVibrate							= "Vibrar";
		StringTable.mSoundsViewReset							= "Restablecer";
		StringTable.mSoundsViewSelectAudio						= "Seleccionar archivo de audio";

		StringTable.mMapDownlFinishedRestart                    = "Descarga con éxito. Por favor, reinicie ahora ApeMap.";

		StringTable.mDeletePoi                                  = "Borrar";
		StringTable.mPoiDetails                                  = "Detalles";
		StringTable.mPoiNavTo                                   = "Navegar al punto";
		StringTable.mImage                                      = "Imagen";
		StringTable.mCamera                                     = "Cámara";
		StringTable.mGallery                                    = "Galería";
		StringTable.mCategory                                   = "Categoría";
		// '@' stands for the number or name of the subordinate points.
		StringTable.mDeletePoiAndChildren                       = "¿Está seguro que desea borrar este POI y todos demás puntos '@' subordinados?";
		StringTable.mCanNotDeletePoiFromTour                    = "El POI no se puede eliminar porque es parte de un recorrido.";
		StringTable.mLoadingThumbnail                           = "La imagen se está cargando...";

		StringTable.mFunctionNotAvailableForMap                 = "Esta función sólo está disponible en el modo 2D.";

		StringTable.mShowPois                           = "Mostrar Pois";
		StringTable.mPoiCategories                            = "Poi Categorías";
		StringTable.mShowTourPois                         = "Mostrar visitas";

        StringTable.mNewHeightDataAvailable = "Nuevos datos de elevación 3D disponibles - por favor descarga en línea!";

		StringTable.mCmdWhistleDetection                            = "Reconocimiento Pfeif";
		StringTable.mCmdWhistleDetectionDetail                      = "Por detección Pfeif de la pantalla del dispositivo se enciende automáticamente cuando se detecta un silbido";

		StringTable.mCmdLayerSwitch                            = "Tarjetas y más";
		StringTable.mCmdLayerSwitchDetail                          = "Lo que puede cambiar de forma rápida y mapas y superposiciones con claridad";

		StringTable.mCmdToggleRasterLayer                           = "Cuadrícula de superposición de encendido / apagado";
		StringTable.mCmdToggleRasterLayerDetail                     = "Así que usted puede rápida y fácilmente detectar superposiciones de apagado y encendido.";

		// Labels for the layer switcher tabs, written in lower case: maps, overlays, POIs, view
		// and tours. mDownloadLayer sits between them as an action label.
		StringTable.mLayerTabMaps                           = "tarjetas";
		StringTable.mLayerTabOverlays                         = "capa";
		StringTable.mDownloadLayer              		    = "Descargar la capa";
		StringTable.mLayerTabPois                           = "Pois";
		StringTable.mLayerTabView                           = "visualización";
		StringTable.mLayerTabTours                         = "gira";

		StringTable.mBuildInfoTitle							= "(C) Tecnología Valderen, todos los derechos reservados";
	    StringTable.mBuildInfo								= "Este software contiene la biblioteca y mapa de datos OpenScienceMap de OpenStreetMap. <br>";
        
		// mOutOfValidArea and mOutOfValidAreaPl are the singular and plural forms of the same
		// message. Both end with a colon, so the place name or list follows them.
		StringTable.mOf                                     = "desde";
		StringTable.mOutOfValidArea                         = "Usted tiene una licencia para seguir rosa de los vientos, pero se encuentra fuera de rango:";
		StringTable.mOutOfValidAreaPl                       = "Usted tiene licencias para seguir rosa de los vientos, pero se encuentra fuera de rango:";

		// '@' stands for the list of maps. This text mixes "<br>" tags with "\n" line breaks.
		StringTable.mOfflineNeededForRelatedMaps            = "Ha descargado los siguientes mapas sin conexión: @ <br><br> para este uso sin conexión necesita ape @ map Pro.\n(más en www.mapvendor.example)";

		StringTable.mLoading3DData			    = "Cargando datos en 3D ...";

		// The pair and unpair labels, then the text shown when no device is paired. That text is
		// wrapped in angle brackets, which keeps it apart from device names.
		StringTable.mConnectHeartRateDevice 		    = "pareja";
		StringTable.mDisconnectHeartRateDevice 		    = "desacoplar";
		StringTable.mNoHeartRateDeviceConnected 	    = "<Pulsgurt nicht gekoppelt>";
		// '@' stands for the device name. The next two entries use the same pattern for the other
		// connection states.
		StringTable.mHeartRateDeviceConnecting 		    = "@ (Conectar ...)";
		// Each of these uses '@' for the device name, followed by the state in parentheses.
		StringTable.mHeartRateDeviceConnected 		    = "@ (Conectado)";
		StringTable.mHeartRateDeviceDisconnected 		= "@ (No conectado)";
		
		StringTable.mBluetoothNotEnabledMessage 		= "Bluetooth está desactivado. Por favor, active en Configuración / Conexiones / Bluetooth.";
		
		StringTable.mApplicationDirNotFound 		    = "No se ha encontrado directorio de la aplicación.";
		
		StringTable.mToastBackButtonClose			    = "Cuando se pulsa de nuevo, se cierra apemap!";
		
		// Two '@' placeholders: the available space first, then the required space.
		StringTable.mDiskSpaceTooLow                   = "Disponible muy poco espacio.\nDisponible: @ requiere: @";
		// The last assignment in the constructor. Once it has run, every field written by this
		// class holds its Spanish text until another table writes it again.
		StringTable.mHandleUrlFailed                   = "¡Error en el procesamiento de URL!";
    }
}
}
