/*
 * Fills the shared StringTable with one language's interface text through a single constructor
 * that makes a long run of static field assignments. The object keeps nothing of its own and
 * returns nothing. Its only effect is the values left in StringTable's fields, so whichever code
 * last assigned those fields decides what the program shows. The statements run in source order,
 * and the choice lists are new String[] arrays built on every construction, so a reference taken
 * from an earlier construction keeps pointing at the old array. The texts use '\n' breaks, HTML
 * entities, <br> tags and '@' characters, which the comments below treat by their position in each
 * string.
 */
using System;

namespace pelvabex.lang
{
/// <summary>
/// Russian text resource. Creating an instance fills the static fields of StringTable with Russian
/// labels, prompts, option lists and error texts. The class keeps no state of its own, so each new
/// instance overwrites the same shared fields again.
/// </summary>
public class StringTableImpl_RU : java.lang.ObjectJava
{
        /** Ctor, Initializes all members. */
		public StringTableImpl_RU()
		  {
			 // Text uses HTML entities such as &quot;, &lt;, &gt; and markup such as <br><br>
			 // inside the string literal. These survive only where the text is shown by a
			 // component that interprets them; elsewhere they appear literally.
			 StringTable.m3D_ApemapProRequired =
				"Для 3D-вид является «обезьяна @ карту Pro&quot; требуется.";

			 // A second 3D requirement text, about a licence for the current map rather than the
			 // product tier named just above. Keeping the two as separate fields lets the two
			 // missing requirements be reported with different wording.
			 StringTable.m3D_MapLicenseRequired = "Лицензия на Current карту.";
			 // Plain two-letter language code stored as a string, not a culture object. A default
			 // == or Equals comparison against it is ordinal and case-sensitive, so "RU" and "ru"
			 // would not match.
			 StringTable.mLanguage = "RU";
			 // The language's name in its own script. mLanguage above is a short code; this value
			 // is the readable form.
			 StringTable.mLanguageName = "Русский";
			 // Generic loading caption with a space before the ellipsis. mMapCanvas_Loading
			 // further down holds a separate loading text of its own, so changing this one leaves
			 // the map canvas caption as it is.
			 StringTable.mLoading = "Загрузка ...";
			 StringTable.mRepeat = "Повторение";
			 // The '@' in this caption belongs to the product name wording, not to a value
			 // position. Any count of '@' characters in this text includes it.
			 StringTable.mApeMapInfos = "обезьяна @ карте Информация";
			 // mCancel, mOk, mYes and mNo are single-word captions with no trailing punctuation,
			 // unlike the sentence-style error texts further down.
			 StringTable.mCancel = "Выкинуть";
			 StringTable.mOk = "Хорошо";
			 StringTable.mYes = "Да";
			 StringTable.mNo = "Нет";
		     // Indented with spaces instead of a tab like its neighbours. The whitespace has no
		     // effect on the assigned value.
		     StringTable.mLater = "Позже";
			 // mInformation and mError are single nouns suited to dialog titles. mError differs
			 // from the coded mError_0001 family, which carries a number at the start of the text.
			 StringTable.mInformation = "Информация";
			 StringTable.mError = "Ошибка";
			 // The same word appears again as mKeyAssign_Fire further down. The two fields are
			 // independent, so editing one does not change the other.
			 StringTable.mSelect = "Выбор";
			 // The "\n" splits the text into two lines. The 30-second figure in the second line is
			 // only literal text; nothing in this constructor sets a search time.
			 StringTable.mSearchGps = "Поиск GPS устройств\n(Прибл. 30 секунд)";
			 // The untranslated identifier GpsReader is embedded in the sentence. mNoGpsSelected
			 // on the next line repeats the same pattern, so both texts change together if that
			 // word is replaced.
			 StringTable.mNoGpsFound = "Нет GpsReader не найдено!";
			 StringTable.mNoGpsSelected = "Нет GpsReader не выбрали!";
			 // Ends with "Ошибка:" after a newline. An error detail appended to this text would
			 // therefore start on its own line, right after the colon.
			 StringTable.mGpsSearchFailed = "Поиск GPS устройства не удалось!\nОшибка:";
			 // Two-entry choice list for boolean settings. Its length is two, so the text at index
			 // 0 and index 1 is what a selection index of 0 or 1 would pick.
			 StringTable.mBooleanChoices = new String[]
			 {
			"Один",
			"Из"};
			 // Confirmation caption, separate from mOk, so a confirm action and a plain
			 // acknowledgement can carry different words.
			 StringTable.mConfirm = "Представлять";
			 // Question form ending in "?", so it suits a yes/no dialog built from mYes and mNo.
			 StringTable.mPropertyReset =
				"Вы хотите сбросить эту недвижимость на самом деле?";

			 // Short restart notice. mPropertyRequiresRestart below is the longer version with a
			 // question, and the two fields are set independently.
			 StringTable.mPropertyExit = "Это изменение требует перезагрузки!";
			 // The message is built with "+" from three literals. The "<br><br> " in the middle is
			 // a markup line break, not a newline character, unlike the "\n" used in other texts.
			 StringTable.mPropertyRequiresRestart =
				"Измененная от вас настройки вступят в силу после обезьяна @ карту перезапуска. "
				+ "<br><br> " + "обезьяна @ карту бросить сейчас?";

			 // mEdit, mReset, mExit and mBack are single-word captions. mSoundsViewReset much
			 // further down holds the same word as mBack in its own field.
			 StringTable.mEdit = "Редактировать";
			 StringTable.mReset = "Сброс";
			 StringTable.mExit = "Выход";
			 StringTable.mBack = "Назад";
			 // The undo label is stored as the entity "&lt;", not the character itself. It needs
			 // entity-decoding display to read as a single angle bracket.
			 StringTable.mUndo = "&lt;";
			 // One sentence with no markup or '@'. It appears as is wherever the demo notice is
			 // shown.
			 StringTable.mDemoInfo =
				"В настоящее время в демо-режиме, поэтому, отображается текущая карта Apemap.";

			 // A bare label with no colon, unlike mLicenseValidUntil and similar texts that end in
			 // ':' before a value.
			 StringTable.mDemoRemainingDuration = "Демо-продолжительность";
			 // Ends with a question mark, so it reads as the prompt of a yes/no choice about
			 // unlocking.
			 StringTable.mDemoUnlock = "Разблокировать Теперь?";
			 // This mixes a real "\n" newline with "<br><br>" markup in one text. Which of them
			 // produces a break depends on how the dialog renders it.
			 StringTable.mExitDuringTrackRecording =
				"Это записано только один трек.\n"
				+ "Если вы подражать @ карте будет закончить прерванную послужной список и возобновилась только когда вы подражать @ карте "
				+ "снова звезда тест. <br><br> " + "Выйти в любом случае?";


			 // Close in meaning to mError_0095 further down, but without the numeric code. The two
			 // are separate fields, so the coded and uncoded forms can differ.
			 StringTable.mSaveEmptyTrack = "Трек пуст";
			 // mClose through mDelete are single-word captions for file and dialog actions,
			 // assigned one after another with no shared value between them.
			 StringTable.mClose = "Близко";
			 StringTable.mProperties = "Настройки";
			 StringTable.mProperty = "Свойство";
			 StringTable.mOpen = "Открыто";
			 StringTable.mSave = "Сохранить";
			 StringTable.mDelete = "Удалять";
			 // Waiting caption with the same spaced ellipsis style as mLoading.
			 StringTable.mWaiting = "Подождите ...";
			 StringTable.mImportant = "Важно";
			 // mCreateDirectory is a short caption, while mDirectoryCreationTitel further down is
			 // a separate title text for the same action.
			 StringTable.mCreateDirectory = "Новая папка";
			 StringTable.mRename = "Переименовать";
			 StringTable.mCopy = "Копия";
			 StringTable.mCut = "Вырезать";
			 StringTable.mPaste = "Вставить";
			 // mSendFile and mSend on the next line hold identical text, so a screen showing both
			 // would show the same word twice.
			 StringTable.mSendFile = "Послать";
			 StringTable.mSend = "Послать";
			 // mLicenseS and mLicenseV name the two licence levels. They are plain labels, and no
			 // value or check is attached to them here.
			 StringTable.mLicenseS = "Стандартная версия";
			 StringTable.mLicenseV = "Полная версия";
			 // Prompt for choosing the map directory. mChoiceApemapDir further down is a different
			 // text, an array of sentence fragments around a path.
			 StringTable.mApemapDir = "Выберите каталог карты";
			 StringTable.mSearchResult = "Результаты поиска";
			 // Short label for the search input field.
			 StringTable.mSearchTerm = "Срок";
			 StringTable.mPCHelp = "PC / Помощь";
			 // mHelp is the single-word caption. mPCHelp above combines a PC part and a help part
			 // with a slash.
			 StringTable.mHelp = "Помогите";
			 StringTable.mAttention = "Внимание";
			 StringTable.mIgnore = "Игнорировать";
			 // Ends with a colon, so it reads as a lead-in for a hint that follows.
			 StringTable.mHint = "Заметка:";
			 StringTable.mMemoryCard = "Карта памяти";
			 StringTable.mDestinationPoint = "Целевая точка";
			 // Ends with a colon, so a distance value is expected after it. mDistance further down
			 // is the label form without the colon.
			 StringTable.mDestinationPointIn = "Расстояние:";
			 StringTable.mZoom = "Увеличить";
			 StringTable.mGpsConnection = "Подключение GPS";
			 StringTable.mDifficulty = "Трудность";
			 StringTable.mAroundCircle = "Периметр";
			 // Ends without a colon even though a sort key is expected to follow. The sort keys
			 // themselves are the mSort* fields further down.
			 StringTable.mSortAbout = "Сортировать по";
			 StringTable.mOffline = "Автономный";
			 StringTable.mSportsType = "Спорт";
			 // Same text as mInfoNoSat further down. Both are set here as separate fields, so one
			 // can be changed without the other.
			 StringTable.mSearchForSatellits = "Поиск спутника ...";
			 // mWithNetwork and mWithoutNetwork start in lower case, so they read as continuations
			 // of a sentence or label rather than as standalone captions.
			 StringTable.mWithNetwork = "с сетью";
			 StringTable.mWithoutNetwork = "без власти";
			 StringTable.mDistance = "Расстояние";
			 StringTable.mSearchHasStarted = "Поиск начался ...";

			 // mLoadTour and mLoadTrack both end in a spaced ellipsis, marking an operation in
			 // progress like mLoading.
			 StringTable.mLoadTour = "Загрузка тур ...";

			 StringTable.mLoadTrack = "Загрузите трек ...";
			 // mGoto is a short caption. mNavigateTo further down is a separate text with similar
			 // use.
			 StringTable.mGoto = "Перейти к";
			 // Unit suffix for kilometres, appended after a number where distances are printed.
			 StringTable.mKilometerShort = "км";
			 // Uses &quot; twice around a menu entry name inside the sentence. Where the text is
			 // shown without entity decoding, the entities appear literally.
			 StringTable.mPreloadHint =
				"Для хранения карт, пожалуйста, нажмите на стрелку справа от нужной карты, а затем &quot;вызвать карту&quot; Выбрать";

			 StringTable.mOnlineHelp = "Помощь онлайн";

			 // A question with a parenthetical note, ending in "?". It suits a yes/no dialog that
			 // confirms removing maps.
			 StringTable.mClearNotUsedMaps =
				"Удалите Нет онлайн карту, теперь, (примечание: это может занять некоторое время)?";

			 // mTop50MapsNoPreload and m3DMapsNoPreload on the next field are parallel messages
			 // for two map kinds that cannot be stored offline.
			 StringTable.mTop50MapsNoPreload =
				"Top50 карты поддерживают форума не спасти.";

			 StringTable.m3DMapsNoPreload =
				"Поддержка 3D карты форума не спасти.";

			 // Plain failure text without a code. mError_0002 further down is the coded
			 // counterpart that also carries a '@' for the map.
			 StringTable.mMapNotOpened = "Карта не может быть открыт";

			 // mTypeMapLicense, mTypeMapOnline and mTypeMapOnline3D label three map kinds. They
			 // are separate fields, not an array, so no index links them.
			 StringTable.mTypeMapLicense = "Роялти карту";
			 StringTable.mTypeMapOnline = "Онлайн Карта";
			 StringTable.mTypeMapOnline3D = "Онлайн 3D карта";
			 // mMapSize and mMapSizeWorldwide are two size labels. The second one adds the
			 // worldwide scope to the same word.
			 StringTable.mMapSize = "Размер";
			 StringTable.mMapSizeWorldwide = "Размер по всему миру";
			 StringTable.mMapGroup = "Группа Card";
			 StringTable.mHeightData = "Высота данные";
			 StringTable.mMore = "Подробнее ...";
			 // Same word as mPropertiesGui and mMapCanvas_Display. The three fields are assigned
			 // separately.
			 StringTable.mShow = "Дисплей";
			 StringTable.mAsTarget = "В качестве целевой точки";
			 StringTable.mNavigateTo = "Перейдите к";
			 // mNavStart, mNavStartTour and mNavEnd are navigation start and end captions.
			 // mNavStartTour combines a start word and a tour information phrase with a comma.
			 StringTable.mNavStart = "Начать";

			 StringTable.mNavStartTour = "Начните, Экскурсионное информация";

			 StringTable.mNavEnd = "Конец";
			 // Label for a map section action. mCmdLoadMaps and mCmdPreload further down are other
			 // captions for map loading.
			 StringTable.mLoadMapPart = "Платежных карт";
			 StringTable.mPeakfinder = "3D Summit видоискатель";
			 // The calibration instruction is one literal with no line breaks. A dialog shows it
			 // as a single paragraph unless it wraps the text itself.
			 StringTable.mPeakfinderDetail =
				"Пожалуйста, калибровку компаса с некоторыми 8 движений, а затем держать телефон вертикально!";

			 // mActivate differs from mActivateProduct a few lines below. They are two fields with
			 // different words, not one shared caption.
			 StringTable.mActivate = "Размыкание";
			 StringTable.mCustomersBought = "Клиенты также купили:";
			 StringTable.mProducts = "Продукты";
			 StringTable.mLoadProductInfo = "Загрузка информации о товаре ...";
			 StringTable.mReactivateProduct = "Восстановление";
			 StringTable.mActivateProduct = "Активировать";
			 StringTable.mProductDetails = "Подробности";
			 // Ends with a colon, so the expiry value is expected to follow directly after it.
			 StringTable.mLicenseValidUntil =
				"не Лицензия действительна до:";

			 // mLocationData through mLoadOnlineMaps label map categories and actions, one field
			 // per category with no ordering link.
			 StringTable.mLocationData = "Места обитания";
			 StringTable.mFreeMaps = "Бесплатные карты";
			 StringTable.mLicMaps = "Лицензионные карты";
			 StringTable.mVtMaps = "Векторные карты";
			 StringTable.mPxMaps = "Карты Pixel";
			 StringTable.mOnlineMaps = "Онлайн Карты";
			 StringTable.mLoadOnlineMaps = "Загрузка карты онлайн";
			 // mNoLicenseForMap is about a map licence, and mNoApemapProForMap below is about the
			 // product tier. The split matches the two 3D requirement texts at the top.
			 StringTable.mNoLicenseForMap =
				"Нет лицензии для этой карты.";

			 // The '@' in this text is part of the product name wording and does not mark a value.
			 StringTable.mNoApemapProForMap =
				"Нет лицензии на обезьяна @ карте Pro.";

			 // mLowMemForMap and mIsNoCompleted each end in "!" and describe why a map cannot be
			 // used.
			 StringTable.mLowMemForMap = "Недостаточно памяти для этой карты!";
			 StringTable.mIsNoCompleted = "Карта не является полным!";
			 // Begins with a <br> tag and ends with a colon. Shown after other text, it starts on
			 // a new line and introduces a list that follows the colon.
			 StringTable.mContainedOfflineMaps =
				"<br> в автономном режиме карты включены:";
			 StringTable.mFileName = "Имя файла";
			 StringTable.mContinue = "Дальше";
			 // "@" inside &quot; entities is part of this text. Like the other '@' marks in this
			 // table, it sits where a value would appear.
			 StringTable.mMapStartupInfoTMobile =
				"T-Mobile AustrianMap Действие\n"
				+ "Эта карта вы можете в &quot;@&quot; использовать бесплатно";

			 // Two literals joined with "+", the first ending in "\n". Its '@' sits at the end of
			 // the sentence, while the text above puts its '@' inside &quot; entities.
			 StringTable.mMapStartupInfoTelering =
				"Telering AustrianMap Действие\n" + "Эта карта может быть использована свободно @.";

			 // mSortAscending and mSortDescending are the two direction captions. mSortByName and
			 // mSortByDate below are the sort-key captions.
			 StringTable.mSortAscending = "Восходящий";
			 StringTable.mSortDescending = "Нисходящий";
			 StringTable.mSortByName = "По имени";
			 StringTable.mSortByDate = "Дата";
			 // mProductTransaction is the singular and mProductTransactions the plural form of the
			 // same word.
			 StringTable.mProductTransaction = "Сделка";
			 StringTable.mProductTransactions = "Операции";
			 // Both this and the next text start in lower case, so they read as the end of a
			 // sentence that begins with a product or transaction name.
			 StringTable.mProductTransSuccess = "успешно восстановлен";
			 StringTable.mProductTransNoSuccess = "не восстановлено";
			 // Ends with a colon, so a value such as a licence code is expected to follow it when
			 // displayed.
			 StringTable.mProdcutYouHaveALicense =
				"Есть ли у вас лицензия, код:";
			 // mProdcutPrice, mProdcutButtonBuy and mProdcutButtonMoreInfo are captions for the
			 // product screen. They follow the same field naming as mProdcutYouHaveALicense above.
			 StringTable.mProdcutPrice = "Скорость";
			 StringTable.mProdcutButtonBuy = "Покупка";
			 StringTable.mProdcutButtonMoreInfo = "Подробнее";
			 // Shown in place of a price when none is available. It is a single word with no
			 // punctuation, so it can sit where a number would.
			 StringTable.mProdcutPriceNotAvailable = "Недоступен";
			 // Similar in meaning to mPayErrorKaufInArbeit further down. The two are separate
			 // fields with different wording.
			 StringTable.mProductPaymentInProgress =
				"Покупка находится в стадии разработки, пожалуйста, закройте покупку перед началом!";

			 // Each product has a short name field and an _Info field with the longer description.
			 // The four SwissMap regions follow this pairing in the same order.
			 StringTable.mProduct_SwissMap_NW = "SwissMap Северо-Запад";
			 // The map scale inside the _Info texts is plain text. Nothing here parses or checks
			 // the "1: 25000" figure.
			 StringTable.mProduct_SwissMap_NW_Info =
				"Туризм Карта Швейцария 1: 25000 (Северо-Запад)";

			 StringTable.mProduct_SwissMap_NE = "SwissMap Северо-Восток";
			 StringTable.mProduct_SwissMap_NE_Info =
				"Туризм Карта Швейцария 1: 25000 (Северо-Восток)";

			 StringTable.mProduct_SwissMap_SE = "SwissMap Юго-Восточной";
			 StringTable.mProduct_SwissMap_SE_Info =
				"Туризм Карта Швейцария 1: 25000 (South East)";

			 StringTable.mProduct_SwissMap_SW = "SwissMap Юго-Западная";
			 StringTable.mProduct_SwissMap_SW_Info =
				"Туризм Карта Швейцария 1: 25000 (Юго-Запад)";

			 // mProduct_AustrianMap and mProduct_AustrianMap_TMobile are two names for the same
			 // map line, and mProduct_AustrianMap_Info serves as the description.
			 StringTable.mProduct_AustrianMap = "AustrianMap";
			 StringTable.mProduct_AustrianMap_TMobile = "AustrianMap T-Mobile";
			 StringTable.mProduct_AustrianMap_Info =
				"Туризм карту Австрия 1: 50000";

			 // Each regional map below uses the same name and _Info pattern as the SwissMap
			 // entries above, with a 1:50 000 scale written in the text.
			 StringTable.mProduct_KompassKorsika = "Корсика";
			 StringTable.mProduct_KompassKorsika_Info =
				"Туризм Карта Корсика 1: 50.000";

			 StringTable.mProduct_KompassToscana = "Тоскана";
			 StringTable.mProduct_KompassToscana_Info =
				"Туризм карту Тоскана 1: 50.000";

			 StringTable.mProduct_KompassMadeira = "Мадера";
			 StringTable.mProduct_KompassMadeira_Info =
				"Туризм Карта Мадейра 1: 50000";

			 // mDay and mMonth are single-word unit captions. mShadowtime and mShadowCalc below
			 // name the shadow features.
			 StringTable.mDay = "День";
			 StringTable.mMonth = "Месяц";
			 StringTable.mShadowtime = "Время Теней";
			 StringTable.mShadowCalc = "Тень";
			 // Three literals joined with "+". A "\n" ends the first sentence, and the second and
			 // third literals run together with a space at the joint.
			 StringTable.mFileSyncInfo_iPhone =
				"Пожалуйста начать обезьяна @ карту рабочий стол на компьютере.\n"
				+ "Синхронизация данных работает только тогда, когда ваш компьютер и мобильный телефон "
				+ "подключены через WiFi или &quot;Персональная Hotspot» друг с другом.";

			 // Parallel to the text above for the other platform. The only change is the wording
			 // of the connection method at the end, and the same "\n" break follows the first
			 // sentence.
			 StringTable.mFileSyncInfo_Android =
				"Пожалуйста начать обезьяна @ карту рабочий стол на компьютере.\n"
				+
				"Синхронизация данных работает только тогда, когда ваш компьютер и мобильный телефон подключены через WiFi "
				+ "или «привязывать» друг с другом.";

			 // Describes the case where source and destination are the same file, so a paste would
			 // not be possible.
			 StringTable.mFileDialog_SrcEqDst =
				"На исходном и конечном файлы идентичны, нет возможности вставить!";

			 // mPreloaderNoAvailableMem is the low-memory warning. mPreloaderAvailableMem on the
			 // next field is a label ending in a colon for the free-memory figure.
			 StringTable.mPreloaderNoAvailableMem = "Слишком мало свободной памяти!";

			 StringTable.mPreloaderAvailableMem = "Доступная память:";
			 // mPreloaderSelectedMapsAvailable, mPreloaderSelectedMapsLoaded and
			 // mPreloaderSelectedMapsDeleted report the three outcomes for selected maps.
			 StringTable.mPreloaderSelectedMapsAvailable =
				"Отдельные карты уже доступны";
			 StringTable.mPreloaderSelectedMapsLoaded =
				"Избранные загруженные карты erfolreich";
			 StringTable.mPreloaderSelectedMapsDeleted = "Удаленные карту";
			 // Two literals joined with "+". The <br><br> tag separates the question from the
			 // parenthetical note about continuing the download later.
			 StringTable.mPreloaderCanceled =
				"Карта загрузки отменяется, неполные данные, чтобы исключить сейчас? <br><br> "
				+ "(Если нет, позже можно fortzgesetzt Скачать)";

			 // Title for the group of GPS-not-possible messages. The four texts that follow cover
			 // the system setting, app permission, general error and background cases.
			 StringTable.mGpsNotPossibleTitle = "Ссылка";
			 // The "\n" in the middle splits the instruction into two lines, with the
			 // system-settings part first.
			 StringTable.mGpsNotPossibleSystem =
				"Пожалуйста, в настройках системы\nактивировать GPS!";

			 StringTable.mGpsNotPossibleForApp =
				"Пожалуйста, в системе настройки для обезьяны @ карте с помощью разрешения на GPS!";

			 // Two literals joined with "+". A "\n" sits between the first sentence and the
			 // platform-specific explanation.
			 StringTable.mGpsNotPossibleError =
				"Ваше местоположение не может быть определено.\nНа iPhone / Ipad, необходимо, чтобы при включении GPS, "
				+ "подключение к сети доступно. Режим самолета не активен.";

			 // The "=&gt;" entities render as arrows between steps of a settings path when
			 // entities are decoded. Three literals are joined without any line break.
			 StringTable.mGpsNotPossibleBackground = "'Фоновое обновление &quot;отключена, запись трека прерывается, когда обезьяна @ карта "
				+ "в фоновом режиме или "
				+ "автоматическая блокировка запирает свой телефон. (См Настройки =&gt; Общие =&gt; фоновое обновление)";

			 // mFileDlgTitel and mQuestion are dialog titles. mQuestion appears again as the text
			 // of mTrackDlg_OverwriteTitle further down.
			 StringTable.mFileDlgTitel = "Исследователь";
			 StringTable.mQuestion = "Вопрос";
			 // Contains one '@'. It sits where the file name stands in the question, and a
			 // translation must keep exactly one.
			 StringTable.mDeleteFileQuestion =
				"Хотите '@' действительно удалить?";

			 // mDirectoryCreationTitel is the dialog title and mDirectoryCreationName the field
			 // label inside it. mRenameTitle and mRenameName below follow the same pattern.
			 StringTable.mDirectoryCreationTitel = "Создать каталог";
			 StringTable.mDirectoryCreationName = "Название";
			 // One '@' for the file name, followed by a markup break and the overwrite question.
			 StringTable.mOverwriteFileQuestion =
				"Файл '@' уже существует! <br><br> " + "Заменить его?";

			 StringTable.mRenameTitle = "Переименовать";
			 StringTable.mRenameName = "Новое имя";
			 // Single '@' where the list of products appears.
			 StringTable.mWebLicenseInfo_ActivateProducts =
				"Включить следующие продукты: @";

			 // Ends with a colon, so the list of imported products is expected to follow it.
			 StringTable.mWebLicenseInfo_ActivateSuccess =
				"Успешно импортируются:";

			 // Warning for an empty product selection. It has no '@', unlike the surrounding
			 // licence texts.
			 StringTable.mWebLicenseInfo_NoProducts =
				"Не выбрано ни одного изделия!";

			 // This text carries two '@' marks. Any replacement text must keep both, since the
			 // counts it shows would otherwise lose a slot.
			 StringTable.mWebLicenseInfo_ActivationCount =
				"Количество активированных устройств: @ @ из";

			 // Single '@' where the end date stands.
			 StringTable.mWebLicenseInfo_ActivationEndDate =
				"Активированный на новом устройстве, чтобы: @";

			 // Single '@' where the licence code stands.
			 StringTable.mWebLicenseInfo_YourCode = "Lizencode: @";
			 // Settings category captions, each its own field. mPropertiesAll and
			 // mPropertiesPlugins extend the list beyond the main categories.
			 StringTable.mPropertiesGen = "Вообще";
			 StringTable.mPropertiesMap = "Карты";
			 StringTable.mPropertiesTrack = "Трек";
			 StringTable.mPropertiesGPS = "GPS";
			 StringTable.mPropertiesCom = "Связи";
			 StringTable.mPropertiesAll = "Все настройки";
			 StringTable.mPropertiesPlugins = "Плагины";
			 StringTable.mPropertiesGui = "Дисплей";
			 // mPropertiesProfilSave and mPropertiesProfilLoad are the two profile actions, and
			 // their result texts are mPropertiesProfilSaveInfo and mPropertiesProfilLoadInfo
			 // below.
			 StringTable.mPropertiesProfilSave = "Сохранить в профиль";
			 StringTable.mPropertiesProfilLoad = "Профиль нагрузки";
			 StringTable.mPropertiesWholeDisplay = "Полноэкранный";
			 // Two literals joined with "+". The first ends with "\n", so the success line and the
			 // restart request appear on separate lines.
			 StringTable.mPropertiesProfilLoadInfo =
				"Профиль загружен успешно!\n"
				+ "Пожалуйста Создание обезьяна @ карту, чтобы новые изменения вступили в силу!";

			 // Ends with a colon, so the saved profile name or path is expected to follow it.
			 StringTable.mPropertiesProfilSaveInfo =
				"Профиль успешно сохранены:";

			 // Combines &quot; entities around the product name with a <br><br> break before the
			 // unlock question. The '@' in it belongs to the product name.
			 StringTable.mPermissionsInfo =
				"Эта функция требует &quot;обезьяна @ карту Pro&quot;. <br><br> "
				+ "Разблокировка теперь?";

			 // Three literals joined with "\n". The middle line holds the product name in &quot;
			 // entities.
			 StringTable.mVollversionInfoZoom =
			"Для просмотра этого зума уровень нужно\n" + "&quot;Обезьяна @ карту Pro&quot;\n"
				+ "(Подробнее об этом ниже www.mapapp.example).";

			 // Plain licence notice without '@' or a code.
			 StringTable.mMissingMapLicense =
				"Для этой карты вам понадобится лицензия.";

			 StringTable.mVersionInfo = "Информация о версии";
			 // Three literals joined with "+". Only the first ends with "\n", so the second and
			 // third literals form one line.
			 StringTable.mGpsReaderInfo =
				"Сохраняет последний успешно используется GPS устройства!\n"
				+
				"Если вам нужно сбросить это свойство хотел для новых GPS устройств, "
				+ "следующего подключения.";

			 // mGpsSearchInfo is the in-progress caption. mGpsConnectFailed is the short failure
			 // text without a code, next to the coded mError_0017.
			 StringTable.mGpsSearchInfo = "Поиск GPS устройств ...";
			 StringTable.mGpsConnectFailed = "GPS Connect удалось";
			 // The parenthesised letters mark singular or plural forms inside the text. The value
			 // is one fixed string either way.
			 StringTable.mMapInvalidDescriptors =
				"Неверно (г) Mapdescriptor (ы) найдено!";

			 StringTable.mNotFound = "Не найдено";
			 // mNotAWholeNumber and mNotANumber start in lower case, so they read as the end of a
			 // sentence that begins with the rejected input.
			 StringTable.mNotAWholeNumber =
				"не является целым числом";

			 StringTable.mNotANumber =
				"не является числом! (Неправильный десятичного разделителя?)";

			 StringTable.mMapGpsPosOutOfMap = "Положение GPS за пределами карты!";
			 // Setting label for the GPS source. Its choice lists are the two mPropGpsSourceValues
			 // arrays below.
			 StringTable.mPropGpsSource = "GPS Источник";
			 StringTable.mPropGpsSourceInfo =
				"Определяет, какие GPS соединение должно использоваться.";

			 // GPS source choices. This array has two entries, and the next one extends the same
			 // order with a third. The first two positions match between both arrays, so an index
			 // chosen from the short list names the same source in the long one.
			 StringTable.mPropGpsSourceValues = new String[]
			 {
			"GPS",
			"Bluetooth_GPS"};
			 // Same leading entries as mPropGpsSourceValues with one extra item at index 2.
			 // Reordering either array would break that index correspondence.
			 StringTable.mPropGpsSourceValues2 = new String[]
			 {
			"GPS",
			"Bluetooth_GPS",
			"HGE-100"};

			 // Label for the orientation setting. mPropDisplayOrient further down holds the same
			 // text in a separate field.
			 StringTable.mPropDisplayOrientation = "Ориентация экрана";
			 // Two literals joined with "+". The quotes mix typographic quotation marks with
			 // &quot; entities, which display as quotes only where entities are decoded.
			 StringTable.mPropDisplayOrientationInfo =
				"Определяет, используется ли дисплей в «высокой» или в формате 'Кер &quot;. "
				+ "В &quot;датчика&quot; на должность мобильных телефонов автоматически регулируется выравнивание.";

			 // Three orientation choices. They correspond by position to
			 // mPropDisplayOrient_Portait, _Land and _Sensor further down, which hold the same
			 // three words.
			 StringTable.mPropDisplayOrientationValues = new String[]
			 {
			"Высокий",
			"Поперечный",
			"Датчик"};

			 // Label for A-GPS support. The info text below is one long literal with no breaks.
			 StringTable.mPropAGpsAllowed = "A-GPS поддержки";
			 StringTable.mPropAGpsAllowedInfo =
				"С A-GPS Поддержка является ускорение поиска от текущей позиции устанавливается соединение с Интернет, если таковые имеются. Это может привести к стоимости в зависимости от вашего тарифного плана, при определенных обстоятельствах.";

			 // Label and info text for the local distance workaround setting, the label first and
			 // the longer explanation after it.
			 StringTable.mPropLocalDist = "Местное Distanzberechung";
			 StringTable.mPropLocalDistInfo =
				"Обходной путь для неправильного расчета расстояния в мобильной ОС или прошивки";

			 // Three choices for the track navigation arrow: on, on with crosshair, off. The info
			 // text below refers to the first two by name.
			 StringTable.mPropTrackNavigation = new String[]
			 {
			"Один",
			"(С перекрестия)",
			"Из"};
			 // Label of the setting whose choices are the mPropTrackNavigation array above.
			 StringTable.mPropTrackNavigationArrow =
				"Трек навигации стрелка";
			 StringTable.mPropTrackNavigationArrowInfo =
				"Когда '' является, если открыть дорожку и ваше текущее положение вблизи дорожек, "
				+
				"вместо того, чтобы перекрестье &quot;навигационной Track стрелки&quot; появляется. С 'A (с перекрестия)' является 'трек навигации стрелка &quot;также отображается.";

			 // Label for the compass setting. The info text below describes the colour change of
			 // the arrow when the compass is used.
			 StringTable.mPropUseCompass = "Используйте компас";
			 StringTable.mPropUseCompassInfo =
				"Когда активный, магнитный компас вашего телефона используется, когда вы не двигаетесь прямо. Вы понимаете, что магнитный компас используется, когда направление компаса стрелка синий вместо зеленого световых вспышек.";

			 // Label for the setting whose options are mPropPerspectiveValues just below.
			 StringTable.mPropPerspective = "Перспектива";
			 // Two perspective options. Index 0 is "3D" and index 1 is "2.5D".
			 StringTable.mPropPerspectiveValues = new String[]
			 {
			"3D",
			"2.5D"};

			 // mPropCache and mPropCacheDetail form a label and description pair for the 3D map
			 // cache.
			 StringTable.mPropCache = "3D карта кэша";
			 StringTable.mPropCacheDetail = "Переход на 3D картах очень быстро";
			 // The label states the accepted range 50 to 200 percent. That range is only text
			 // here; nothing in this class enforces it.
			 StringTable.mPropHeightFactor =
				"Коэффициент Высота в% (50-200)";

			 // Description of the height factor. The label above carries the 50 to 200 range in
			 // its text.
			 StringTable.mPropHeightFactorDetails =
				"Таким образом высота горы могут быть изменены искусственно";

			 // Label and warning for the 3D beta option. The description states in text that the
			 // feature is not guaranteed.
			 StringTable.mProp3DBeta = "3D бета";
			 StringTable.mProp3DBetaDetails =
				"Разблокировать 3D для (слабых) телефонов. Функция НЕ гарантируется, может вызвать крах приложения.";

			 // The shadow distance label is followed by its description. Both are plain texts with
			 // no range or value in them.
			 StringTable.mPropShadowDist = "Снижает тени расстояние";
			 StringTable.mPropShadowDistDetails =
				"Снижение тень расстояние для более высокой производительности рендеринга";

			 // mPropFPS3dNormal and mPropFPS3dNavigation are the two frame rate labels, and they
			 // share the one description text mPropFPS3dDetails.
			 StringTable.mPropFPS3dNormal = "Кадры / сек (опрос)";
			 StringTable.mPropFPS3dDetails =
				"Количество кадров / сек может быть уменьшена для лучшей производительности батареи";

			 StringTable.mPropFPS3dNavigation = "Кадры / сек (навигация)";
			 // Label for clearing licences from the phone. mCmdClearLicenses and mLicenceMgr_Clear
			 // further down are related texts in other fields.
			 StringTable.mPropClearLicenses = "Удалить из лицензий телефонов";
			 // Two literals joined with "+", with no line break between them.
			 StringTable.mInfoLicenses =
				"Без активации карты для тура только вызвал. "
				+
				"Затем можно активировать позже, не загружая снова. Подробную карту можно только после активации.";

			 // Label of the backlight setting whose levels are mPropDisplayLightLevels below.
			 StringTable.mPropDisplayLight = "Продолжительность освещения";
			 StringTable.mPropDisplayLightInfo =
				"Если 'A' является подсветка экрана активным до тех пор, обезьяна @ карте "
				+ "находится на переднем плане. Тем не менее, это увеличивает расход заряда аккумулятора значительно.";

			 // Three backlight levels. Index 0 is off, and indexes 1 and 2 are the 50% and 100%
			 // steps.
			 StringTable.mPropDisplayLightLevels = new String[]
			 {
			"Из",
			"50%",
			"100%"};

			 // Label of the function bar height setting whose options are mPropWidgetHeightLevels
			 // below.
			 StringTable.mPropWidgetHeight = "Функция Бар Высота";
			 StringTable.mPropWidgetHeightInfo =
				"Указывает высоту дисплея по отношению к высоте (1/4 или 1/3) функции баров.";

			 // Two height options, with one third listed before one quarter. This order is the
			 // reverse of the order in which the info text above names them.
			 StringTable.mPropWidgetHeightLevels = new String[]
			 {
			"1/3 дисплея",
			"1/4 дисплея"};

			 // Label and info text for the default coordinate format.
			 StringTable.mPropCoordinateFormat = "Формат координат";
			 StringTable.mPropCoordinateFormatInfo =
				"Установка по умолчанию GPS координат формат для отображения координат.";

			 // Label for the altitude correction. mPropAltAdjusment further down holds the same
			 // text under a differently spelled field name.
			 StringTable.mPropAltAdjustment = "Коррекция высоты";
			 // Two literals joined with "+". They describe a constant offset added to the GPS
			 // altitude, and the text carries no number.
			 StringTable.mPropAltAdjustmentInfo =
				"Это значение добавляется к значению, подаваемого на высоту GPS. "
				+
				"Это позволяет исправить постоянный отклонение значения высоты вашего GPS.";

			 // Label for the altitude source. The info text names three sources in quotes, but no
			 // choice array is built for them here.
			 StringTable.mPropAltitudeSource = "Определите значения высоты";
			 StringTable.mPropAltitudeSourceInfo =
				"Определяет, как значения высоты определяются. В 'GPS' значение высоты от GPS используется. "
				+
				"В &quot;высота модели» использует значение из модели рельефа. В «давления воздуха&quot; высота определяется барометрического высотомера.";

			 // Label and info text for the altitude filter. The four filter strengths are the
			 // separate fields that follow.
			 StringTable.mPropAltitudeFilter = "Высота фильтра";
			 StringTable.mPropAltitudeFilterInfo =
				"Определяет, как значения высоты фильтруются. не с сильным фильтром а выбросы лучше подавляются для небольших колебаний уровня больше не записываются.";

			 // Four filter captions from none to very strong, held as separate fields rather than
			 // an array. Their order is expressed only by the field names.
			 StringTable.mPropAltFilterNo = "Без фильтра";
			 StringTable.mPropAltFilterEasy = "Светофильтры";
			 StringTable.mPropAltFilterStrong = "Сильный фильтр";
			 StringTable.mPropAltFilterVeryStrong = "Очень сильный фильтр";
			 // "ХХ" in this label is literal text for the user, not a placeholder like '@'.
			 StringTable.mPropTrackRecordIntervallSeconds =
				"Точка трека каждые ХХ секунд";

			 // The seconds description names the metres setting within its text, so changing one
			 // label's wording can leave this text out of step.
			 StringTable.mPropTrackRecordIntervallSecondsInfo =
				"Следующий пункт трек регистрируется по крайней мере, в этот промежуток времени, при превышении установленного значения расстояния не ранее дело &quot;точки отслеживать каждый ХХ метров.";

			 // Here "XX" is written with Latin letters, while the seconds label above uses
			 // Cyrillic "ХХ". Both are display text only.
			 StringTable.mPropTrackRecordIntervallMeters = "Точка трека каждые XX метров";
			 StringTable.mPropTrackRecordIntervallMetersInfo =
				"Следующий пункт трек записан позднее, если эта разница в расстоянии достигается";

			 // Label and info text for the autosave interval measured in track points.
			 StringTable.mPropTrackAutosavePoints = "Автоматическое сохранение интервал";
			 StringTable.mPropTrackAutosavePointsInfo =
				"Трек автоматически сохраняется в очередной раз число устанавливается здесь достигается новых точек на трек.";

			 // Label of the trail length in points. The info text below is two literals joined
			 // with "+".
			 StringTable.mPropAutoTrackLength = "Длина трассы в точках";
			 StringTable.mPropAutoTrackLengthInfo =
				"Для лучшей ориентации, последняя часть вашего движения на карте также, если вы записываете только не отслеживает отображается. " +
				"В обезьяны @ карте называется следом. Трек содержит этот максимальное количество зарегистрированных точках. Во время записи точек трека для тех же критериев / параметров, как в журнале трека применять.";

			 // Label for when the trail is shown. Its three modes are in the array below.
			 StringTable.mPropAutoTrackMode = "Показать трек";
			 StringTable.mPropAutoTrackModeInfo =
				"Определяет условия, при которых &quot;трек&quot;, которое будет отображаться (объяснение термина «дорожки» вы можете найти в помощью собственность 'длины трека в точках &quot;.";

			 // Three display modes for the trail: never, only when no track is open, always.
			 StringTable.mPropAutoTrackMode_Modes = new String[]
			 {
			"Никогда не",
			"Если нет трассе",
			"Всегда"};

			 // Label of the automatic position setting. Its info text states the delay as a fixed
			 // number.
			 StringTable.mPropGpsAutoPosition = "Авто Положение";
			 // Mentions a fixed 16 seconds. Changing the delay elsewhere would leave this text
			 // stating the old number.
			 StringTable.mPropGpsAutoPositionInfo =
				"Когда активен, он активируется в течение 16 секунд, перекрестие без взаимодействия с пользователем и осуществляется карту с вашего текущего положения.";

			 // Label and info text for showing the position in the info pane header.
			 StringTable.mPropInfoPaneShowPosition = "Информация Позиция в заголовке";
			 StringTable.mPropInfoPaneShowPositionInfo =
				"Таким образом, вы можете легко проверить текущее положение в информационной строке.";

			 // Label for the track filter. The description explains when turning the filter off
			 // helps.
			 StringTable.mPropTrackFilter = "Фильтр Track";
			 StringTable.mPropTrackFilterInfo =
				"Фильтр удаляет ошибочные точки при записи трека. Для устройств с плохим GPS также может привести к слишком много точки отбрасываются, так что она может быть полезной, чтобы отключить фильтр.";

			 // Label and info text for starting a new track on startup.
			 StringTable.mPropTrackStart = "Используйте новый StartTrack";
			 StringTable.mPropTrackStartInfo =
				"Новый трек создан в начале, при закрытии был трек в Aufzeichnug";

			 // Label of the central point setting. Its choices are mMapCanvas_CentralPointValues
			 // further down.
			 StringTable.mPropCentralPoint = "Центр";
			 StringTable.mPropCentralPointInfo =
				"Устанавливает режим для точки в текущей позиции.";

			 // Label of the direction pointer setting. Its choices are
			 // mMapCanvas_DirectionPointerValues further down.
			 StringTable.mPropDirectionPointer = "Индикатор направления";
			 StringTable.mPropDirectionPointerInfo =
				"Устанавливает режим для направления указателя фиксированной (оранжевая стрелка в середине).";

			 // Label of the compass pointer setting. Its choices are
			 // mMapCanvas_CompassPointerValues further down.
			 StringTable.mPropCompass = "Указатель поворота (компас)";
			 StringTable.mPropCompassInfo =
				"Устанавливает режим для индикатора компас-направления (Orange треугольной стрелкой на компас круга).";

			 // Holds the same text as mPropAltAdjustment above. The two fields are assigned
			 // independently.
			 StringTable.mPropAltAdjusment = "Коррекция высоты";

			 // Label for the NMS option. Its description spells out the abbreviation with one
			 // letter in parentheses per word.
			 StringTable.mPropUseNMS = "Использование NMS";
			 StringTable.mPropUseNMSInfo =
				"NMS является аббревиатурой (N) аэронавигация (M) essage (S) ystem. Это для SMS сообщений, содержащих пространственные координаты. "
				+
				"Так простые сообщения могут быть отправлены и получены с позиции, например, кому-то ваша позиция направить.";

			 // Label for using contacts. Its info text and the sync label and info below concern
			 // the same contacts feature.
			 StringTable.mPropUsePIM = "Используйте свои собственные контакты";
			 StringTable.mPropUsePIMInfo =
				"Таким образом, у вас есть возможность выбрать получателя выбрать NMS из списка.";

			 StringTable.mPropSyncPIM = "Синхронизация Мои контакты";
			 // Two literals joined with "+". The sentence breaks across the literal boundary at
			 // "и", and a space sits at the end of the first literal.
			 StringTable.mPropSyncPIMInfo =
				"Некоторые телефоны, чтобы получить доступ к контактам очень медленно. В этом случае, имеет смысл, что ваши контакты обезьяна @ карту читает и "
				+ "кэши на для быстрого доступа. Данные хранятся только на вашем телефоне и в зашифрованном виде.";

			 // Label and info text for the minimum height of menu items.
			 StringTable.mPropMinItemHeight = "Пункт меню Минимальная высота";
			 StringTable.mPropMinItemHeightInfo =
				"Определяет Mindeshöhe отдельные пункты меню. Элементы всегда по крайней мере, столь же большим как текст включен, для простоты нажатием элемент может быть полезным, чтобы увеличить высоту элементов.";

			 // Same text as mPropDisplayOrientation. The three captions that follow hold the same
			 // words as mPropDisplayOrientationValues, in the same order.
			 StringTable.mPropDisplayOrient = "Ориентация экрана";
			 StringTable.mPropDisplayOrient_Portait = "Высокий";
			 StringTable.mPropDisplayOrient_Land = "Поперечный";
			 StringTable.mPropDisplayOrient_Sensor = "Датчик";
			 // Label and info text for showing the current menu item in bold.
			 StringTable.mPropCurItemBold = "Элемент Akt.Menu жира";
			 StringTable.mPropCurItemBoldInfo =
				"Если '' из текста текущего пункта меню отображается жирным шрифтом.";

			 // Label of the line width setting whose four options are mPropTrackPenSizeOptions
			 // below.
			 StringTable.mPropTrackPenSize = "Толщина линии трека";
			 StringTable.mPropTrackPenSizeInfo =
				"Толщина линий для трек (и трек) представительства.";

			 // Label and info text pairs for the pointer size, the centre point size and the POI
			 // size. Each pair is a label followed by a short sentence.
			 StringTable.mPropNavigationPointerSize = "Размер указателя";
			 StringTable.mPropNavigationPointerSizeInfo =
				"Размер навигационных стрелок.";

			 StringTable.mPropNavigationPointSize = "Размер центр";
			 StringTable.mPropNavigationPointSizeInfo = "Размер центра.";
			 StringTable.mPropNavigationPoiSize = "Poigrösse";
			 StringTable.mPropNavigationPoiSizeInfo = "Размер POI.";
			 // The mPropInfo* texts summarise what each settings category contains. Most end in ",
			 // ...", so they read as partial lists.
			 StringTable.mPropInfoMap =
				"Представление, индикатор направления, замена карты, ...";

			 StringTable.mPropInfoTrack =
				"Представительские, расстояние, трек, магазин, навигационные указатели, сигнализации, ...";

			 StringTable.mPropInfoWayPoints = "Радиус поиска, Wegpunktdistanz";
			 StringTable.mPropInfoGPS =
				"GPS Источник (Внутренняя, Bluetooth), коррекция высоты, A-GPS, ...";

			 StringTable.mPropInfo3D = "3D-карты кэш";
			 StringTable.mPropInfoPath = "Путь рабочего каталога";
			 StringTable.mPropInfoNavMsg = "Навигационные сообщения, ...";
			 StringTable.mPropInfoSounds = "Установка звуковых используемых";
			 StringTable.mPropInfoDisplay = "Ориентация экрана, освещение, цвет, ...";
			 StringTable.mPropInfoStatistic =
				"Размер, пола, возраста, веса, ...";

			 // Title for the personal data section. mPropInfoStatistic above lists what the
			 // section holds.
			 StringTable.mPropStatisticCaloriesTitle = "Личные данные";
			 // Four line widths from narrow to very thick, indexed 0 to 3.
			 StringTable.mPropTrackPenSizeOptions = new String[]
			 {
			"Узкий",
			"Нормальный",
			"Толстый",
			"Очень толстая"};

			 // Three point sizes indexed 0 to 2. The array is separate from mPropPoiSizeOptions
			 // even though both have three entries.
			 StringTable.mPropTrackPointSizeOptions = new String[]
			 {
			"Нормальный",
			"Большой",
			"Очень большой"};

			 // Three POI sizes, small to large, indexed 0 to 2.
			 StringTable.mPropPoiSizeOptions = new String[]
			 {
			"Мелкий",
			"Нормальный",
			"Великий"};

			 // Colour setting labels each come with an Info text. The colour names they offer are
			 // the mColor* fields further down.
			 StringTable.mPropTrackColor = "Цвет трека";
			 StringTable.mPropTrackColorInfo =
				"Цвет обращается с открытой в данный момент трек на карте.";

			 StringTable.mPropCourseColor = "Курс Цвет";
			 StringTable.mPropCourseColorInfo =
				"Цвет с курса будет показано с помощью стрелки.";

			 StringTable.mPropSpurColor = "Цвет дорожки";
			 StringTable.mPropSpurColorInfo =
				"Цвет с дорожки или дорожки вы только что записали показано на карте.";

			 StringTable.mPropPointColor = "Положение точки цвета";
			 StringTable.mPropPointColorInfo =
				"Цвет обращается с центром на карте панк.";

			 StringTable.mPropNavigationPointerColor = "Указатель Цвет";
			 StringTable.mPropNavigationPointerColorInfo = "Цвет Navigatonszeiger.";
			 // Label and info text for the whistle activation. mWhistleDetectionOn and
			 // mCmdWhistleDetection are related texts for the same feature.
			 StringTable.mPropWhistle = "Показать активации трубы";
			 StringTable.mPropWhistleInfo =
				"Когда дисплей по команде Pfeif включен eingesaltet.";

			 StringTable.mWhistleDetectionOn = "Обнаружение Pfeif включен.";
			 // Label and info text for switching maps automatically at the map border.
			 StringTable.mPropMapNext = "Авто, замена карты";
			 StringTable.mPropMapNextInfo =
				"Приводит к автоматической смене карты, если текущая карта на границе достигается и другая карта доступна, которая охватывает регион.";

			 // Label for turning off GPS in the background. Its info text is one long literal with
			 // no breaks.
			 StringTable.mPropGpsDeactBack = "В фоновом режиме Отключить GPS";
			 StringTable.mPropGpsDeactBackInfo =
				"Если 'A', GPS выключен, когда вы подражать @ карте разблокировать в фоновом режиме, только до тех пор, трек не записывается или нет статистика не работает. Таким образом, потребление электроэнергии снижается, но это может привести к его занимает несколько секунд, пока текущая позиция не доступен снова, если вы обезьяна @ карту вывести на передний план.";

			 // Label of GPS logging. The info text names the log file, and that name is only
			 // literal text here.
			 StringTable.mPropNmeaLog = "GPS-Logging";
			 StringTable.mPropNmeaLogInfo =
				"Используется для анализа ошибок в ошибках GPS. Все данные, что обеспечивает GPS, 'nmea.log' записываются в файл.";

			 // Sound entries use names without the "m" prefix that every other field in this table
			 // carries.
			 StringTable.SoundViewTitle = "Звуки";
			 // Each sound entry is a Name and Description pair. The four pairs cover signal
			 // available, signal lost, track lost and NMS received.
			 StringTable.SoundGpsSignalAvailableName = "GPS сигнал доступен";
			 StringTable.SoundGpsSignalAvailableDescription =
				"Играл когда сигнал GPS доступен (даже после временных перебоев)";

			 StringTable.SoundGpsSignalLostName = "Забыли сигнал GPS";
			 StringTable.SoundGpsSignalLostDescription =
				"Играл когда сигнал GPS недоступен.";

			 StringTable.SoundTrackLostName = "Забыли трек";
			 StringTable.SoundTrackLostDescription =
				"Играл когда вы удалили слишком далеко впереди трассе. (См Установка &quot;нуль&quot;, под Tracks)";

			 StringTable.SoundNmsReceivedName = "Поступило NMS";
			 StringTable.SoundNmsReceivedDescription =
				"Играет, когда вы получаете новый NMS.";

			 // SoundRecordStart and SoundRecordStop hold the same words as mStart and mStop
			 // further down, in separate fields.
			 StringTable.SoundRecordStart = "Начать";
			 StringTable.SoundRecordStop = "Стоп";
			 // Title for coordinate entry. The colour names start on the next line.
			 StringTable.mCoordinateItemTitel = "Координировать вход";
			 // Thirteen colour names follow from magenta to dark blue, each in its own field. Any
			 // list of colours a caller builds from them takes its order from that code, not from
			 // here.
			 StringTable.mColorMagenta = "Пурпурный";
			 StringTable.mColorRed = "Красный";
			 StringTable.mColorBlue = "Синий";
			 StringTable.mColorGreen = "Зеленый";
			 StringTable.mColorYellow = "Желтый";
			 StringTable.mColorOrange = "Оранжевый";
			 StringTable.mColorBlack = "Черный";
			 StringTable.mColorWhite = "Белый";
			 StringTable.mColorTuerkis = "Бирюзовый";
			 StringTable.mColorTuerkisLight = "Яркий бирюзовый";
			 StringTable.mColorYellowGreen = "Желтый Зеленый";
			 StringTable.mColorLila = "Фиолетовый";
			 StringTable.mColorDarkBlue = "Темно-синий";
			 // mColorMenu and the mColor*Title fields are screen texts, not colour names, though
			 // they share the mColor prefix.
			 StringTable.mColorMenu = "Меню";
			 StringTable.mColorSelectionTitle = "Выберите цвет";
			 StringTable.mColorComposeTitle = "Определите цвет";
			 StringTable.mColorCurrent = "Текущий цвет";
			 StringTable.mColorName = "Цвет Имя";
			 StringTable.mColorNewName = "Новый Цвет";
			 // Labels for the two info lines, each written in its own form. They are independent
			 // fields.
			 StringTable.mInfoPaneLine1 = "Info линия 1";
			 StringTable.mInfoPaneLine2 = "Информационная строка 2";
			 // Same text as mSearchForSatellits above. mInfoNoSatPermanent on the next field
			 // covers GPS being switched off rather than not yet found.
			 StringTable.mInfoNoSat = "Поиск спутника ...";
			 StringTable.mInfoNoSatPermanent = "GPS отключена по телефону.";
			 // The "\n" puts the completion notice on its own line. The second line ends before a
			 // name, so the saved track name is expected to follow it.
			 StringTable.mTrackSavedInfo =
				"Запись трека состава.\nДорожка сохранены как";

			 // Title for choosing the naming scheme. The three mTrackNameInfo* texts below are its
			 // options: date only, address, and date plus address.
			 StringTable.mTrackNameAutoTitle = "Выберите названия треков";
			 StringTable.mTrackNameInfoDefault = "Только дата";
			 StringTable.mTrackNameInfoAddress =
				"Текущий адрес отличительным моментом карте положение";

			 StringTable.mTrackNameInfoAddressWithDate =
				"Дата + текущий адрес";

			 // Command captions. Fields ending in Detail hold the longer description for the
			 // command named just before them.
			 StringTable.mCmdMaps = "Карты";
			 StringTable.mCmdGps = "GPS";
			 StringTable.mCmdTracks = "Управление Track";
			 StringTable.mCmdDest = "Набор целевая точка";
			 StringTable.mCmdDestDetail =
				"Устанавливает текущую позицию на карте в качестве пункта назначения";

			 StringTable.mCmdClearDest = "Удалить назначения";
			 StringTable.mCmdSearch = "Локальный поиск";

			 StringTable.mCmdSearchDetail =
				"Выберите место после их имени. Это может быть либо сделать в режиме онлайн (нетто), "
				+ "а также в автономном режиме, когда базы данных местных расположение были загружены.";

			 StringTable.mCmdNavMsgs = "NMS Management";
			 StringTable.mCmdOpenTrack = "Открыть Track";
			 StringTable.mCmdOpenTrackDetail = "Открыть существующий треков.";
			 StringTable.mCmdCloseTrack = "Полный трек";
			 StringTable.mCmdCloseTrackDetail =
				"Закрывает открытый в данный момент трек.";

			 // Caption and description for navigating to an entered coordinate.
			 StringTable.mCmdNavToCoord = "Навигация по координации";
			 StringTable.mCmdNavToCoordDetail =
				"Это может быть ввода координат, и это затем устанавливается в качестве целевой точки.";

			 StringTable.mCmdSearchTour = "Поиск маршрута";
			 StringTable.mCmdCloseMap = "Полная карта";
			 StringTable.mCmdAbout = "О обезьяны @ карте";
			 StringTable.mCmdEditTrack = "Изменить трек";
			 StringTable.mCmdEditTrackDetail =
				"Запускает режим рисования для существующей трассе.";

			 StringTable.mCmdClearLicenses = "Удалить лицензии";
			 StringTable.mCmdSpurReset = "Сброс трек";
			 // Caption and description for recording a track. The description points to the upper
			 // half of the screen.
			 StringTable.mCmdRecordTrack = "Послужной список";
			 StringTable.mCmdRecordTrackDetail =
				"Переход сразу к послужной окна (верхней половины экрана)";

			 StringTable.mCmdContinueTrack = "Продолжить или старый трек";
			 StringTable.mCmdStepTrack = "Выбор включения / выключения";
			 StringTable.mCmdAddPoint = "Добавить точку";
			 StringTable.mCmdAddPointInfo = "Добавить новую точку";
			 StringTable.mCmdSendLog = "Отправить файл ошибок";
			 // mCmdLoadMaps, mCmdHistory and mCmdHistoryDelete are command captions.
			 // mCmdHistoryDelete reads as the "delete all" form of the history command.
			 StringTable.mCmdLoadMaps = "Загрузка карт";
			 StringTable.mCmdHistory = "Курс";
			 StringTable.mCmdHistoryDelete = "Удалить весь ход";
			 StringTable.mCmdSucheErweitert = "Расширенный поиск";
			 StringTable.mCmdSucheLokal = "Поиск локально (без сети)";
			 StringTable.mCmdNavigateToStart = "Перейдите к начальной точке";
			 StringTable.mCmdPreload = "Сохранить";
			 StringTable.mMyWaypoints = "Мои путевые точки";
			 // POI category names, one field per category. mPoiCategory_City and mPoiCategory_Town
			 // hold the same word, so the two categories look alike where their names are shown.
			 StringTable.mPoiCategory_Waypoint = "Точки";
			 StringTable.mPoiCategory_Navpoint = "Навигационный пункт";
			 StringTable.mPoiCategory_Camera = "Камера";
			 StringTable.mPoiCategory_Peak = "Топ";
			 StringTable.mPoiCategory_AlpineHut = "Хижина";
			 StringTable.mPoiCategory_Capital = "Капитал";
			 StringTable.mPoiCategory_City = "Город";
			 StringTable.mPoiCategory_Town = "Город";
			 StringTable.mPoiCategory_Village = "Деревня";
			 StringTable.mPoiCategory_Parking = "Стоянка для машин";
			 StringTable.mPoiCategory_Restaurant = "Ресторан";
			 StringTable.mPoiCategory_Fuel = "Автозаправочная станция";
			 StringTable.mPoiCategory_Fastfood = "Фастфуд";
			 StringTable.mPoiCategory_Cafe = "Кофейня";
			 StringTable.mPoiCategory_Hospital = "Больница";
			 StringTable.mPoiCategory_Pub = "Паб";
			 StringTable.mPoiCategory_BusStation = "Автовокзал";
			 StringTable.mPoiCategory_Toilets = "ТУАЛЕТ";
			 StringTable.mPoiCategory_Atm = "Банкомат";
			 StringTable.mPoiCategory_Bar = "Бар";
			 StringTable.mPoiCategory_Theater = "Театр";
			 StringTable.mPoiCategory_Cinema = "Кино";
			 StringTable.mPoiCategory_Nightclub = "Ночной клуб";
			 StringTable.mPoiCategory_Biergarten = "Пивной сад";
			 StringTable.mPoiCategory_IceCream = "Мороженое салон";
			 StringTable.mPoiCategory_Taxi = "Такси";
			 StringTable.mCmdMapScale = "Kartenvorskalierung";
			 // Map storage and group commands. The Speichern and Loeschen fields come as pairs of
			 // whole-map and area variants.
			 StringTable.mCmdAktualisieren = "Обновление";
			 StringTable.mCmdKarteSpeichernGesamt = "Сохранить карту: общей";
			 StringTable.mCmdKarteSpeichern = "Сохранить карту: Площадь";
			 StringTable.mCmdKarteLoeschenArea = "Очистить карту: Область";
			 StringTable.mCmdKarteLoeschen = "Очистить карту";
			 StringTable.mCmdCacheLoeschen = "Очистить кэш";
			 StringTable.mCmdAddToGroup = "Добавить в группу";
			 StringTable.mCmdRemoveFromGroup = "Удалить из группы";
			 StringTable.mCmdRemoveGroup = "Удалить группу";
			 StringTable.mCmdRemoveAllGroups = "Удалить все группы";
			 StringTable.mCmdKarteTrackSpeichern = "Сохранить карту: Track";
			 StringTable.mCmdOrtsdatenSpeichern = "Данные о местоположении магазин";
			 // Group captions for command menus. The Wegpunkt and Track groups each have a Detail
			 // field.
			 StringTable.mCmdGrpSonstige = "Другие команды";
			 StringTable.mCmdGrpWegpunkt = "Точек Команды";
			 StringTable.mCmdGrpWegpunktDetail = "Точек операции";
			 StringTable.mCmdGrpTrack = "Команды Track";
			 StringTable.mCmdGrpTrackDetail = "Операции Track";
			 StringTable.mCmdGrpSearch = "Команды поиска";
			 StringTable.mCmdGrp3D = "3D команды";
			 StringTable.mCmdGrpVTM = "Vector инструкции";
			 // 3D style commands as name and Detail pairs: normal, gradient, shadow and summit
			 // finder. mCmdVTMOpsNormal below holds the same word as mCmd3DOpsNormal.
			 StringTable.mCmd3DOpsNormal = "Нормальный";
			 StringTable.mCmd3DOpsNormalDetail = "Стандартный 3D карта стиль";
			 StringTable.mCmd3DOpsSteigung = "Градиенты";
			 StringTable.mCmd3DOpsSteigungDetail = "Наклон в цветах";
			 StringTable.mCmd3DOpsSchatten = "Тень";
			 StringTable.mCmd3DOpsSchattenDetail = "В режиме реального времени тени";
			 StringTable.mCmd3DOpsGipfel = "Саммит Искатель";
			 StringTable.mCmd3DOpsGipfelDetail = "Посмотреть на нахождение пиков";
			 // Vector map style commands as name and Detail pairs, parallel to the 3D styles
			 // above.
			 StringTable.mCmdVTMOpsNormal = "Нормальный";
			 StringTable.mCmdVTMOpsNormalDetail = "Стандартный Стиль карты";
			 StringTable.mCmdVTMOpsHiking = "Пешеходные маршруты";
			 StringTable.mCmdVTMOpsHikingDetail = "Походные тропы в цветах";

			 StringTable.mCmdVTMOpsStreet = "Пешеходные и велосипедные маршруты";
			 StringTable.mCmdVTMOpsStreetDetail =
				"Пешеходные и велосипедные маршруты в цветах";

			 StringTable.mCmdVTMOpsOSMA = "OSMA";
			 StringTable.mCmdVTMOpsOSMADetail = "OSMA стиль";
			 // Same text as SoundNmsReceivedName above, in a separate field.
			 StringTable.mNmsReceived = "Поступило NMS";
			 StringTable.mNmsNotAvailable = "Подключение не доступны!";
			 // GPS management captions: connect, connect to the emulator, disconnect, show data
			 // and search. mGpsCmdOnOff and its _Info toggle between connected and disconnected.
			 StringTable.mGpsManagementTitle = "GPS-менеджмент";
			 StringTable.mGpsConnect = "Подключать";
			 StringTable.mGpsConnectEmu = "Подключите (Эму)";
			 StringTable.mGpsDisconnect = "Отдельный";
			 StringTable.mGpsWatch = "Показать данные GPS";
			 StringTable.mGpsSearch = "Поиск устройств";
			 StringTable.mGpsCmdOnOff = "GPS вкл / выкл";
			 StringTable.mGpsCmdOnOff_Info =
				"Разделяет подключение GPS при подключении и наоборот";

			 // mOpenLastMap, mNoMapFound and mFileDoesNotExist are short captions. mNoMapFound
			 // starts in lower case.
			 StringTable.mOpenLastMap = "Открыть недавний карту";
			 StringTable.mNoMapFound = "не найдено карту";
			 StringTable.mFileDoesNotExist = "Файл не найден";
			 StringTable.mGpsDeviceSelect = "Пожалуйста, выберите GPS устройство";
			 // The letters in parentheses after the latitude and longitude labels are part of the
			 // text and are not computed.
			 StringTable.mGpsWatchLat = "Ширина (N)";
			 StringTable.mGpsWatchLon = "Длина (R)";
			 StringTable.mGpsWatchAlt = "Высота";
			 StringTable.mPropNewValueTitel = "Новое значение";
			 // Label and info hold the same text for the application directory setting.
			 StringTable.mPropApplicationDir = "Каталог приложений";
			 StringTable.mPropApplicationDirInfo =
				"Каталог приложений";

			 StringTable.mStart = "Начать";
			 StringTable.mStop = "Стоп";
			 // Ends with a colon, so the selected plugin names are expected to follow it.
			 StringTable.mPluginsDynamicallyActivated =
				"Этот плагин (ями), выбранным:";

			 StringTable.mCanceledByUser = "Отменено пользователем";
			 // The heart-rate texts cover a missing dependency, an unrecognised version, unknown
			 // and other errors, and an unavailable channel.
			 StringTable.mHeartRateDependencyNotInstalled =
				"Отсутствует зависимостей";

			 StringTable.mHeartRateUnrecognized = "Неправильный вариант, возможно обновление notwendg?";
			 StringTable.mHeartRateUnkownError = "Неизвестная ошибка";
			 StringTable.mHeartRateOtherError =
				"Не удалось Запрос доступа. Проверьте LogCat для деталей.";

			 StringTable.mHeartRateChannelNotAvailable = "Канал не доступен.";
			 // Info1, Info2 and Info3 form a three-part explanation. Info3 is a question asking
			 // whether to open the store for installation.
			 StringTable.mHeartRateDependencyNotInstalledInfo1 =
				"Необходимо сервис для ANT + отсутствует.";

			 StringTable.mHeartRateDependencyNotInstalledInfo2 =
				"Пожалуйста, установите будильник ANT + плагины или обновить его.";

			 StringTable.mHeartRateDependencyNotInstalledInfo3 =
				"Хотите &quot;Google Play магазин&quot; открытое установить его сейчас?";

			 // Texts for the heart-rate Bluetooth LE search, connection and service errors.
			 StringTable.mHeartRateDevices = "HR Устройства";
			 StringTable.mHeartRateBtLe_SearchForDevices =
				"Поиск устройств ...";

			 StringTable.mHeartRateBtLe_ErrorConnectGatt =
				"connectGatt Нет результата";

			 StringTable.mHeartRateBtLe_Disconnected = "Отключен.";
			 StringTable.mHeartRateBtLe_NoHeartrateServiceFound =
				"Нет служба ЧСС не найдено на устройстве.";

			 StringTable.mHeartRateBtLe_ErrorDiscoverServices =
				"Услуги не могут быть доступны.";

			 // Title, type label and current value label of the heart-rate plugin.
			 StringTable.mHeartRatePlugin_Title = "Частота сердечных сокращений";
			 StringTable.mHeartRatePlugin_Type = "Тип";
			 StringTable.mHeartRatePlugin_CurrentValue =
				"Текущая стоимость";

			 // Title and progress text of the overlay plugin.
			 StringTable.mOverlayPlugin_Title = "Наложений";
			 StringTable.mOverlayPlugin_UpdateOverlays =
				"обновление накладки ...";

		// MapCanvas
			 StringTable.mMapCanvas_NetPos = "Положение с сетью";
			 // Text left in English in the Russian table. It is assigned the same way as the
			 // others.
			 StringTable.mMapCanvas_Loading = "Loading ...";
			 // mMapCanvas_Connected and mMapCanvas_Disconnected are the two GPS connection state
			 // captions.
			 StringTable.mMapCanvas_Connected = "GPS подключен";
			 StringTable.mMapCanvas_Disconnected = "GPS изоляции";
			 StringTable.mMapCanvas_MapReticle = "Положение";
			 StringTable.mMapCanvas_SendCurLoc =
				"Электронная почта эта позиция";

			 // The "&lt;-&gt;" entities render as a double-headed arrow between the two words
			 // where entities are decoded.
			 StringTable.mMapCanvas_MapTrack = "Карта &lt;-&gt; Track";
			 StringTable.mMapCanvas_Sat = "СБ";
			 StringTable.mMapCanvas_hideMenu = "Оставьте меню";
			 StringTable.mMapCanvas_selectMap = "Увеличить";

			 // Caption for the direction pointer, matching the choices in
			 // mMapCanvas_DirectionPointerValues below.
			 StringTable.mMapCanvas_DirectionPointer =
				"Указатель текущего направления движения";

			 StringTable.mMapCanvas_NoValidPosition =
				"Нет в силе положение, чтобы перевозка груза!";

			 StringTable.mMapCanvas_NoDefHelpCall = "Создать крик о помощи";
			 StringTable.mMapCanvas_Display = "Дисплей";
			 // Asks for a restart after the display size changes. The '@' belongs to the product
			 // name.
			 StringTable.mMapCanvas_DisplayChangeSize =
				"Дисплей размеры были изменены, пожалуйста, обезьяна @ карте перезагрузки!";

			 // Five direction pointer modes. Index 0 is off, indexes 1 to 3 are reaction speeds,
			 // and index 4 uses the compass.
			 StringTable.mMapCanvas_DirectionPointerValues = new String[]
			 {
			"Из",
			"Чувствительный",
			"Вялый",
			"Очень медленно",
			"Компас"};

			 // Three compass pointer modes: off, on, blinking.
			 StringTable.mMapCanvas_CompassPointerValues = new String[]
			 {
			"Из",
			"Один",
			"Мигающий"};

			 // Label and info text of the map rotation setting. Its choices are
			 // mMapCanvas_MapRotationValues below.
			 StringTable.mPropMapCanvasMapRotation = "Поверните карту";
			 StringTable.mPropMapCanvasMapRotationInfo =
				"Указывает ли и в какой углы карта разворачивается.";

			 // Two rotation choices, off and on. This has the same shape as mBooleanChoices but is
			 // a separate array.
			 StringTable.mMapCanvas_MapRotationValues = new String[]
			 {
			"Из",
			"Один"};

			 // Zoom-in and zoom-out info texts as two separate fields.
			 StringTable.mMapCanvas_CmdZoomInInfo =
				"Увеличить подробности направление";

			 StringTable.mMapCanvas_CmdZoomOutInfo =
				"Увеличить направление Обзор";

			 // Same three entries as mMapCanvas_CompassPointerValues, held as a separate array
			 // instance.
			 StringTable.mMapCanvas_CentralPointValues = new String[]
			 {
			"Из",
			"Один",
			"Мигающий"};

			 // Command name and _Info pairs for map, trail and crosshair toggles and map rotation.
			 StringTable.mMapCanvas_CmdMapOnfOff = "Карта включения / выключения";
			 StringTable.mMapCanvas_CmdMapOnfOffInfo =
				"Закрывает карту, когда открыт и наоборот";

			 StringTable.mMapCanvas_CmdSpurOnOff = "Отслеживание включения / выключения";
			 StringTable.mMapCanvas_CmdSpurOnOffInfo =
				"Отображает дорожки из спины или.";

			 StringTable.mMapCanvas_CmdToggleReticle = "Crosshair включения / выключения";
			 StringTable.mMapCanvas_CmdToggleReticleInfo =
				"Дисплеи и снова перекрестие с.";

			 StringTable.mMapCanvas_CmdMapRotation = "Поверните карту";
			 // The 90 and 270 degree figures are literal text. Nothing in this class sets the
			 // rotation angles.
			 StringTable.mMapCanvas_CmdRotationInfo =
				"Поверните карту на 90 или 270 градусов.";

			 // Caption for the GPS information command.
			 StringTable.mMapCanvas_CmdShowGpsInfo =
				"Показать информацию о GPS";

		//MapListDlg
			 StringTable.mMapList_NoAvailableDB =
				"Нет данных о местоположении доступны!";

			 // Title and empty-list text of the map list dialog. mMapList_NoAvailableDB above
			 // covers the missing location database.
			 StringTable.mMapList_Title = "Выберите карту";
			 StringTable.mMapList_MapNoAvailable = "Нет доступных билетов";
		//MapDlg
			 StringTable.mMapDlg_Title = "Карты";
			 // Map dialog captions. mMapDlg_Up holds the same word as mKeyAssign_Up further down.
			 StringTable.mMapDlg_ShowAtlas = "Вводить";
			 StringTable.mMapDlg_Reload = "Перезагружать";
			 StringTable.mMapDlg_Up = "Рауф";
			 StringTable.mMapDownl = "Скачать";
			 // mMapDownlFirst and mMapDownlSecond prompt for the two corner points of a download
			 // range, in that order.
			 StringTable.mMapDownlFirst = "Выберите первую точку диапазона.";
			 StringTable.mMapDownlSecond = "Выберите вторую точку диапазона.";
			 // The maximum area is part of the text. A limit applied in code elsewhere would not
			 // update this message.
			 StringTable.mMapDownlTooLarge =
				"Скачать площадь слишком большая (макс 10000 км)!";

			 StringTable.mMapDownlChange =
				"Изменение точки для области или магазин через меню.";

			 // mMapDownlFinished and mMapDownlFinishedError end in a colon before a result
			 // summary.
			 StringTable.mMapDownlFinished = "Скачать успешным:";
			 StringTable.mMapDownlFinishedError =
				"Скачать Резюме:";

			 StringTable.mMapDownlErrNoNetwork =
				"Нет подключения к сети доступны";

			 StringTable.mMapDownlErrNoNetworkMap =
				"Хранение форума возможно только для сетевой карты";

			 StringTable.mMapDownlNoTrack = "Нет трек не открыл!";
			 // Single '@' where the vector map name stands.
			 StringTable.mMapDownlFirstSelectedVtMap =
				"Это векторная карта ('@') уже выбрана в свободное обезьяна @ версии карты (с Pro версии, все страны имеются)";

			 StringTable.mMapDownlFirstVtMap =
				"Страны впервые избран векторная карта находится в обезьяна @ карту бесплатно стандартной версии (с Pro версии, все страны имеются)";

			 // mMapDownlMapsOk and mMapDownlMapsExisted end with a <br> tag, so either can be
			 // followed by another line of the summary.
			 StringTable.mMapDownlMapsOk =
				"Плитка были успешно загружены. <br>";

			 StringTable.mMapDownlMapsExisted =
				"Плитка уже были спасены. <br>";

			 StringTable.mMapDownlMapsErr = "Плитка не может быть загружен!";
			 StringTable.mMapDeleteMapsErr =
				"Плитка в районе были удалены!";

			 // Runtime error for a bad map, pointing to the update in the settings menu.
			 StringTable.mMapLoadRuntimeErr =
				"Неправильно карта. Пожалуйста, обновите карты в меню настроек!";

//NmsDlg
			 StringTable.mNmsDlg_Title = "NMS";
			 // NMS dialog captions: map view, new template, delete all, request, address search
			 // and loading contacts.
			 StringTable.mNmsDlg_ShowMap = "На карте";
			 StringTable.mNmsDlg_New = "Новый шаблон";
			 StringTable.mNmsDlg_DeleteAll = "Очистить все";
			 StringTable.mNmsDlg_Responsable = "Запрос NMS";
			 StringTable.mNmsDlg_SearchAddress = "Поиск адреса";
			 StringTable.mNmsDlg_LoadContact = "Зарядка контакты";
			 StringTable.mNmsDlg_Addresses = "Адреса";
//NmsSendDlg
			 StringTable.mNmsSendDlg_Title = "Nav. Сообщение";
			 // The NMS send dialog field labels each end in a colon, so an input or value follows
			 // them.
			 StringTable.mNmsSendDlg_Coord = "Координаты:";
			 StringTable.mNmsSendDlg_Address = "Адрес:";
			 StringTable.mNmsSendDlg_No = "Количество:";
			 StringTable.mNmsSendDlg_Subject = "Тема:";
			 StringTable.mNmsSendDlg_Message = "Сообщение:";
			 StringTable.mNmsSendDlg_Template = "Использование шаблона";
			 StringTable.mNmsSendDlg_Invalid =
				"Пожалуйста, удалите не действительные NMS";

			 StringTable.mNmsSendDlg_TxtTemplate =
				"Первоначальный текст:";

			 StringTable.mNmsSendDlg_HelpCall = "Крик о помощи";
			 // mNmsSendDlg_MsgToBig and mNmsSendDlg_HelpCallCheck are separate texts for a message
			 // that is too long and for the help-call option.
			 StringTable.mNmsSendDlg_MsgToBig =
				"Сообщение слишком долго!";

			 StringTable.mNmsSendDlg_HelpCallCheck =
				"Как крик о помощи";

			 StringTable.mNmsSendDlg_Vorlage = "NMS шаблон";
//NmsAdrSearch
			 StringTable.mNmsAdrSearchDlg_Address = "Поиск по адресу:";
			 StringTable.mNmsAdrSearchDlg_List = "Адреса:";
//NmsAdrDlg
			 StringTable.mNmsAdrDlg_Address = "Адрес:";
			 StringTable.mNmsAdrDlg_Name = "Имя:";
			 StringTable.mNmsAdrDlg_Type = "Тип:";
//LocSearchDlg
			 StringTable.mLocSearchDlg_Search = "Поисковый";
			 // Search dialog captions. mLocSearchDlg_Next and mLocSearchDlg_Prev page through the
			 // results.
			 StringTable.mLocSearchDlg_SearchNew = "Новый поиск";
			 StringTable.mLocSearchDlg_Reset = "DeleteInput";
			 StringTable.mLocSearchDlg_Next = "Рядом";
			 StringTable.mLocSearchDlg_Prev = "Перейти на предыдущую страницу";
			 StringTable.mLocSearchDlg_Location = "Название места";
			 StringTable.mLocSearchDlg_Dir = "Локальный каталог";
			 StringTable.mLocSearchDlg_List = "Место Список";
			 StringTable.mLocSearchDlg_NoResults = "Нет результатов";
//TrackDlg
			 StringTable.mTrackDlg_Title = "Управление Track";
			 // Same text as mQuestion, in a separate field.
			 StringTable.mTrackDlg_OverwriteTitle = "Вопрос";
			 // Same wording as mOverwriteFileQuestion, with one '@' for the track name.
			 StringTable.mTrackDlg_Overwrite =
				"Трек '@' уже существует! <br><br> " + "Заменить его?";

			 // Track dialog captions, a start title followed by name labels for starting and
			 // recording.
			 StringTable.mTrackDlg_StartTrack = "Главная Track";
			 StringTable.mTrackDlg_StartTrackName = "Название";
			 StringTable.mTrackDlg_RecordTrackName = "Название трека";
			 StringTable.mTrackDlg_NewTrack = "Новый трек";
			 StringTable.mTrackDlg_DrawTrack = "Трек ничья / редактировать";
			 StringTable.mTrackDlg_DrawTrackDetail =
				"Запускает режим рисования для нового трека.";

			 // The label states that an empty name means the point is not saved. That rule is only
			 // described here.
			 StringTable.mTrackDlg_NewTrackName = "Имя (Если пусто, то точка не сохраняется)";
			 StringTable.mTrackDlg_AddPoint = "Добавить точку";
			 StringTable.mTrackDlg_EditPoint = "Редактировать точку";
			 StringTable.mTrackDlg_ShowPoint = "Посмотреть точка";
			 StringTable.mTrackDlg_AppendTrack = "Продолжить трек";
			 StringTable.mTrackDlg_AddPointDesc = "Описание";
			 // Warning text with no '@' and no break. It reads as one sentence.
			 StringTable.mTrackDlg_BackupWarning =
				"Внимание, эта операция может удалить ваш NMS перезагрузки базы данных или резервного копирования или";

			 StringTable.mTrackDlg_StopTrack = "StopTrack";
			 StringTable.mTrackDlg_OpenTrack = "Открыть Track";
			 StringTable.mTrackDlg_CloseTrack = "Закрыть трек";
			 // Question about taking the trail data into the track. It ends in "?" for a yes/no
			 // dialog.
			 StringTable.mTrackDlg_AppendSpur =
				"Хотите принять в данных трека от трассы?";

			 // One '@' for the name of the last track.
			 StringTable.mTrackDlg_LastTrack =
				"Последнее трек '@' продолжать?";

			 StringTable.mTrackDlg_AlreadyLoaded =
				"Туры билеты уже полностью заряжен!";

			 // Label for adjusting heights from SRTM elevation data.
			 StringTable.mTrackDlg_SRTMAdjust =
				"Отрегулируйте с высоты SRTM";

			 // mTrackDlg_StoreAsGPX is the command and mTrackDlg_StoreAsGPXProg the progress
			 // caption for the same save.
			 StringTable.mTrackDlg_StoreAsGPX = "Сохранить как GPX файл";
			 StringTable.mTrackDlg_StoreAsGPXProg = "Сохранить трассу как GPX";
			 StringTable.mTrackDlg_ProcessProg = "Изменить трек ...";
			 StringTable.mTrackDlg_MirrorTrack = "Обратное направление Track";
			 StringTable.mTrackDlg_StartEndTime = "Начало и конец раз";
			 StringTable.mTrackDlg_MirrorTrackInfo =
				"Отражение текущей дорожки.";

			 StringTable.mTrackDlg_SendTrackInfo =
				"Отправить текущего трека.";

			 StringTable.mTrackDlg_NavigateToStartInfo =
				"Начал extenes Strassennavi с точки назначения для отслеживания";

			 // mTrackDlg_StartTime and mTrackDlg_EndTime label the two times named together in
			 // mTrackDlg_StartEndTime.
			 StringTable.mTrackDlg_StartTime = "Время";
			 StringTable.mTrackDlg_EndTime = "Время окончания";
			 // mTrackRecordStart and mTrackRecordStop label recording state. mTrackRecordStart
			 // holds the same word as index 0 of mBooleanChoices.
			 StringTable.mTrackRecordStart = "Один";
			 StringTable.mTrackRecordStop = "Конец";
			 StringTable.mTrackRecordAddSpurData = "Возьмите трек";
			 // Three routing modes. The foot mode holds the same word as mSportsWandern.
			 StringTable.mRoutingModeName_Car = "Автомобиль";
			 StringTable.mRoutingModeName_Bike = "Велосипед";
			 StringTable.mRoutingModeName_Foot = "Пеший туризм";
			 StringTable.mTrackDrawingSettings_UseRouting = "С маршрутизации";

			 // Drawing settings labels. mError_0173 further down refers to the append-only option
			 // by its wording.
			 StringTable.mTrackDrawingSettings_TrackAppendMode =
				"Только приложите точки в конце";

			 StringTable.mTrackDrawingSettings_AddNavPois =
				"Присылайте ваши Abbiegeinfos маршрутизации";

			 // Abbreviated caption ending in a period, for an automatically generated name.
			 StringTable.mTrackNameTextField_Automatic = "автом.";
			 StringTable.mTrackRoutingWarningMessage =
			"Внимание, опция &quot;с маршрутизацией&quot; работает лучше с помощью карты &quot;Open Street Map 'или' открытого цикла Map&quot;. В сочетании с другими картами, маршрутизация не всегда точны.";

			 StringTable.mTrackPane_GetRoute = "Проложить маршрут ...";
			 // The label names a range of 0 to 50 m. The info text below says values under 50
			 // switch the alarm off.
			 StringTable.mTrackPropMaxErrorDistance =
				"максимум Расстояние Ошибка в метрах от 0-50m =";

			 StringTable.mTrackPropMaxErrorDistanceInfo =
				"Если вы удалите себя дальше этого расстояния (в метрах) от текущей открытой трассе, сигнал тревоги будет звучать. "
				+ "Значения ниже 50 м не учитывается и выключить будильник полностью. Для завершения объяснение: при малых значениях приведет к очень частым срабатываний сигнализации неточностью в GPS.";

			 // Label and info text for the maximum speed during recording. The unit is stated as
			 // metres per second in the label.
			 StringTable.mTrackPropMaxSpeed = "максимум Скорость (м / с) для записи дорожки";
			 StringTable.mTrackPropMaxSpeedInfo =
				"Трек указывает, что более высокая скорость, чем указано исключены из записи.";

			 // Waypoint distance label with its description. The nav point texts below come in
			 // metre and second variants.
			 StringTable.mTrackProp_WaypointDistance =
				"Точки разметки расстояния (метров)";

			 StringTable.mTrackProp_WaypointDistance_Desc =
				"Следующей точки ближе, чем это расстояние, установленного выбран, и его имя на экранах Инфострока";

			 StringTable.mTrackProp_NavPointDistanceM =
				"Nav.Punkt Дисплей расстояния (в метрах)";

			 StringTable.mTrackProp_NavPointDistanceM_Desc =
				"На этом расстоянии точка навигации появляется в последнее.";

			 StringTable.mTrackProp_NavPointDistanceS =
				"Nav.Punkt расстояние дисплей (секунд)";

			 StringTable.mTrackProp_NavPointDistanceS_Desc =
				"Принимая во внимание скорость модема появляется точка навигации, когда вы достигнете с нами в течение этого периода.";

			 // Title for choosing a track.
			 StringTable.mTrackSelectDlg_Title = "Выберите трек";
//LicenceMgr
			 StringTable.mLicenceMgr_Title = "Лицензия";
			 // Licence manager texts: request sent, licences cleared, and an info text for
			 // clearing.
			 StringTable.mLicenceMgr_Sent =
				"Лицензия была обращена просьба.";

			 StringTable.mLicenceMgr_Clear = "Лицензии были удалены.";
			 StringTable.mLicenceMgr_ClearInfo =
				"Если вы находитесь на &quot;а&quot; устанавливает все карты удалены этот лицензии на недвижимость, и вы можете повторно запрос от другого телефона.";

			 StringTable.mLicences = "Лицензии";
			 StringTable.mLicencesWhichActive =
				"Информация, какие лицензии являются активными и Ввод лицензии";

			 // mLicenceActivate is the entry caption. mLicencesNoLicenseFound is the empty result
			 // text.
			 StringTable.mLicenceActivate = "Введите License";
			 StringTable.mLicencesNoLicenseFound =
				"Не найдено ни лицензии.";

//Properties
			 StringTable.mPropVal_Integer_TooSmall =
				"Неверное значение '@'! должно быть больше или равно &quot;@&quot;.";

			 // Two '@' marks: the rejected value, then the upper bound.
			 StringTable.mPropVal_Integer_TooBig =
				"Неверное значение '@'! должно быть меньше, чем '@'.";

			 // Two '@' marks: the value, then further detail.
			 StringTable.mPropVal_Integer_Unkown =
				"Неверное значение '@'! @";

			 // Single '@' for the rejected choice value.
			 StringTable.mPropVal_Choice_Error = "Неверное значение '@'!";
			 StringTable.mKeyAssign_KeyAssign = "Команды / ключи";
			 StringTable.mKeyAssign_Execute = "Выполнить команду";
			 StringTable.mKeyAssign_AssignKey = "Кнопку Связать";
			 StringTable.mKeyAssign_RemoveKey = "Кнопку Удалить";
			 StringTable.mKeyAssign_Info = "Информация";
			 StringTable.mKeyAssign_PressKey = "Пожалуйста, нажать кнопку";
			 StringTable.mKeyAssign_Key = "Кнопка";
			 // Two literals joined with "+". The first ends with "\n", and the five key names in
			 // it match the mKeyAssign_Up to mKeyAssign_Fire captions below.
			 StringTable.mKeyAssign_ForbiddenKey =
				"UP, DOWN, LEFT, RIGHT и выбрать кнопки не могут быть отнесены к другим функциям.\n"
				+ "Пожалуйста, выберите другую кнопку.";

			 StringTable.mKeyAssign_Up = "Рауф";
			 StringTable.mKeyAssign_Down = "Вниз";
			 StringTable.mKeyAssign_Left = "Налево";
			 StringTable.mKeyAssign_Right = "Справа";
			 StringTable.mKeyAssign_Fire = "Выбор";
			 // Menu key captions stay as short identifiers with digits.
			 StringTable.mKeyAssign_Menue1 = "Menu1";
			 StringTable.mKeyAssign_Menue2 = "Menu2";
			 StringTable.mKeyAssign_KeyNo = "Нет кнопки";
			 // Statistic labels for track and recording views. Several of them end in a period as
			 // abbreviations.
			 StringTable.mTrackStatistic_TrackStatistic = "Отслеживать статистику";
			 StringTable.mRecordingStatistic_RecordingStatistic = "Запись Статистика";
			 StringTable.mTrackStatistic_Settings = "После того, как.";
			 StringTable.mTrackStatistic_TrackInfo = "Дорожки";
			 StringTable.mTrackStatistic_TrackDistance = "Расстояние Трек";
			 StringTable.mTrackStatistic_Height = "Высота";
			 StringTable.mTrackStatistic_HeightM = "Высота (м):";
			 StringTable.mTrackStatistic_Duration = "Продолжительность";
			 StringTable.mTrackStatistic_DurationHours = "Продолжительность (ч):";
			 StringTable.mTrackStatistic_Length = "Длина";
			 StringTable.mTrackStatistic_Width = "Ширина";
			 StringTable.mTrackStatistic_Heightmeters = "Höhenm.";
			 StringTable.mTrackStatistic_Speed = "Скорость.";
			 StringTable.mTrackStatistic_Time = "Время";
			 // Same text as mTrackStatistic_Heightmeters above.
			 StringTable.mTrackStatistic_RecordingTrackLengthAlt =
				"Höhenm.";

			 StringTable.mTrackStatistic_AltName = "Höhenver.";
			 StringTable.mTrackStatistic_AltModel = "Высота профиля";
			 // Recording control captions for start, pause, resume and stop, plus adding a
			 // waypoint.
			 StringTable.mTrackRecording_RecordStart = "Начать";
			 StringTable.mTrackRecording_RecordPause = "Перерыв";
			 StringTable.mTrackRecording_RecordResume = "Продолжать";
			 StringTable.mTrackRecording_RecordStop = "Стоп";
			 StringTable.mTrackRecording_AddWaypoint = "WP +";
			 StringTable.mTrackRecording_AddTrackNameHint =
				"Введите название композиции";

			 StringTable.mTrackRecording_WithFilter = "с фильтром";
			 // Navigation type titles. Each turn instruction comes as a name and a _Desc pair.
			 StringTable.mNavPoi_GroupTitle = "Навигация";
			 StringTable.mNavTitle = "Навигация Тип";
			 StringTable.mNavNo = "Нет";
			 StringTable.mNavNo_Desc = "Нет";
			 StringTable.mNavTurnLeft = "Поверните налево";
			 StringTable.mNavTurnLeft_Desc = "Поверните налево";
			 StringTable.mNavTurnRight = "Поверните направо";
			 StringTable.mNavTurnRight_Desc = "Поверните направо";
			 // The numbered turn variants 1 and 2 mean the first and the second of two options, as
			 // their descriptions say.
			 StringTable.mNavTurnLeft1 = "Поверните налево (первый)";
			 StringTable.mNavTurnLeft1_Desc =
				"Поверните налево на первую 2 способами.";

			 StringTable.mNavTurnLeft2 = "Поверните налево (второй)";
			 StringTable.mNavTurnLeft2_Desc =
				"Поверните налево на секунду 2 способами.";

			 StringTable.mNavTurnRight1 = "Поверните направо (первый)";
			 StringTable.mNavTurnRight1_Desc =
				"Поверните направо из первых 2 вариантов.";

			 StringTable.mNavTurnRight2 = "Поверните направо (второй)";
			 StringTable.mNavTurnRight2_Desc =
				"Поверните направо на секунду 2 способами.";

			 // Captions for the quick insert list and for the statistic display options.
			 StringTable.mNavQuickInsertList_Title = "Отправить NavPoi";
			 StringTable.mTrackStatistic_Prop_ShowTrackLength = "Длина трека";
			 StringTable.mTrackStatistic_Prop_ShowTrackHeight = "Трек-высота";
			 StringTable.mTrackStatistic_Prop_ShowWeg = "Путь / высота";
			 StringTable.mTrackStatistic_Prop_ShowSpeed = "Скорость";
			 StringTable.mTrackStatistic_Prop_ShowTime = "Время";
			 // Track drawing prompts for the first point, the next point, clearing and editing.
			 StringTable.mTrackDraw_StartPoint = "Нарисуйте первую точку";
			 StringTable.mTrackDraw_NextPoint =
				"Ничья / удалить следующую точку";

			 StringTable.mTrackDraw_ClearPoint = "Delete Point";
			 StringTable.mTrackDraw_EditPoint =
				"Редактировать / Удалить точку";

			 // Sport names, one field per sport. mSportsKlettern and mSportsKlettersteig hold the
			 // same word.
			 StringTable.mSportsWandern = "Пеший туризм";
			 StringTable.mSportsMountainbiken = "Горный велосипед";
			 StringTable.mSportsRadfahren = "Езда на велосипеде";
			 StringTable.mSportsSkitouren = "Лыжные прогулки";
			 StringTable.mSportsNordicWalking = "Скандинавская ходьба";
			 StringTable.mSportsReiten = "Верховая езда";
			 StringTable.mSportsRodeln = "Сани";
			 StringTable.mSportsSchneeschuh = "Снегоступ";
			 StringTable.mSportsSnowboard = "Сноуборд";
			 StringTable.mSportsKlettern = "Альпинизм";
			 StringTable.mSportsKlettersteig = "Альпинизм";
			 StringTable.mSportsRunning = "Пробег";
			 // Three fitness levels, each in a separate field.
			 StringTable.mFitnessSehrSportlich = "Очень Спортивный";
			 StringTable.mFitnessSportlich = "Спортивный";
			 StringTable.mFitnessUnsportlich = "Нечестный";
			 // Search mode captions for the map position, the GPS position and the last known
			 // positions.
			 StringTable.mSearchModeAktuelleKartenPos = "Текущее положение на карте";
			 StringTable.mSearchModeAktuelleGpsPos = "Текущее положение GPS";
			 StringTable.mSearchLastGPSPosition =
				"Последняя позиция (GPS)";

			 StringTable.mSearchLastScrollPosition =
				"Последняя позиция (перед GPS)";

			 StringTable.mSearchModeTourenName = "Название тура";
			 StringTable.mSearchModeOrtsName = "Название места";
			 // Explains why a tour track is not shown without activation.
			 // mTourenServiceWOActivation and mTourenServiceWActivation are the two choices.
			 StringTable.mTourenServiceActivateHint =
				"Вы загрузили серыми тур, для этого нет активация Tour Service трека на карте не отображаются.";

			 StringTable.mTourenServiceActivate = "Активация Тур услуги";
			 StringTable.mTourenServiceWOActivation =
				"без активации (без трека)";

			 StringTable.mTourenServiceWActivation = "с активацией";
			 // Difficulty filter captions: four grades, four distances and four durations, each
			 // its own field.
			 StringTable.mDifficultyEgal = "все равно";
			 StringTable.mDifficultyLeicht = "легко";
			 StringTable.mDifficultyMittel = "среда";
			 StringTable.mDifficultySchwer = "трудно";
			 StringTable.mDifficulty5km = "5 км";
			 StringTable.mDifficulty20km = "20 км";
			 StringTable.mDifficulty50km = "50 км";
			 StringTable.mDifficulty100km = "100 км";
			 StringTable.mDifficulty1h = "на 1 час,";
			 StringTable.mDifficulty2h = "2ч";
			 StringTable.mDifficulty4h = "в 4 ч";
			 StringTable.mDifficulty4hmore = "более 4 часов";
			 // Sort captions for tours: name, difficulty, height and experience.
			 StringTable.mSortName = "Название";
			 StringTable.mSortDifficulty = "Трудность";
			 StringTable.mSortHohe = "Высота";
			 StringTable.mSortErlebnis = "Значение Опыт";
			 // Position and GPS quality labels. mPositionInfos ends in a colon.
			 StringTable.mPositionShort = "Позиция";
			 StringTable.mPositionInfos = "Информация о местоположении:";
			 StringTable.mFlag = "Флаг";
			 StringTable.mSatellites = "Спутник";
			 StringTable.mPraezision = "Точность";
			 StringTable.mHelpSendVoting = "Рейтинг";
			 // Help entries come as a caption and a Detail pair. The Detail texts are longer
			 // descriptions.
			 StringTable.mHelpSendVotingDetail =
				"Нравится ли вам обезьяна @ карте, мы с нетерпением ждем вашего обзора";

			 StringTable.mHelpDoku = "Документация и функции";
			 // Ends before an address, so the documentation location is expected to follow it.
			 StringTable.mHelpDokuDetail =
				"Документация доступна в Интернете по адресу";

			 StringTable.mHelpSendError = "Отправить файл ошибок";
			 StringTable.mHelpSendErrorDetail =
				"Если возникают какие-либо проблемы, вы можете отправить нам эту информацию с кратким описанием";

			 StringTable.mHelpUSBConnect = "Подключение к ПК через USB";
			 StringTable.mHelpUSBConnectDetail =
				"Подключите свой мобильный телефон с помощью кабеля USB к компьютеру. При необходимости, установить на MTP соединение. Более подробную информацию можно найти в разделе Документация и функций.";

			 StringTable.mHelpOfflineMaps =
				"Скачать оффлайн карты и векторные карты";

			 // Contains two zero-width spaces before "позже". They take no visible space but are
			 // part of the string's length and content.
			 StringTable.mHelpOfflineMapsDetail =
				"Offline карты и векторные карты для скачивания можно найти на значке диска &quot;Сохранить карт: общей&quot; под.\n"
				+
				"В загрузить большие карты (более 1 Гб) может занять в течение нескольких часов, прерванные загрузки может быть возобновлена \u200B\u200Bпозже.";

			 StringTable.mHelpAbout = "О обезьяны @ карте";
			 StringTable.mHelpVersionInfo = "Информация о версии";
			 StringTable.mHelpFTPConnect = "Подключение к ПК через FTP";
			 // Two FTP detail variants differ only in the connection method wording.
			 StringTable.mHelpFTPConnectDetailAndroid =
				"Для передачи данных по сети (WiFi, модем).";

			 StringTable.mHelpFTPConnectDetailApple =
				"Для передачи данных по сети (WiFi, Личная Точка).";

			 // Ends with a colon after a "\n", so the access address is expected to follow on the
			 // second line.
			 StringTable.mHelpFTPConnectDetail =
				"Синхронизация данных работает только тогда, когда ваш компьютер и мобильный телефон соединены друг с другом через WLAN.\n"
				+ "Теперь Вы можете на свой мобильный телефон с помощью FTP в следующем доступа адрес:";
			 // Begins with <br>, so it starts a new line when appended after other text.
			 StringTable.mHelpFTPConnectHint =
				"<br> Примечание: В заявке должны быть на переднем плане, в противном случае телефон отключается. (Машина. Экран выключен поэтому отключена)";
			 StringTable.mHelpFTPStartServer = "Запустить сервер ...";
			 StringTable.mHelpFTPNoNetwork = "Нет действует сеть";
			 StringTable.mHelpFTPNoNetworkDetail =
				"Не можете найти правильный сеть, вероятно, ваш телефон не подключен к WiFi.";

			 // Waypoint captions: list, empty list and info text.
			 StringTable.mWaypoints = "Путевые точки";
			 StringTable.mWaypointsNone = "Нет путевые";
			 StringTable.mWaypointsInfo = "Просмотр списка путевых точек";
			 // Label and description of the search radius. Its choices are
			 // mWaypoints_SearchMode_Values below.
			 StringTable.mWaypoints_SearchMode = "Радиус поиска";
			 StringTable.mWaypoints_SearchMode_Description =
				"Поиск Радиус путевых точек (из глобальной памяти путевых точек). С &quot;только дорожки из&quot; нет точек глобальных Wegpunktspeichers не быть запрошены. Для большого Orbiting это значение может негативно повлиять на производительность.";

			 // Five search radius choices. Index 0 is off, index 1 limits the search to the track,
			 // and indexes 2 to 4 are fixed radii in kilometres.
			 StringTable.mWaypoints_SearchMode_Values = new String[]
			 {
			"Из",
			"Только от Track",
			"10 км",
			"20 км",
			"50 км"};

			 // Label and description for auto-open. Its choices are in the array below.
			 StringTable.mWaypoints_AutoPopupMode = "автоматически открыт";
			 StringTable.mWaypoints_AutoPopupMode_Description =
				"Определяет автоматически открываются путевые (см &quot;Автоматически открытый расстояние»)";

			 // Three auto-open modes: off, navigation points only, always.
			 StringTable.mWaypoints_AutoPopupMode_Values = new String[]
			 {
			"Из",
			"Navi-пропускные пункты",
			"Всегда"};

			 // Label and description for the auto-open distance. Its choices are in the array
			 // below.
			 StringTable.mWaypoints_AutoPopupDistanz = "открывается автоматически: расстояние";
			 StringTable.mWaypoints_AutoPopupDistanz_Description =
				"Указывает расстояние, автоматически открываются в путевых точек.";

			 // Five distances. The entry at index 1 is a bare "50" with no unit, unlike the
			 // others.
			 StringTable.mWaypoints_AutoPopupDistanz_Values = new String[]
			 {
			"10 м",
			"50",
			"100 м",
			"500 м",
			"1 км"};

			 // Label and description for auto-close. Its delays are in the array below.
			 StringTable.mWaypoints_AutoCloseMode = "закрыть автоматически";
			 StringTable.mWaypoints_AutoCloseMode_Description =
				"Определяет, когда путевые которые были открыты по &quot;автоматически открыт&quot;, закрыты снова";

			 // Five auto-close delays. Index 0 is off and the rest are seconds.
			 StringTable.mWaypoints_AutoCloseMode_Values = new String[]
			 {
			"Из",
			"5s",
			"10s",
			"30s",
			"60-е годы"};

			 StringTable.mWmList_Options = "Опции";
			 // Hint text with the action in square brackets.
			 StringTable.mTrack_InfoText =
				"[Нажмите] для получения подробной информации";

			 StringTable.mZoomLoad_InfoText =
				"Все уровни масштабирования для тура geöffnente сохранить в автономном режиме?";

			 // Two literals joined with "+". The quoted 'OK' refers to the confirm button by its
			 // caption.
			 StringTable.mLoadNetMap =
			"Там нет сетевых карт на мобильный телефон, с которого экскурсионное бюро необходимы. " +
			"С опцией 'OK' в настоящее время они загружены ONLINE.";

			 StringTable.mOlineOfflineMap =
				"Примечание: если включена опция «Нет власти» может быть использован только уже предустановленными туры форума.";

			 StringTable.mMultiPOIs =
				"Найдено несколько мест, пожалуйста, выберите одно";

			 // mDelMap and mMapBadDisplaySize report map operations that cannot proceed.
			 StringTable.mDelMap =
				"Карта используется в настоящее время не могут быть удалены!";

			 StringTable.mMapBadDisplaySize =
				"Текущая карта не поддерживает размеры дисплея!";

			 StringTable.mSecLicActivation =
				"Для активации лицензии устанавливается безопасный и зашифрованное соединение.";

			 // mLicenseProvider_Canceled and mAutoTrackName are short status captions.
			 StringTable.mLicenseProvider_Canceled = "Отменен!";
			 StringTable.mAutoTrackName = "Авто название трека ...";
			 // Error texts carry a four-digit code. Most put the code first, but some place it
			 // after other words. The code in the text is the only way to tell these messages
			 // apart in a report.
			 StringTable.mError_0001 =
				"0001 компонент регистра ('@') не удалось, уже зарегистрированы!";

			 // Single '@' for the map name inside single quotes.
			 StringTable.mError_0002 = "0002 Откройте карту '@' не удалось!";
			 // The '@' here belongs to the product name and does not mark a value.
			 StringTable.mError_0003 = "0003 обезьяна @ карту NavBrowser не может быть создан!";
			 StringTable.mError_0004 = "0004 обезьяна @ карту начинают не удалось!";
			 StringTable.mError_0005 = "0005 Сохранить NMS не удалось!";
			 StringTable.mError_0006 = "0006 Open MapManagementDialog не удалось!";
			 StringTable.mError_0007 = "0007 Open GpsManagementDialog не удалось!";
			 StringTable.mError_0008 =
				"0008 Откройте диалоговое окно Управление Трек не удалось!";

			 StringTable.mError_0009 = "0009 Open NmsManagementDialog не удалось!";
			 StringTable.mError_0010 = "0010 Open PropertiesDialog не удалось!";
			 StringTable.mError_0011 = "0011 Open О диалоговое удалось!";
			 // Names a method and its argument position in the text. The '@' is inside the
			 // parentheses.
			 StringTable.mError_0012 =
				"0012 NavBrowserApplication.getDirectory ('@') Неизвестный каталог!";

			 // In this entry the code sits in the middle of the sentence and the '@' is at the
			 // end.
			 StringTable.mError_0013 =
				"Поиск тайм-аут, тайм-аут значение 0013 Устройство: @";

			 StringTable.mError_0014 = "0014 Не удалось получить FriendlyName";
			 StringTable.mError_0015 =
				"0015 Читатели создать () - никакого обслуживания не найдено!";

			 // Single '@' for the timeout value after the colon.
			 StringTable.mError_0016 = "0016 Поиск таймаут служба, значение тайм-аута: @";
			 StringTable.mError_0017 = "0017 Сбой подключения с GPS!";
			 StringTable.mError_0018 = "0018 Подключение к GPS эмулятор не удалось!";
			 StringTable.mError_0019 =
				"0019 Завершение соединения с GPS устройства не удалось!";

			 StringTable.mError_0020 = "0020 Поиск удалось GPS устройств!";
			 // The '@' comes after the exclamation mark, at the end of the text.
			 StringTable.mError_0021 = "0021 Не удалось открыть файл! '@'";
			 StringTable.mError_0022 =
				"0022 Недвижимость '@' ожидает строку в качестве аргумента!";

			 StringTable.mError_0023 = "0023 Недвижимость '@' не найден!";
			 StringTable.mError_0024 =
				"0024 не создавать читателя - читатель не найдено.";

			 // The '@' comes last, after the exclamation mark.
			 StringTable.mError_0025 = "0025 GpsReceiver создание Частное владение (ы) не удалось! @";
			 StringTable.mError_0026 = "0026 уже подключен!";
			 StringTable.mError_0027 =
				"0027 ProtocolHandler создать () - не реализован";

			 StringTable.mError_0028 = "0028 нить, которая уже началась!";
			 // Three literals joined with "+". The '@' for the number of attempts comes before the
			 // <br><br> break, and the product name '@' comes after it.
			 StringTable.mError_0029 =
				"0029 Сбой подключения с GPS! Эксперименты: @ "
				+
				"<br><br> " + "Пожалуйста, включите свой мобильный телефон и снова включите, а затем начать обезьяна @ карту снова.";

			 // Two '@' marks: the maximum index and the index that was given.
			 StringTable.mError_0030 =
				"0030 CoordinateDialog :: AddEntry () индекс вне границ! Макс @: @";

			 // mError_0031 and mError_0032 carry one '@' each for the rejected width and length
			 // values.
			 StringTable.mError_0031 = "0031 Неверный ширина: @";
			 StringTable.mError_0032 = "0032 Недопустимая длина: @";
			 StringTable.mError_0033 = "0033 Добавить пункт не удалось!";
			 StringTable.mError_0034 = "0034 Удалить файл не удалось!";
			 // The code follows the word "Каталог" instead of opening the text, as the comment at
			 // mError_0001 allows.
			 StringTable.mError_0035 = "Каталог 0035 Создание удалось!";
			 StringTable.mError_0036 = "0036 Копировать / Вырезать не удалось!";
			 StringTable.mError_0037 =
				"0037 Эта операция в настоящее время не поддерживается для каталогов!";

			 StringTable.mError_0038 = "0038 Вставить не удалось!";
			 StringTable.mError_0039 = "0039 Переименование не удалось!";
			 StringTable.mError_0040 = "0040 '@' не является каталогом!";
			 StringTable.mError_0041 = "0041 '@' не существует!";
			 StringTable.mError_0042 = "Каталог 0042 Открытие '@' не удалось!";
			 // Names a method call in the text, with entities around it. mError_0044 below repeats
			 // this with the code in second position.
			 StringTable.mError_0043 =
				"0043 шоу - DISPLAYNAME == NULL, вы забыли назвать «GuiMaster.setDisplay (...)&quot;?";

			 StringTable.mError_0044 =
				"Скрыть 0044 - DISPLAYNAME == NULL, вы забыли назвать «GuiMaster.setDisplay (...)&quot;?";

			 StringTable.mError_0045 = "0045 Не удалось создать PropertyViewerMe!";
			 // The '@' is not in quotes here, unlike the '@' in mError_0047 below.
			 StringTable.mError_0046 = "0046 Удаление свойство @ не удалось!";
			 StringTable.mError_0047 =
				"0047 Редактировать недвижимости '@' не удалось!";

			 // Three '@' marks: the setting name, the value and the error text, with a newline
			 // before the error.
			 StringTable.mError_0048 =
				"0048 Окружение '@' в значении '@' не удалось!\nОшибка: @";

			 StringTable.mError_0049 =
				"0049 Файл не найден: &quot;@&quot;!";

			 StringTable.mError_0050 = "0050 Каталог уже существует: '@'";
			 StringTable.mError_0051 =
				"0051 Переименование каталога '@' не удалось!\nКаталог не найден!";

			 // Single '@' each for the rejected latitude and longitude values.
			 StringTable.mError_0052 = "0052 Неверный широта: @";
			 StringTable.mError_0053 = "0053 Неверный долгота: @";
			 StringTable.mError_0054 =
				"0054 Калибровка не удалось (RS WriteError)";

			 StringTable.mError_0055 =
				"0055 набор карт Якорь не удалось!";

			 StringTable.mError_0056 =
				"0056 Infopane - Создание свойства не удалось!";

			 StringTable.mError_0057 =
				"0057 набор карт Якорь не удалось!";

			 StringTable.mError_0058 =
				"0058 MapAtlas.reload () - корень должен быть diretory!";

			 StringTable.mError_0059 = "0059 setAnchor не удалось!";
			 StringTable.mError_0060 = "0060 Набор Откуда falied";
			 StringTable.mError_0061 = "0061 Карта краска не удалось!";
			 StringTable.mError_0062 =
				"0062 Перезагрузка () - требуется действительный mMapPath!";

			 // mError_0063 to mError_0066 report map descriptor save and load failures without
			 // '@'.
			 StringTable.mError_0063 =
				"0063 Написать MapDescriptor для РС не удалось";

			 StringTable.mError_0064 = "0064 Нет в силе MapDescriptor ID";
			 StringTable.mError_0065 = "0065 Нагрузка MapDescriptor от RS удалось";
			 StringTable.mError_0066 = "0066 Перезагрузка не удалось!";
			 StringTable.mError_0067 =
				"0067 Имя файла '@' не распознаваем для кафельной изображения -";

			 StringTable.mError_0068 = "Найдено 0068 Нет плиточные изображения";
			 StringTable.mError_0069 = "0069 Путь не существует";
			 // Single '@' for the image name.
			 StringTable.mError_0070 =
				"0070 Tiledimage '@' dosen't существует.";

			 StringTable.mError_0071 = "0071 загрузить изображение не удалось!";
			 StringTable.mError_0072 =
				"0072 набор карт Якорь не удалось!";

			 // mError_0073 to mError_0077 concern NMS storage. mError_0075 and mError_0076 each
			 // end with a '@'.
			 StringTable.mError_0073 = "0073 NMS жительства Мим Тип: '@'";
			 StringTable.mError_0074 = "0074 станция NMS не инициализируется";
			 StringTable.mError_0075 = "0075 зарядки NMS магазин @";
			 StringTable.mError_0076 = "0076 NMS памяти @";
			 StringTable.mError_0077 = "0077 Не удалось открыть NMS магазин";
			 StringTable.mError_0078 = "0078 Позиция не удалось!";
			 StringTable.mError_0079 = "0079 NMS Отправить Ошибка";
			 StringTable.mError_0080 = "0080 NMS SaveError";
			 StringTable.mError_0081 = "0081 readGpsInformation () - MReader == NULL";
			 StringTable.mError_0082 =
				"0082 readGpsInformation - слишком много недействительных предложения! @";

			 // Single '@' for the rejected time string in quotes.
			 StringTable.mError_0083 = "0083 Неправильное HHMMSS строка: '@'";
			 StringTable.mError_0084 = "0084 Неверный символ направление '@'";
			 StringTable.mError_0085 = "0085 Трек :: тип проверки (@) Неверный тип!";
			 // Two '@' marks: the requested number and the maximum.
			 StringTable.mError_0086 =
				"0086 getTrackPoint (№ = @) аргумент вне диапазона, макс: @";

			 // Names the save method and its null condition in the text.
			 StringTable.mError_0087 = "0087 Track.save () - название трека == NULL!";
			 StringTable.mError_0088 =
				"0088 Сохранение дорожки, что каких скачал с предварительным просмотром, не допускается!";

			 StringTable.mError_0089 = "0089 Незаконное маркер в стартовый раздел '@'";
			 StringTable.mError_0090 = "0090 Track.sectiontype2str (@)";
			 StringTable.mError_0091 = "0091 автосохранение не удалось!";
			 StringTable.mError_0092 = "0092 Начало трек не удалось!";
			 StringTable.mError_0093 = "0093 Стоп трек не удалось!";
			 // mError_0094 and mError_0096 hold the same text apart from the code.
			 StringTable.mError_0094 = "0094 Open трек не удалось!";
			 StringTable.mError_0095 = "0095 Трек пуст!";
			 StringTable.mError_0096 = "0096 Open трек не удалось!";
			 StringTable.mError_0097 =
				"Диалог выбора 0097 Создание трек не удалось!";

			 StringTable.mError_0098 = "0098 Добавить пункт не удалось!";
			 // Same text as mError_0010 apart from the code.
			 StringTable.mError_0099 = "0099 Open PropertiesDialog не удалось!";
			 StringTable.mError_0100 = "0100 Трек - Создание свойства не удалось!";
			 StringTable.mError_0101 = "0101 TrackPoint - ул == NULL";
			 // Single '@' in quotes within the parentheses.
			 StringTable.mError_0102 =
				"0102 TrackPoint ('@') ни одна часть не найдено!";

			 StringTable.mError_0103 =
				"0103 TrackPoint - '@' не вектор с размерами 2-4!";

			 StringTable.mError_0104 =
				"0104 Не удалось создать каталог приложений!";

			 // mError_0105 to mError_0107 each end with a '@' for the path.
			 StringTable.mError_0105 = "0105 Не удалось открыть корень файловой системы @";
			 StringTable.mError_0106 = "0106 Root не является каталогом? @";
			 StringTable.mError_0107 =
				"0107 (2) не удается открыть файл корневая система @";

			 StringTable.mError_0108 =
				"0108 создать каталог (@) файл с таким именем уже существует!";

			 StringTable.mError_0109 =
				"0109 изображений не может быть загружен (низкая память)";

			 StringTable.mError_0110 = "0110 Изображение dosen't существует.";
			 StringTable.mError_0111 = "0111 Входной поток не должен быть пустым!";
			 StringTable.mError_0112 =
				"0112 нагрузка (File Connection) - ФК == NULL";

			 StringTable.mError_0113 =
				"0113 Mapdescriptor ('@') больше не существует, пожалуйста, перезагрузить.";

			 StringTable.mError_0114 =
				"0114 Mapdescriptor ('@') не удается открыть входной поток!";

			 StringTable.mError_0115 = "0115 Mapdescriptor ('@')";
			 StringTable.mError_0116 =
				"0116 нагрузка (имя_файла) - имя_файла == NULL!";

			 // Also contains two zero-width spaces before "для".
			 StringTable.mError_0117 = "0117 карта была подготовлена \u200B\u200Bдля другого телефона!";
			 StringTable.mError_0118 = "0118 contentKey не может быть создан!";
			 // Two literals joined with "+". The '@' belongs to the product name, and the "\n"
			 // separates the reason from the instruction.
			 StringTable.mError_0119 =
				"0119 обезьяна @ карту необходимо при первом запуске Включил Bluetooth.\n"
				+
				"Пожалуйста включите Bluetooth, а затем начать снова.";

			 // The text after the code is only "??".
			 StringTable.mError_0120 = "0120 ??";
			 StringTable.mError_0121 = "0121 Эта операция на существующей трассе не возможно!";
			 // The "\n" puts the list of required interfaces on a second line.
			 StringTable.mError_0122 =
				"0122 Телефон поддерживает не все Java API, erofderlichen!\n"
				+ "Jsr75, JSR82, JSR120 (205) К сожалению.";

			 // Mixes "\n" with a <br><br> break before the exit question.
			 StringTable.mError_0123 =
				"0123 Пожалуйста, свяжитесь с правами программы до начала!\n"
				+
				"Для получения информации, вы можете найти ниже www.mapapp.example/rights.shtml <br><br> Выход программы?";

			 // Two '@' marks for the width and height limit of the map size.
			 StringTable.mError_0124 = "0124 Карта слишком большой!\n"
				+ "Некоммерческое версия ограничена карт размер @ х @.";

			 StringTable.mError_0125 =
				"0125 Ваша лицензия на обезьян @ карте истек, Подскажите пожалуйста получить новую версию www.mapapp.example!";

			 StringTable.mError_0126 = "0126 Неверный точки трека! (Binary)";
			 StringTable.mError_0127 = "0127 Неверный точки трека! (String)";
			 StringTable.mError_0128 =
				"0128 Откройте карту '@' из атласа не удалось!";

			 StringTable.mError_0129 =
				"0129 У нас нет NMS-сервер!\nПожалуйста разделе &quot;настройки&quot; =&gt; &quot;Communication&quot; = &quot;используют NMS '&gt; в' 'поставить!";

			 StringTable.mError_0130 =
				"0130 генераторной License Manager не удалось!";

			 // Holds only the code with no message text.
			 StringTable.mError_0131 = "0131";
			 // Two '@' marks: the map or product name, then its number.
			 StringTable.mError_0132 = "0132 У вас нет лицензии на '@' (нет. @)! <br><br> "
				+
				"Для получения лицензии необходимо запросить лицензию (через SMS).\n"
				+ "Запрос лицензии теперь?";

			 // This text has two '@' marks. The first, in quotes, stands for the map. The second
			 // belongs to the product name in the following sentence.
			 StringTable.mError_0133 = "0133 У вас нет лицензии на '@'! <br><br> "
				+
				"Это (бесплатно) обезьяна @ карту версия не поддерживает лицензии. Пожалуйста, ознакомьтесь с www.mapapp.example и узнать больше.";

			 // mError_0134 and mError_0135 are licence failures without '@'.
			 StringTable.mError_0134 =
				"0134 У вас нет лицензии. Пожалуйста, откройте сначала применить соответствующую карточку с лицензией!";

			 StringTable.mError_0135 =
				"0135 Отправить запрос на лицензию не удалось!";

			 StringTable.mError_0136 = "0136 Лицензия не найден!";
			 // The "\n" puts the contact line on its own line.
			 StringTable.mError_0137 =
				"0137 лицензий релиз не удалось.\nПожалуйста, получите в support@mapapp.example";

			 // Two "\n" breaks divide the text into three lines.
			 StringTable.mError_0138 =
				"0138 лицензий релиз не удалось.\nДостигнуто максимальное число.\nПожалуйста, получите в support@mapapp.example";

			 // Success text despite the error field name. The "\n" splits it into two lines.
			 StringTable.mError_0139 =
				"0139 Роялти успешно освобождены.\nТеперь вы можете потребовать от другой лицензией телефона!";

			 StringTable.mError_0140 =
				"0140 контрольные группы Начать удалось!";

			 // Three literals, the first two ending in "\n", giving three lines. The '@' belongs
			 // to the product name.
			 StringTable.mError_0141 =
				"0141 Вы начинаете обезьяна @ карту в первый раз.\n"
				+
				"Ниже будет предложено, если вы хотите, чтобы различный доступ с вашего телефона.\n"
				+ "Пожалуйста, ответьте «Да» или «Да, всегда».";

			 StringTable.mError_0142 = "0142 Профиль нагрузки не удалось!";
			 StringTable.mError_0143 = "0143 профиль магазин не удалось!";
			 StringTable.mError_0144 = "0144 Отправь Heli не удалось!";
			 StringTable.mError_0145 =
				"0145 Только позиция входящих сообщений могут быть отправлены в Хели!";

			 StringTable.mError_0146 =
				"0146 Нет Heli TelefonNr для судоходства доступны!";

			 StringTable.mError_0147 = "Отпустите 0147 лицензия не удалось!";
			 StringTable.mError_0148 = "0148 нет лицензии доступны!";
			 StringTable.mError_0149 = "0149 документ Open Track не удалось!";
			 StringTable.mError_0150 = "Откройте Waypoint 0150 документ не удалось!";
			 // mError_0151 and mError_0152 report an invalid UTM coordinate and an empty value.
			 StringTable.mError_0151 = "0151 Неверный UTM координат!";
			 StringTable.mError_0152 = "0152 не вошел Нет ценность!";
			 // mError_0153 and mError_0154 name coordinate formats in quotes, mixing single quotes
			 // and &quot; entities.
			 StringTable.mError_0153 =
				"0153 'В координатной формат' DD: MM: SS 'Вы не можете использовать десятичной, пожалуйста, используйте формат' DD: MM: СС.ссс &quot;";

			 StringTable.mError_0154 =
				"0154 'В координатной формат' DD: MM: СС.ссс &quot;введите десятичную точку для секунд.";

			 // Each coordinate format message gives a minimum length and a sample input. Those
			 // numbers are text only and are not checked in this class.
			 StringTable.mError_0155 =
				"0155 'координаты в координатной формат' DD: MM: SS 'должен быть не менее 5 символов. например: 471214";

			 // The sample input in these texts is literal. Its decimal separator is part of the
			 // message only.
			 StringTable.mError_0156 =
				"0156 'В координатной формат' DD: MM.MMMMM &quot;введите десятичную точку для секунд. например: 4712,14";

			 StringTable.mError_0157 =
				"0157 'координаты в формат координат' DD: MM.MMMMM &quot;должна быть не менее 5 символов. например: 4712,14";

			 StringTable.mError_0158 =
				"0158 'координаты в координатной формат' DD: MM: SS.SSSS &quot;должна быть не менее 7 символов. например: 471214,0";

			 StringTable.mError_0159 =
				"0159 Онлайн Поиск туров удалось. Пожалуйста, (без APN например, активный?) Проверьте Netzverwbindung.";

			 StringTable.mError_0160 =
				"0160 Местные Поиск туров удалось. Вы можете быть карта памяти не доступна. (Телефон не должен быть подключен к ПК)";

			 // This error text has no numeric code, unlike its neighbours.
			 StringTable.mError_0161 = "Скачать данные отмененные.";
			 StringTable.mError_0162 =
				"0162 Либо ошибка с сетевым подключением, или не хватает места на карте памяти доступной.";

			 // The text names a fixed month and year. It is static text and does not change with
			 // the current date.
			 StringTable.mError_0163 = "0163 Нет Matching карта не найдено. Вы работаете "
				+
				"с пре-релиз версии экскурсионного обслуживания. В этом только карту Австрии и региона Боденского озера интегрированы.\n"
				+ "По состоянию на 09/2010, окончательная версия будет доступна.";

			 StringTable.mError_0164 = "0164 Не удалось получить лицензию!";
			 // Ends with an opening &quot; and no closing one, so it reads as a lead-in to further
			 // text.
			 StringTable.mError_0165 = "0165 При запуске &quot;";
			 StringTable.mError_0166 =
				"0166 Пожалуйста, убедитесь, что &quot;использовать настройки =&gt; Связь =&gt; NMS&quot;, что в &quot;а&quot; установлено, и что права программные установлены правильно.";

			 StringTable.mError_0167 = "0167 Неправильная вход!";
			 // The code sits after the first word and the '@' is in quotes.
			 StringTable.mError_0168 =
				"Пожалуйста, выберите 0168 для '@' Value!";

			 StringTable.mError_0169 =
				"0169 Там нет подключения к сети имеется. Маршрутизация требуется подключение к Интернету!";

			 StringTable.mError_0170 =
				"0170 Не удалось изменить название трека!";

			 // A <br><br> break separates the explanation from the final sentence.
			 StringTable.mError_0171 =
				"0171 для автоматического определения названия дорожки, адрес определяется от вашего текущего местоположения на карте. Для использования этого онлайн-сервис, поэтому эта функция доступна только при подключение к Интернету. <br><br> У вас нет подключения к Интернету.";

			 StringTable.mError_0172 =
				"0172 для автоматического определения названия дорожки, адрес определяется от вашего текущего местоположения на карте. Это не может быть определена текущая позиция, ты открыл билет?";

			 // Contains two zero-width spaces, like mError_0117.
			 StringTable.mError_0173 =
				"0173 маршрутизация возможна только с 'только очков в конце вставки' \u200B\u200Bмаршрутизации была отключена.";

			 StringTable.mError_0174 = "0174 Нет больше шагов 'Undo' доступные.";
			 StringTable.mError_0175 =
				"0175 Отказ помощью автоматически генерируемого название трека.";

			 StringTable.mError_0176 =
				"0176 Поиск ошибок (данные о местоположении не может быть прочитан)";

			 StringTable.mError_0177 = "0177 Операция не удалось!";
			 StringTable.mError_0178 =
				"0178 Там просто слишком много пользователей, пытающихся скачать файлы карт, пожалуйста, попробуйте еще раз позже.";

			 // Ends with a colon, so the error detail is expected to follow it.
			 StringTable.mError_0179 =
				"0179 При загрузке произошла ошибка. Пожалуйста, попробуйте еще раз, если ошибка не устранена, пожалуйста, войдите в support@mapapp.example. Ошибка:";

			 StringTable.mError_0180 = "0180 Неверный координат!";
			 StringTable.mError_0181 =
				"0181 Пожалуйста, прежде чем открывать дорожку, чтобы выйти из режима редактирования.";

			 StringTable.mError_0182 =
				"0182 путевых точек не может быть удален, потому что она исходит от предопределенного источника (онлайн или предустановленной путевые)";

			 StringTable.mError_0183 =
				"0183 путевых точек не может быть удален, потому что он является частью трека, пожалуйста, отредактировать трек, а затем удалить элемент.";

			 // Digit string assigned like any other entry. Nothing in this class reads or checks
			 // it.
			 StringTable.mID =
				"3335333136343035333432333831373335333136";

			 // Statistic headers: overlay, property, value and setting, plus the management
			 // caption.
			 StringTable.mOverlayHeader = "Статистика";
			 StringTable.mPropertyHeader = "Статистика значения";
			 StringTable.mValueHeader = "Статистические значения";
			 StringTable.mSettingHeader = "Настройка Статистика";
			 StringTable.mStatisticManagement = "Администрация Статистика";
		//Settings
			 StringTable.mPropertyPageSliding = "Скорость (ы) подкачки";
			 // Description of the page swap speed setting.
			 StringTable.mPropertyPageSlidingInfo =
				"Это значение lägt определить скорость подкачки для статистических значений в кокпите.";

			 // Weight, height and age labels state their units in parentheses. Their info texts
			 // say the values feed the calorie estimate.
			 StringTable.mPropertyWeight = "Вес тела (кг)";
			 StringTable.mPropertyWeightInfo =
				"Это значение включает в себя массу тела пользователя. Это требуется для вычисления потребляемых калорий.";

			 StringTable.mPropertySize = "Рост (см)";
			 StringTable.mPropertySizeInfo =
				"Это значение содержит размер тела пользователя. Это требуется для вычисления потребляемых калорий.";

			 StringTable.mPropertyAge = "Возраст (J)";
			 StringTable.mPropertyAgeInfo =
				"Это значение содержит возраст пользователя. Это требуется для вычисления потребляемых калорий.";

			 // Label and info text for the automatic page swap.
			 StringTable.mPropertyActivateSwap = "Активация авто. Разрыв страницы";
			 StringTable.mPropertyActivateSwapInfo =
				"С помощью этой опции можно изменить автоматические статистические значения aktvieren или выключен.";

			 // mPropertySex and mPropertyGender hold the same label, with different info texts.
			 StringTable.mPropertySex = "Секс";
			 StringTable.mPropertySexInfo =
				"Это значение включает в себя пол человека.";

			 StringTable.mPropertyGender = "Секс";
			 StringTable.mPropertyGenderInfo =
				"Это включает в себя, кто такой пол человека.";

			 // The two values for the sex setting.
			 StringTable.mPropertySex_Man = "Человек";
			 StringTable.mPropertySex_Woman = "Женщина";
			 // mPropertyMovement and mPropertySportType hold the same label and the same info
			 // text.
			 StringTable.mPropertyMovement = "Деятельность";
			 StringTable.mPropertyMovementInfo = "Это значение включает в себя виды спорта";
			 StringTable.mPropertySportType = "Деятельность";
			 StringTable.mPropertySportTypeInfo =
				"Это значение включает в себя виды спорта";

			 // Label and info text for the fitness level.
			 StringTable.mPropertyFitness = "Фитнес";
			 StringTable.mPropertyFitnessInfo =
				"Это значение включает свой фитнес-уровень";

			 // Label and info text for the calorie unit. The five unit names follow.
			 StringTable.mCalorieEinheit = "Блок";
			 StringTable.mCalorieEinheitInfo =
				"Чтобы указать, в каком блоке ожидается";

			 // Five calorie unit names. The matching mValue*_Name fields further down hold the
			 // same items with their portion sizes.
			 StringTable.mCalorieEinheitKCAL = "KCal";
			 StringTable.mCalorieEinheitBier = "Пиво 0.5л";
			 StringTable.mCalorieEinheitApfelsaft = "Яблочный сок 0,5л";
			 StringTable.mCalorieEinheitSchnitzel = "Шницель по-венски 150 г";
			 StringTable.mCalorieEinheitFrankfurter = "Сосиски (пара)";
		//Buttons
			 StringTable.mAlertBoxReset = "Сброс статистики значения";
			 StringTable.mAlertBoxResetSu =
				"Действительно ли они хотят, чтобы сбросить текущие значения статистики?";

			 // Icon keys are kept as untranslated identifiers, likely names rather than display
			 // text. They should stay identical across languages.
			 StringTable.mIconProperty = "IconProperty";
			 // Identifier-like values, kept in the same form as mIconProperty.
			 StringTable.mIconReset = "IconReset";
			 StringTable.mIconSetting = "IconSetting";
			 StringTable.mIconValues = "IconValues";
		//Values
			 StringTable.mValueCurSpeed_Name = "Маг. (Км / ч)";
			 StringTable.mValueCurSpeed_Desc =
				"Эта величина указывает текущую скорость пользователь.";

			 StringTable.mValueMaxSpeed_Name = "Max.Geschw. (Км / ч)";
			 StringTable.mValueMaxSpeed_Desc =
				"Это значение показывает макс. Скорость пользователь.";

			 StringTable.mValueMinSpeed_Name = "Min.Geschw. (Км / ч)";
			 StringTable.mValueMinSpeed_Desc =
				"Это значение указывает мин. Скорость пользователь.";

			 StringTable.mValueAvgSpeed_Name = "Спасибо. Маг. (Км / ч)";
			 StringTable.mValueAvgSpeed_Desc =
				"Это значение показывает среднюю скорость пользователь.";

			 StringTable.mValueDistance_Name = "Расстояние (км)";
			 StringTable.mValueDistance_Desc =
				"Это значение указывает, что пройденное расстояние пользователя.";

			 StringTable.mValueTarget_Name = "Целевая расстояние (км)";
			 StringTable.mValueTarget_Desc =
				"Это значение указывает расстояние от текущей позиции до места назначения туры.";

			 StringTable.mValueTargetTotal_Name = "Продолжительность тура (км)";
			 StringTable.mValueTargetTotal_Desc =
				"Это значение указывает длину текущей тура.";

			 StringTable.mValueCurAltitude_Name = "Высота (м)";
			 StringTable.mValueCurAltitude_Desc =
				"Это значение указывает текущий уровень пользователя.";

			 StringTable.mValueMaxAltitude_Name = "Max.Höhe (м)";
			 StringTable.mValueMaxAltitude_Desc =
				"Это значение указывает высокий уровень, пользователь успел добиться.";

			 StringTable.mValueMinAltitude_Name = "Min.Höhe (м)";
			 StringTable.mValueMinAltitude_Desc =
				"Это значение указывает низкий уровень, пользователь успел добиться.";

			 StringTable.mValueGaiAltitude_Name = "Выигрыш высоты (м)";
			 StringTable.mValueGaiAltitude_Desc =
				"Это значение показывает общее количество всех завоеваний пользователь.";

			 StringTable.mValueLosAltitude_Name = "Потеря высоты (м)";
			 StringTable.mValueLosAltitude_Desc =
				"Это значение показывает общее количество всех потерь пользователь.";

			 StringTable.mValueHighPerTimeGain_Name =
				"Высота усиления / час (м / ч)";

			 StringTable.mValueHighPerTimeGain_Desc =
				"Это значение указывает набирать высоту в час";

			 StringTable.mValueHighPerTimeLoss_Name = "Потеря высоты / час (м / ч)";
			 StringTable.mValueHighPerTimeLoss_Desc =
				"Это значение указывает потерю высоты в час";

			 // The time format is shown as hours, minutes and seconds in the label text.
			 StringTable.mValueTime_Name = "Время (ч: мин: сек)";
			 StringTable.mValueTime_Desc =
				"Это значение указывает время, прошедшее с момента начала регистрации статистических данных.";

			 StringTable.mValueCurPace_Name = "Темп (мин / км)";
			 StringTable.mValueCurPace_Desc =
				"Это значение указывает на текущую темп пользователь.";

			 StringTable.mValueAvgPace_Name = "Durch.Tempo (мин / км)";
			 StringTable.mValueAvgPace_Desc =
				"Это значение указывает среднюю скорость пользователь.";

			 StringTable.mValueMaxPace_Name = "Max.Tempo (мин / км)";
			 StringTable.mValueMaxPace_Desc =
				"Это значение указывает максимальную скорость пользователь.";

			 // The calories value is followed by four food equivalents, each a _Name and _Desc
			 // pair.
			 StringTable.mValueCalo_Name = "Калории (ккал)";
			 StringTable.mValueCalo_Desc =
				"Это значение указывает (оценка) сожженные калории.";

			 StringTable.mValueBier_Name = "Пиво (0.5л)";
			 StringTable.mValueBier_Desc =
				"Это значение указывает на «потребляемые» пива.";

			 StringTable.mValueApfelsaft_Name = "Яблочный сок (0,5 л)";
			 StringTable.mValueApfelsaft_Desc =
				"Это значение указывает на «потребляемые» яблочные соки.";

			 StringTable.mValueSchnitzel_Name = "Шницель по-венски (150)";
			 StringTable.mValueSchnitzel_Desc =
				"Это значение указывает 'потребляемой' Шницель по-венски.";

			 StringTable.mValueFrankfurter_Name = "Сосиски (пара)";
			 StringTable.mvalueFrankfurter_Desc =
				"Это значение указывает на «потребляемые» сосиски";

			 // Compass angle value with the unit in parentheses.
			 StringTable.mValueCompAngle_Name = "Угол для гольфа (град)";
			 StringTable.mValueCompAngle_Desc =
				"Это значение указывает на текущую курсовой угол.";

			 // Two literals with "\n" between the question and the request for feedback. The '@'
			 // belongs to the product name.
			 StringTable.mVotingMessage =
			"обезьяна @ карту вам нравится?\n" + "Мы были бы признательны свой отзыв очень много!";

			 // Labels for display priority, priority value, size and large display.
			 StringTable.mPrioStatItemInfo =
				"Приоритет дисплея (порядок)";

			 StringTable.mPrioValueStatItemInfo = "Значение приоритета";
			 StringTable.mSizeStatItemInfo = "Размер дисплея";
			 StringTable.mBigSizeStatItemInfo = "Отличное представление";
			 // The priority bands 30-39, 20-29, 10-19 and 0-9 appear only in these labels. The
			 // ranges are contiguous and do not overlap.
			 StringTable.mPrioRange1StatItemInfo = "Очень высокий (30-39)";
			 StringTable.mPrioRange2StatItemInfo = "Высокий (20-29)";
			 StringTable.mPrioRange3StatItemInfo = "Средства (10-19)";
			 StringTable.mPrioRange4StatItemInfo = "Не важно (0-9)";
			 // 3D warnings for direct open, missing data and an unsupported OS.
			 StringTable.mWarn3DNotOpenDirect =
				"3D карты не могут быть открыты непосредственно.";

			 StringTable.mWarn3DNoDataAvailable =
				"Нет 3D данных для данной области еще!";

			 // Built from seven literals, each ending in "\n" except the last. The result is a
			 // header line followed by a bullet list of map names.
			 StringTable.mWarn3DMapNotAvailable = "Текущий карту не возможно в режиме 3D.\n"
				+ "Текущие 3D карты:\n" + "- Компасс Туризм Карта,\n" + "- Австрия / Тироль,\n"
				+ "- Германия,\n" + "- OpenStreetMap\n"
				+ "- OpenCycleMap,\n" + "- SwissMap.";

			 StringTable.mWarn3DMapNotInOS =
				"3D карта не доступна для этой ОС.";

			 // Two literals joined with "+". The "\n" puts the update question on its own line.
			 StringTable.mWarnNewContentServer =
				"Содержание были обновлены на сервере и не может быть использована без локального обновления.\n"
				+ "Обновить сейчас?";

			 // One long literal with &quot; entities around a button caption.
			 StringTable.mWarnAllProgrammRights =
				"Пожалуйста, нажмите на ссылку &quot;Всегда разрешать&quot; установить все права программные! Если это не представляется возможным, права должны быть установлены до начала программы (вы можете найти эту информацию в www.mapapp.example/rights.shtml).";

			 // Warnings about long copies, low memory and freeing space.
			 StringTable.mWarnCopyWillLastLong =
				"Копирование и удаление карты может занять длительное время, пожалуйста, убедитесь, что аккумулятор заряжен!";

			 StringTable.mWarnLowMemory =
				"Очень мало свободной памяти на карте памяти!";

			 StringTable.mWarnMaybeDeleteStuff =
				"Возможно, чистая. Очистить карту или ненужные данные.";

			 // The '@' belongs to the product name.
			 StringTable.mWarnFreeForOneYear =
				"Это обезьяна @ карту версия была выпущена к вам в течение года!";

			 // Uses &quot; entities around the button caption.
			 StringTable.mWarnNoExtMemoryCard =
				"Там не было никакой внешней карты памяти нашел. &quot;OK&quot;, данные записываются во внутреннюю (небольшой) памяти.";

			 // Single literal. The '@' in it belongs to the product name.
			 StringTable.mWarnGmailReopenTrack = "В связи с ограничением необходимо остановить Gmail обезьяна @ карту с Exit, а затем открыть вложение снова!";
			 // Title of the copy options. The two choices are in mChoiceCopyOptionsValues below.
			 StringTable.mChoiceCopyOptions = "Опции копирования";
			 // Two copy options, indexed 0 and 1.
			 StringTable.mChoiceCopyOptionsValues = new String[]
			 {
			"Карты копируются",
			"Старая директория удалены"};

			 // Ends with <br>, so further text can follow on a new line.
			 StringTable.mChoiceCopyOldDirUsed=
				"Старый каталог поддерживается! <br>";

			 // Three fragments, not three choices. The text reads as a sentence split around the
			 // directory path, so the parts must stay in this order.
			 StringTable.mChoiceApemapDir = new String[]
			 {
			"Каталог Apemap",
			"на",
			". Изменение"};

			 // Title at index 0, then decline and accept. Index 1 and index 2 are the two buttons.
			 StringTable.mChoiceTermsOfUse = new String[]
			 {
			"Условия использования",
			"Снижение",
			"Согласны"};

			 // Choice titles come with Details texts: open maps, tour search and connection error.
			 StringTable.mChoiceMapOpen = "Открытые Карты";
			 StringTable.mChoiceMapOpenDetails =
				"Пожалуйста, выберите в меню карты с карты!";

			 StringTable.mChoiceTourSearch = "Поиск тура";
			 StringTable.mChoiceTourSearchDetails = "Поиск Туры";
			 StringTable.mChoiceTourInfo = "Информация о туре";
			 StringTable.mChoiceConnectErr = "Ошибка соединения";
			 StringTable.mChoiceConnectErrDetails =
				"Начните новый судебный процесс?";

			 // Question form for cancellation confirmation.
			 StringTable.mDoYouWantToCancel =
				"Вы действительно хотите отменить?";

			 StringTable.mAppCommandExecutionListTitle =
				"Операции";

			 // Captions for licence entry, blocked reading and cancelling a running sync.
			 StringTable.mLizenzeingabe = "Роялти вход";
			 StringTable.mBlockingRead = "Заблокированные чтение";
			 StringTable.mDatenAbgleichAbbruch =
				"Чистый работает, вы действительно хотите отменить?";

			 // Question about installing a service, with the product name '@' inside the
			 // parentheses.
			 StringTable.mClientServiceQuestion =
				"Эта функция требует ApemapService, сейчас установить на Google Play? (Если да, обезьяна @ карту необходимо начать)";

			 // Quick command title and its three visibility captions.
			 StringTable.mAppCmdsTitle =
				"Быстрые команды";

			 StringTable.mAppCmdsVisNo = "Не видно";
			 StringTable.mAppCmdsVisLeft = "Налево";
			 StringTable.mAppCmdsVisRight = "Справа";
			 // The "-&gt;" entity renders as an arrow between the two words where entities are
			 // decoded.
			 StringTable.mAnsichtDialog = "Вид -&gt; Диалог";
			 StringTable.mAnsichtFunktionszeile =
				"Вид -&gt; Funkionszeile";

			 // Payment texts. mPayLicenseAlreadyActive ends with an open parenthesis before a
			 // code.
			 StringTable.mPayErrorKaufInArbeit =
				"Покупка уже идет, пожалуйста, закройте это перед началом работы.";

			 StringTable.mPayLicenseAlreadyActive =
				"Для этого продукта на вашем телефоне уже отозванной лицензией, покупка не надо. (Код:";

			 StringTable.mPayNoPriceDownload =
				"Для этого продукта, цена не может быть загружен, у вас есть подключение к интернету?";

			 StringTable.mPayWaitForPayment =
				"В ожидании оплаты ...";

			 // mPayProductQuestion and mPayProductQuestionBuy form a question split around the
			 // product name.
			 StringTable.mPayProductQuestion = "Вы хотите, чтобы продукт";
			 StringTable.mPayProductQuestionBuy = "купить?";
			 StringTable.mPayPrice = "Цена:";
			 StringTable.mPayErrorPayment = "Оплата не удалось!";
			 // Sound recording captions. mSoundsRecordingTimeMax states a 30-second limit in its
			 // text.
			 StringTable.mSoundsRecord = "Запись";
			 StringTable.mSoundsSource = "Источник";
			 StringTable.mSoundsRecordingTimeMax =
				"Макс. Время записи составляет 30 секунд";

			 StringTable.mSoundsNoRecordingSupp =
				"Запись аудио файлы не поддерживается!";

			 // Ends with a colon, so the recorded duration is expected to follow it.
			 StringTable.mSoundsRecordUntilNow = "так далеко:";
			 // Sound view captions for select, record, play, vibrate and reset, plus the audio
			 // file prompt.
			 StringTable.mSoundsViewSelect = "Выбрать";
			 StringTable.mSoundsViewRecord = "Запись";
			 StringTable.mSoundsViewPlay = "Играть";
			 StringTable.mSoundsViewVibrate = "Вибрировать";
			 StringTable.mSoundsViewReset = "Назад";
			 StringTable.mSoundsViewSelectAudio =
				"Выберите аудиофайл";

			 // Download success text that asks for a restart.
			 StringTable.mMapDownlFinishedRestart =
				"Скачать успешно, пожалуйста ApeMap сейчас перезапустить!";

			 // POI captions. mDeletePoi holds the same word as mDelete.
			 StringTable.mDeletePoi = "Удалять";
			 StringTable.mPoiDetails = "Подробности";
			 StringTable.mImage = "Картина";
			 StringTable.mCamera = "Камера";
			 StringTable.mGallery = "Галерея";
			 StringTable.mCategory = "Категория";
			 // Single '@' in quotes within the question.
			 StringTable.mDeletePoiAndChildren =
				"Хотите это POI и все '@', чтобы удалить детей?";

			 StringTable.mCanNotDeletePoiFromTour =
				"Пои не может быть удален, потому что это часть тура";

			 StringTable.mLoadingThumbnail =
				"Картинка загружается ...";

			 StringTable.mFunctionNotAvailableForMap =
				"Эта функция доступна только в режиме 2D.";

			 // Captions for showing POIs and for POI categories.
			 StringTable.mShowPois = "Показать Pois";
			 StringTable.mPoiCategories = "Пои Категории";
			 StringTable.mNewHeightDataAvailable =
				"Новые данные 3D высот в наличии - пожалуйста, скачайте на сайте!";

			 // Caption and detail text for whistle detection.
			 StringTable.mCmdWhistleDetection = "Признание Pfeif";
			 StringTable.mCmdWhistleDetectionDetail =
			"По обнаружения Pfeif экрана устройства будет включен автоматически, когда свистящий звук обнаружен";

			 // Title and info line of the build information. mBuildInfo ends with <br>.
			 StringTable.mBuildInfoTitle =
				"(С) Примерсофт, все права защищены";

			 StringTable.mBuildInfo =
				"Эта программа содержит библиотеку и картографических данных OpenScienceMap из OpenStreetMap. <br>";

			 // Single short connector word, for use between two values.
			 StringTable.mOf = "от";
			 // mOutOfValidArea and mOutOfValidAreaPl are singular and plural variants ending in a
			 // colon, with a list of maps expected to follow.
			 StringTable.mOutOfValidArea =
			"У вас есть лицензия на следующей компаса карты, но найти себя вне диапазона:";

			 StringTable.mOutOfValidAreaPl =
			"Вы имеют лицензии на следующей компаса карты, но найти себя вне диапазона:";

			 // Last assignment. After the constructor returns, every field set above holds Russian
			 // text until another table's constructor runs.
			 StringTable.mLoading3DData = "Загрузка 3D-данные ...";
		  }
}
}
