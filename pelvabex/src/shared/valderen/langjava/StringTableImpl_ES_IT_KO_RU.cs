/*
 * Supplies Spanish, Italian, Korean and Russian text for the program's labels and error messages.
 * Each of the four classes does all its work in its constructor, which writes 95 strings into
 * static fields of StringTable; the instance keeps no state of its own. Because those fields are
 * static and shared, creating one of these objects switches the text for every reader of
 * StringTable at once, and whichever constructor ran last decides the language. All four
 * constructors assign the same set of fields, so switching between them replaces each of those
 * values instead of leaving a mix. Any StringTable field not named here keeps whatever value it
 * held before.
 */
using System;
using java.util;
using java.lang;
using shared.valderen.langjava;

namespace shared.valderen.langjava
{

//-----------------------------------------------------------------------
//-----------------------------------------------------------------------
public class StringTableImpl_ES : ObjectJava
{
	/// <summary>
	/// Builds the Spanish table purely by side effect: the new object is not needed afterwards,
	/// only the static fields it fills. Calling it again rewrites the same values, so repeated
	/// construction leaves the text unchanged.
	/// </summary>
	public StringTableImpl_ES()
	{
		// Each assignment replaces the reference held by a static field. No line reads a previous
		// value and no field is assigned twice, so the order of these lines does not change the
		// result.
		StringTable.mRalrivelTest = "Super Duper!";
		StringTable.mRalrivelTest2 = "Super Duper! 1";
		StringTable.mProperty  = "Propiedad";
		StringTable.mNotFound  = "No se ha encontrado";
		StringTable.mNotAWholeNumber  = "no es un número entero";
		// The hint about the decimal separator is part of the message text only; the number check
		// that leads to this message is not made here.
		StringTable.mNotANumber  = "no es un número. (¿Separador decimal incorrecto?)";
		StringTable.mTrack_InfoText  = "[Pulse] para más detalles";
		StringTable.mNavStart  = "Inicio";
		StringTable.mNavEnd  = "Final";
		StringTable.mNavStartTour = "Inicio, Información del recorrido";
		StringTable.mCanceledByUser  = "Cancelado por el usuario";
		StringTable.mSortAscending = "Ascendente";
		StringTable.mSortDescending = "Descendente";
		StringTable.mSortByName = "Por nombre";
		StringTable.mSortByDate = "Por fecha";
		// The difficulty labels cover an "any" choice, three levels, four distances and four
		// durations. The figures inside them, such as "20 km", are characters of the label as
		// assigned here.
		StringTable.mDifficultyEgal = "igual";
		StringTable.mDifficultyLeicht = "fácil";
		StringTable.mDifficultyMittel = "medio";
		StringTable.mDifficultySchwer = "difícil";
		StringTable.mDifficulty5km = "5 km";
		StringTable.mDifficulty20km = "20 km";
		StringTable.mDifficulty50km = "50 km";
		StringTable.mDifficulty100km = "100 km";
		StringTable.mDifficulty1h = "hasta 1h";
		StringTable.mDifficulty2h = "hasta 2h";
		StringTable.mDifficulty4h = "hasta 4h";
		StringTable.mDifficulty4hmore = "más de 4h";
		StringTable.mSearchModeAktuelleKartenPos = "Ubicación actual en el mapa";
		StringTable.mSearchModeAktuelleGpsPos = "Ubicación actual GPS";
		StringTable.mSearchModeTourenName = "Nombre del tour";
		StringTable.mSearchModeOrtsName = "Nombre de la localidad";
		StringTable.mSortName = "Nombre";
		StringTable.mSortDistance = "eliminación";
		StringTable.mSortDifficulty = "Dificultad";
		StringTable.mSortHohe = "Metros de altura";
		StringTable.mSortErlebnis = "Experiencia";
		// Error texts begin with their four-digit code and mark insertion points with '@'. Each
		// code has the same count of marks in all four tables: here 0021 has one, 0086 has two,
		// and 0101, 0126 and 0127 have none.
		StringTable.mError_0021	= "0021 No se pudo abrir el archivo! '@'";
		StringTable.mError_0049 = "0049 Archivo no encontrado: '@'!";
		// The \n escape breaks this message into two lines, the first about the failed rename and
		// the second about the missing directory.
		StringTable.mError_0051 = "Directorio 0051 Cambiar nombre '@' no!\nDirectorio no encontrado!";
		StringTable.mError_0085 = "0085 Track :: tipo de verificación (@) Tipo no válido!";
		// Two '@' marks: the first follows "nr =" and the second follows "máx". The other three
		// tables also keep two marks for this code.
		StringTable.mError_0086 = "0086 getTrackPoint (nr = @) argumento fuera de rango, máx: @";
		StringTable.mError_0088 = "0088 Almacenamiento de una pista, lo cual descargó con vista previa no está permitido!";
		StringTable.mError_0089 = "0089 ficha ilegal en la sección de inicio '@'";
		StringTable.mError_0090 = "0090 Track.sectiontype2str (@)";
		StringTable.mError_0091 = "0091 autoguardado fallado!";
		StringTable.mError_0101 = "0101 TrackPoint - str == null";
		// The "&quot;" sequences are stored as written. Whether they appear as quote marks depends
		// on how the text is rendered.
		StringTable.mError_0102 = "0102 TrackPoint (&quot;@&quot;) ninguna parte encontrado!";
		StringTable.mError_0103 = "0103 TrackPoint - '@' no es un vector con dimensiones de 2-4!";
		StringTable.mError_0126 = "0126 no es válido punto de track! (Binario)";
		StringTable.mError_0127 = "0127 no es válido punto de track! (String)";
		// The point-of-interest category labels start here. Each category has its own field, even
		// where two fields end up with the same text.
		StringTable.mPoiCategory_Waypoint = "Waypoint";
		StringTable.mPoiCategory_DestinationPt = "punto final";
		StringTable.mPoiCategory_Navpoint = "Punto de navegación";
		StringTable.mPoiCategory_Camera = "Cámara";
		StringTable.mPoiCategory_Peak = "Superior";
		StringTable.mPoiCategory_AlpineHut = "Choza";
		StringTable.mPoiCategory_Capital = "Capital";
		StringTable.mPoiCategory_City = "Ciudad";
		// City and Town receive the same Spanish word, so a list showing both categories shows two
		// identical labels.
		StringTable.mPoiCategory_Town = "Ciudad";
		StringTable.mPoiCategory_Village = "Pueblo";
		StringTable.mPoiCategory_Parking = "Estacionamiento";
		StringTable.mPoiCategory_Restaurant = "Restaurante";
		StringTable.mPoiCategory_Fuel = "Gasolinera";
		StringTable.mPoiCategory_Fastfood = "Comida Rápida";
		StringTable.mPoiCategory_Cafe = "Cafetería";
		StringTable.mPoiCategory_Hospital = "Hospital";
		StringTable.mPoiCategory_Pub = "Pub";
		StringTable.mPoiCategory_BusStation = "Estación De Autobuses";
		StringTable.mPoiCategory_Toilets = "WC";
		StringTable.mPoiCategory_Atm = "Cajero automático";
		StringTable.mPoiCategory_Bar = "Bar";
		StringTable.mPoiCategory_Theater = "Teatro";
		StringTable.mPoiCategory_Cinema = "Cine";
		StringTable.mPoiCategory_Nightclub = "Club nocturno";
		StringTable.mPoiCategory_Biergarten = "Beer Garden";
		StringTable.mPoiCategory_IceCream = "Ice Cream Parlour";
		StringTable.mPoiCategory_Taxi = "Taxi";
		// The sport names fill the same fields in every table. A new sport needs a StringTable
		// field and a line in each of the four constructors. Otherwise a language that lacks the
		// line keeps whatever the field held before, possibly another language's text.
		StringTable.mSportsWandern = "Senderismo";
		StringTable.mSportsMountainbiken = "Ciclismo de montaña";
		StringTable.mSportsRadfahren = "Ciclismo";
		StringTable.mSportsSkitouren = "Esquí de fondo";
		StringTable.mSportsNordicWalking = "Nordic walking";
		StringTable.mSportsReiten = "Equitación";
		StringTable.mSportsRodeln = "Trineo";
		StringTable.mSportsSchneeschuh = "Raquetas de nieve";
		StringTable.mSportsSnowboard = "Snowboard";
		StringTable.mSportsKlettern = "Escalada";
		StringTable.mSportsKlettersteig = "Montañismo";
		StringTable.mSportsRunning = "Correr";
		StringTable.mSportsAll = "Todos";
		// These are the final assignments. Once the constructor returns, every field listed above
		// holds Spanish text until another table is constructed.
		StringTable.mByYear = "Por año";
		StringTable.mYear = "Año";
		StringTable.mByMonth = "Por mes";
		StringTable.mByWeek = "Por semana";
		StringTable.mWeek = "Semana";
	}
}

//-----------------------------------------------------------------------
//-----------------------------------------------------------------------
public class StringTableImpl_IT : ObjectJava
{
	/// <summary>
	/// Fills the same 95 fields with the Italian strings. Constructing it after another table
	/// overwrites that table's values field by field. Nothing here checks which language was active
	/// before.
	/// </summary>
	public StringTableImpl_IT()
	{
		StringTable.mRalrivelTest = "Super duper!";
		StringTable.mRalrivelTest2 = "Super duper! 1";
		StringTable.mProperty ="Proprietà";
		StringTable.mNotFound = "Non trovato";
		StringTable.mNotAWholeNumber = "non è un numero intero";
		StringTable.mNotANumber = "non è un numero! (Separatore decimale sbagliato?)";
		StringTable.mTrack_InfoText = "Per i dettagli [Premi]";
		StringTable.mNavStart = "Inizio";
		StringTable.mNavEnd = "Fine";
		// The comma separates two phrases inside one label. It is stored text and does not split
		// the value into two entries.
		StringTable.mNavStartTour = "Inizia, Tour Info";
		StringTable.mCanceledByUser = "Annullato dall'utente";
		StringTable.mSortAscending = "Ascendente";
		StringTable.mSortDescending = "Discendente";
		StringTable.mSortByName = "Per nome";
		StringTable.mSortByDate = "Per Data";
		// mDifficultyEgal is the "doesn't matter" choice among the difficulty labels. The three
		// graded levels follow it.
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
		StringTable.mSearchModeAktuelleKartenPos = "Posizione attuale mappa";
		StringTable.mSearchModeAktuelleGpsPos = "Posizione attuale GPS";
		StringTable.mSearchModeTourenName = "Nome escursione";
		StringTable.mSearchModeOrtsName = "Nome del luogo";
		StringTable.mSortName = "Nome";
		StringTable.mSortDistance = "rimozione";
		StringTable.mSortDifficulty = "Difficoltà";
		StringTable.mSortHohe = "Altitudine";
		StringTable.mSortErlebnis = "Valore dell'esperienza";
		// The error entries keep the same codes and the same '@' counts as the Spanish table.
		StringTable.mError_0021 = "0021 Konnte Datei nicht öffnen! '@'";
		StringTable.mError_0049 = "0049 File Not found: '@'!";
		StringTable.mError_0051 = "0051 Rename directory '@' failed!\nDirectory not found!";
		StringTable.mError_0085 = "0085 Track::checkType(@) Invalid Type!";
		// Two spaces follow "max:" before the second '@'. They are part of the stored string and
		// appear in the text wherever it is used unchanged.
		StringTable.mError_0086 = "0086 getTrackPoint(nr=@) argument out of range, max:  @";
		StringTable.mError_0088 = "0088 Saving a track, which was loaded with preview is not allowed!";
		StringTable.mError_0089 = "0089 Illegal token in start section '@'";
		StringTable.mError_0090 = "0090 Track.sectiontype2str(@)";
		StringTable.mError_0091 = "0091 Autosave failed!";
		StringTable.mError_0101 = "0101 TrackPoint - str==null";
		// Plain apostrophes surround the mark here, where the Spanish entry uses "&quot;"
		// sequences. Both entries hold exactly one '@'.
		StringTable.mError_0102 = "0102 TrackPoint('@') no part found!";
		StringTable.mError_0103 = "0103 Trackpoint - '@' not a vector with 2-4 dimensions!";
		StringTable.mError_0126 = "0126 Ungültiger TrackPunkt! (binary)";
		StringTable.mError_0127 = "0127 Ungültiger TrackPunkt! (string)";
		StringTable.mPoiCategory_Waypoint = "Waypoint";
		StringTable.mPoiCategory_DestinationPt = "endpoint";
		StringTable.mPoiCategory_Navpoint = "Punto Navigation";
		StringTable.mPoiCategory_Camera = "Macchina fotografica";
		StringTable.mPoiCategory_Peak = "Top";
		StringTable.mPoiCategory_AlpineHut = "Capanna";
		StringTable.mPoiCategory_Capital = "Capitale";
		StringTable.mPoiCategory_City = "Città";
		// City and Town both become "Città" in this table, so the two categories share one label.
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
		// The sport labels follow the same field order as the Spanish table. This lets the four
		// constructors be compared line by line when a field is added or removed.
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
		StringTable.mSportsAll = "Tutti";
		// The grouping labels close the Italian table. After this line every field the constructor
		// touches holds Italian text.
		StringTable.mByYear = "Per anno";
		StringTable.mYear = "Anno";
		StringTable.mByMonth = "Per mese";
		StringTable.mByWeek = "Per settimana";
		StringTable.mWeek = "Settimana";
	}
}

//-----------------------------------------------------------------------
//-----------------------------------------------------------------------
public class StringTableImpl_KO : ObjectJava
{
	/// <summary>
	/// Fills the same fields with Korean text. As with the other tables, the static values stay
	/// until another table's constructor runs.
	/// </summary>
	public StringTableImpl_KO()
	{
		StringTable.mRalrivelTest = "슈퍼 괜찮아요!";
		StringTable.mRalrivelTest2 = "슈퍼 괜찮아요! (1)";
		StringTable.mProperty = "재산";
		StringTable.mNotFound = "찾을 수 없습니다";
		StringTable.mNotAWholeNumber = "정수는 아니다";
		StringTable.mNotANumber = "숫자가 아니다! (잘못된 소수 구분?)";
		StringTable.mTrack_InfoText = "자세한 내용은 [보도]";
		StringTable.mNavStart = "시작하기";
		StringTable.mNavEnd = "끝";
		// This value begins with a comma and a space, so as stored it does not start with a word.
		StringTable.mNavStartTour = ", 관광 안내를 시작합니다";
		StringTable.mCanceledByUser = "사용자에 의해 취소";
		StringTable.mSortAscending = "오름차순";
		StringTable.mSortDescending = "내림차순";
		StringTable.mSortByName = "이름으로";
		StringTable.mSortByDate = "날짜";
		StringTable.mDifficultyEgal = "모두 같은";
		StringTable.mDifficultyLeicht = "쉽게";
		StringTable.mDifficultyMittel = "중";
		StringTable.mDifficultySchwer = "어려운";
		// The distance labels here have no space between number and unit, unlike the Spanish,
		// Italian and Russian entries.
		StringTable.mDifficulty5km = "5km";
		StringTable.mDifficulty20km = "20km";
		StringTable.mDifficulty50km = "50km";
		StringTable.mDifficulty100km = "100km";
		// The duration labels are free text like the rest. Their length and wording differ from
		// the other tables, and nothing here constrains them.
		StringTable.mDifficulty1h = "상반기";
		StringTable.mDifficulty2h = "이 2h합니다";
		StringTable.mDifficulty4h = "4h를합니다";
		StringTable.mDifficulty4hmore = "4 시간 이상";
		StringTable.mSearchModeAktuelleKartenPos = "현재지도 위치";
		StringTable.mSearchModeAktuelleGpsPos = "현재 GPS 위치";
		StringTable.mSearchModeTourenName = "투어 이름";
		StringTable.mSearchModeOrtsName = "지명";
		StringTable.mSortName = "이름";
		StringTable.mSortDistance = "제거";
		StringTable.mSortDifficulty = "어려움";
		StringTable.mSortHohe = "고도";
		StringTable.mSortErlebnis = "체험 값";
		// Error codes and '@' marks follow the same counts as the other tables. 0021, 0049 and
		// 0051 each carry one mark.
		StringTable.mError_0021 = "0021 파일을 열 수 없습니다! '@'";
		StringTable.mError_0049 = "0049 파일을 찾을 수 없습니다 : '@'!";
		// The \n escape splits the message into a line about the failed rename and a line saying
		// the directory was not found.
		StringTable.mError_0051 = "0051 이름 바꾸기 디렉토리는 '@'실패!\n디렉터리를 찾을 수 없습니다!";
		StringTable.mError_0085 = "0085 트랙 :: 검사 유형 (@) 잘못된 유형!";
		// This text starts with a Korean phrase, and the code 0086 comes after it. It still holds
		// two '@' marks.
		StringTable.mError_0086 = "범위, 최대 중 0086 getTrackPoint (NR = @) 인수 : @";
		StringTable.mError_0088 = "0088 트랙을 저장, 미리보기와 다운로드 무슨 일이 허용되지 않습니다!";
		// Here too the code 0089 follows a leading phrase instead of opening the message. The
		// single '@' stays inside apostrophes at the end.
		StringTable.mError_0089 = "시작 섹션에서 0089 잘못된 토큰 '@'";
		StringTable.mError_0090 = "0090 Track.sectiontype2str (@)";
		StringTable.mError_0091 = "0091 자동 저장 실패!";
		StringTable.mError_0101 = "0101 트랙 포인트 - STR == 널 (null)";
		// One '@' inside apostrophes with spaces around the parentheses. The count matches the
		// same code in the other three tables.
		StringTable.mError_0102 = "0102 트랙 포인트 ( '@') 어떠한 부분도 찾을 수 없습니다!";
		StringTable.mError_0103 = "0103 트랙 포인트 - 치수 2-4 벡터가 아닌 '@'!";
		StringTable.mError_0126 = "0126 잘못된 트랙 포인트! (이진)";
		StringTable.mError_0127 = "0127 잘못된 트랙 포인트! (문자열)";
		StringTable.mPoiCategory_Waypoint = "웨이 포인트";
		StringTable.mPoiCategory_DestinationPt = "엔드 포인트";
		StringTable.mPoiCategory_Navpoint = "탐색 점";
		StringTable.mPoiCategory_Camera = "카메라";
		StringTable.mPoiCategory_Peak = "상단";
		StringTable.mPoiCategory_AlpineHut = "오두막";
		StringTable.mPoiCategory_Capital = "자본";
		StringTable.mPoiCategory_City = "도시";
		// City and Town share one Korean word, so the two categories show the same label.
		StringTable.mPoiCategory_Town = "도시";
		StringTable.mPoiCategory_Village = "마을";
		StringTable.mPoiCategory_Parking = "주차장";
		StringTable.mPoiCategory_Restaurant = "레스토랑";
		StringTable.mPoiCategory_Fuel = "주유소";
		StringTable.mPoiCategory_Fastfood = "패스트 푸드";
		StringTable.mPoiCategory_Cafe = "커피 숍";
		StringTable.mPoiCategory_Hospital = "병원";
		StringTable.mPoiCategory_Pub = "선술집";
		StringTable.mPoiCategory_BusStation = "버스 정류장";
		StringTable.mPoiCategory_Toilets = "WC";
		StringTable.mPoiCategory_Atm = "ATM";
		StringTable.mPoiCategory_Bar = "바";
		StringTable.mPoiCategory_Theater = "극장";
		StringTable.mPoiCategory_Cinema = "영화";
		StringTable.mPoiCategory_Nightclub = "나이트 클럽";
		StringTable.mPoiCategory_Biergarten = "비어 가든";
		StringTable.mPoiCategory_IceCream = "아이스크림 팔러";
		StringTable.mPoiCategory_Taxi = "택시";
		// The sport labels start here. Each is a separate field even where other tables use
		// similar words.
		StringTable.mSportsWandern = "하이킹";
		StringTable.mSportsMountainbiken = "산악 자전거";
		StringTable.mSportsRadfahren = "사이클링";
		StringTable.mSportsSkitouren = "스키 투어";
		StringTable.mSportsNordicWalking = "노르딕 워킹";
		StringTable.mSportsReiten = "승마";
		StringTable.mSportsRodeln = "터보건";
		StringTable.mSportsSchneeschuh = "스노";
		StringTable.mSportsSnowboard = "스노우 보드";
		StringTable.mSportsKlettern = "암벽 등반";
		StringTable.mSportsKlettersteig = "등산";
		StringTable.mSportsRunning = "달리기";
		StringTable.mSportsAll = "모두";
		// The grouping labels end the Korean table. Each is a single word and holds no '@' mark.
		StringTable.mByYear = "연도별";
		StringTable.mYear = "연도";
		StringTable.mByMonth = "월별";
		StringTable.mByWeek = "주별";
		StringTable.mWeek = "주";
	}
}

//-----------------------------------------------------------------------
//-----------------------------------------------------------------------
public class StringTableImpl_RU : ObjectJava
{
	/// <summary>
	/// Fills the same fields with Russian text. This is the fourth table that can overwrite
	/// StringTable's shared static values.
	/// </summary>
	public StringTableImpl_RU()
	{
		StringTable.mRalrivelTest =  "Супер пупер!";
		StringTable.mRalrivelTest2 =  "Супер пупер! 1";
		StringTable.mProperty = "Свойство";
		StringTable.mNotFound = "Не найдено";
		StringTable.mNotAWholeNumber = "не является целым числом";
		StringTable.mNotANumber = "не является числом! (Неправильный десятичного разделителя?)";
		StringTable.mTrack_InfoText = "[Нажмите] для получения подробной информации";
		StringTable.mNavStart = "Начать";
		StringTable.mNavEnd = "Конец";
		StringTable.mNavStartTour = "Начните, Экскурсионное информация";
		StringTable.mCanceledByUser = "Отменено пользователем";
		// The sort-order labels are two separate fields, one for ascending and one for descending.
		StringTable.mSortAscending = "Восходящий";
		StringTable.mSortDescending = "Нисходящий";
		StringTable.mSortByName = "По имени";
		StringTable.mSortByDate = "Дата";
		StringTable.mDifficultyEgal = "все равно";
		StringTable.mDifficultyLeicht = "легко";
		StringTable.mDifficultyMittel = "среда";
		StringTable.mDifficultySchwer = "трудно";
		// The distance labels use the Cyrillic unit "км" with a space before it, like the Spanish
		// and Italian tables.
		StringTable.mDifficulty5km = "5 км";
		StringTable.mDifficulty20km = "20 км";
		StringTable.mDifficulty50km = "50 км";
		StringTable.mDifficulty100km = "100 км";
		// This duration label ends in a comma that is part of the stored string.
		StringTable.mDifficulty1h = "на 1 час,";
		StringTable.mDifficulty2h = "2ч";
		StringTable.mDifficulty4h = "в 4 ч";
		StringTable.mDifficulty4hmore = "более 4 часов";
		StringTable.mSearchModeAktuelleKartenPos = "Текущее положение на карте";
		StringTable.mSearchModeAktuelleGpsPos = "Текущее положение GPS";
		StringTable.mSearchModeTourenName = "Название тура";
		StringTable.mSearchModeOrtsName = "Название места";
		StringTable.mSortName = "Название";
		StringTable.mSortDistance = "удаление";
		StringTable.mSortDifficulty = "Трудность";
		StringTable.mSortHohe = "Высота";
		StringTable.mSortErlebnis = "Значение Опыт";
		// 0021 keeps one '@' in apostrophes at the end, as in the Spanish and Korean tables.
		StringTable.mError_0021 = "0021 Не удалось открыть файл! '@'";
		// This entry wraps '@' in "&quot;" sequences instead of the plain apostrophes used in the
		// other tables. It still holds exactly one placeholder.
		StringTable.mError_0049 = "0049 Файл не найден: &quot;@&quot;!";
		// The \n escape splits this message into two lines. The single '@' sits in the first line.
		StringTable.mError_0051 = "0051 Переименование каталога '@' не удалось!\nКаталог не найден!";
		StringTable.mError_0085 = "0085 Трек :: тип проверки (@) Неверный тип!";
		// The two '@' marks follow "№ =" and "макс:" in that order, keeping the count used by the
		// other tables.
		StringTable.mError_0086 = "0086 getTrackPoint (№ = @) аргумент вне диапазона, макс: @";
		StringTable.mError_0088 = "0088 Сохранение дорожки, что каких скачал с предварительным просмотром, не допускается!";
		StringTable.mError_0089 = "0089 Незаконное маркер в стартовый раздел '@'";
		StringTable.mError_0090 = "0090 Track.sectiontype2str (@)";
		StringTable.mError_0091 = "0091 автосохранение не удалось!";
		// This message holds no '@' mark, the same as code 0101 in every table here.
		StringTable.mError_0101 = "0101 TrackPoint - ул == NULL";
		StringTable.mError_0102 = "0102 TrackPoint ('@') ни одна часть не найдено!";
		StringTable.mError_0103 = "0103 TrackPoint - '@' не вектор с размерами 2-4!";
		// 0126 and 0127 differ only in the word in parentheses at the end. Neither holds a mark.
		StringTable.mError_0126 = "0126 Неверный точки трека! (Binary)";
		StringTable.mError_0127 = "0127 Неверный точки трека! (String)";
		// The Russian category labels start here. They fill the same fields as the other three
		// tables.
		StringTable.mPoiCategory_Waypoint = "Точки";
		StringTable.mPoiCategory_DestinationPt = "Конечная точка";
		StringTable.mPoiCategory_Navpoint = "Навигационный пункт";
		StringTable.mPoiCategory_Camera = "Камера";
		StringTable.mPoiCategory_Peak = "Топ";
		StringTable.mPoiCategory_AlpineHut = "Хижина";
		StringTable.mPoiCategory_Capital = "Капитал";
		StringTable.mPoiCategory_City = "Город";
		// City and Town both become "Город" here, so the two categories share one label.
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
		// The toilets label is stored in capitals. Letter case is kept as written.
		StringTable.mPoiCategory_Toilets = "ТУАЛЕТ";
		StringTable.mPoiCategory_Atm = "Банкомат";
		StringTable.mPoiCategory_Bar = "Бар";
		StringTable.mPoiCategory_Theater = "Театр";
		StringTable.mPoiCategory_Cinema = "Кино";
		StringTable.mPoiCategory_Nightclub = "Ночной клуб";
		StringTable.mPoiCategory_Biergarten = "Пивной сад";
		StringTable.mPoiCategory_IceCream = "Мороженое салон";
		StringTable.mPoiCategory_Taxi = "Такси";
		// The Russian sport labels start here and fill the same fields, in the same order, as the
		// other three tables.
		StringTable.mSportsWandern = "Пеший туризм";
		StringTable.mSportsMountainbiken = "Горный велосипед";
		StringTable.mSportsRadfahren = "Езда на велосипеде";
		StringTable.mSportsSkitouren = "Лыжные прогулки";
		StringTable.mSportsNordicWalking = "Скандинавская ходьба";
		StringTable.mSportsReiten = "Верховая езда";
		StringTable.mSportsRodeln = "Сани";
		StringTable.mSportsSchneeschuh = "Снегоступ";
		StringTable.mSportsSnowboard = "Сноуборд";
		// Klettern and Klettersteig receive the same word in this table, so those two sports show
		// identical labels while Russian is active.
		StringTable.mSportsKlettern = "Альпинизм";
		StringTable.mSportsKlettersteig = "Альпинизм";
		StringTable.mSportsRunning = "Пробег";
		StringTable.mSportsAll = "Все";
		// The grouping labels close the Russian table. After the constructor returns, every field
		// it names holds Russian text.
		StringTable.mByYear = "По годам";
		StringTable.mYear = "Год";
		StringTable.mByMonth = "По месяцам";
		StringTable.mByWeek = "По неделям";
		StringTable.mWeek = "Неделя";
	}
}

} // shared.valderen.langjava
