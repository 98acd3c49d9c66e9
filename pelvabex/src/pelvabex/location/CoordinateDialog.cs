/*
 * Shows a popup form where the user types a coordinate in one of several formats, previews the
 * parsed value in the field labels, and hands the result to a subclass. Each format is a numeric
 * code equal to the format popup's index plus one. Changing the format makes fill read the fields
 * in the previous format, convert that coordinate to the new one and rebuild every item.
 * getCoordinate turns field text back into latitude and longitude, using the projection classes
 * for UTM, CH1903 and MGRS and convertString2Coordinate for the degree formats. OK runs
 * onValueEnteredInt, which closes the dialog only when parsing succeeds and onValueEntered accepts
 * the value.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.microedition.lcdui.showparams;
using shared.valderen.util;
using pelvabex.apps.common;
using java.lang;
using pelvabex.gui;
namespace pelvabex.location
{
	public abstract class CoordinateDialog:Form, ItemStateListener, 
		CommandListener
	{
		/// <summary>
		/// MINUTS and DEG_MIN_SEC share the value 1, so the default format parses and prints as
		/// degrees, minutes and seconds without a dot. Codes equal popup positions plus one, so
		/// their order must follow Coordinate.COORDINATE_FORMATS_COMPRESSED.
		/// </summary>
		private const int COORDINATE_FORMAT_MINUTS = 1;

		private const int COORDINATE_FORMAT_DEG_MIN_SEC = 1;

		private const int COORDINATE_FORMAT_DEG_MIN = 2;

		private const int COORDINATE_FORMAT_DEGREE = 3;

		private const int COORDINATE_FORMAT_DEG_MIN_SEC_CLOSE = 4;

		private const int COORDINATE_FORMAT_UTM = 5;

		private const int COORDINATE_FORMAT_CH1903 = 6;

		private const int COORDINATE_FORMAT_UTMREF = 7;

		private const int COORDINATE_FORMAT_SMALL_PRECISION = 8;

		/// <summary>
		/// Phone flag bit read through PhoneInfo; when set, fields show a comma as the decimal
		/// separator and the ToString overloads convert between comma and dot.
		/// </summary>
		private const int FLAG_COMMA_INSTEAD_OF_DOT = 32;

		private const int ITEM_LAYOUT = 7;

		/// <summary>
		/// Shared by all instances; commandAction identifies both commands by reference.
		/// </summary>
		public static Command CMD_BACK = new Command(StringTable.mBack, Command.BACK, 0);

		public static Command CMD_OK = new Command(StringTable.mOk, Command.OK, 1);

		/// <summary>
		/// Set by onValueEnteredInt on OK and cleared again each time the dialog is shown.
		/// </summary>
		public shared.valderen.location.Coordinate mCoordinate = null;

		/// <summary>
		/// Fallback for fill when the fields hold nothing parseable, and the base whose values
		/// getCoordinate starts from.
		/// </summary>
		public shared.valderen.location.Coordinate mPresetCoord = null;

		public abstract bool onValueEntered(shared.valderen.location.Coordinate coord);

		public ChoiceGroup mCoordinateFormat = null;

		public ChoiceGroup mZone = null;

		public TextField mLat = null;

		public TextField mLon = null;

		/// <summary>
		/// Extra caller-defined fields placed after the coordinate items; addEntry fills slots in
		/// order using mNextEntry, and fill re-creates them on every rebuild.
		/// </summary>
		public TextField[] mEntries = null;

		public int mNextEntry = 0;

		/// <summary>
		/// Format the current fields were built in; fill parses the old text with it before
		/// switching, so it must change only at the end of fill.
		/// </summary>
		public int mLastFormat = COORDINATE_FORMAT_MINUTS;

		private void initMembers()
		{
			mCoordinate = null;
			mPresetCoord = null;
			mCoordinateFormat = null;
			mZone = null;
			mLat = null;
			mLon = null;
			mEntries = null;
			mNextEntry = 0;
			mLastFormat = COORDINATE_FORMAT_MINUTS;
		}

		/// <summary>
		/// mEntries must be allocated before fill runs, since fill walks it. At this point mLat is
		/// null, so fill's getCoordinate fails and the form starts from the preset or from empty
		/// fields.
		/// </summary>
		public CoordinateDialog(String titel, shared.valderen.location.Coordinate preset_coord, int additional_entry_count)
			:base(titel, VisualisationMode.DisplayAsPopup)
		{
			initMembers();
			mPresetCoord = preset_coord;
			addCommand(CMD_BACK);
			addCommand(CMD_OK);
			setItemStateListener(this);
            setCommandListener(this);
            mEntries = new TextField[additional_entry_count];
			fill(shared.valderen.location.Coordinate.STD_COORDINATE_FORMAT);
		}

		public CoordinateDialog(String titel, shared.valderen.location.Coordinate preset_coord)
			:this(titel, preset_coord, 0)
		{

		}

		public virtual shared.valderen.location.Coordinate getCoordinate()
		{
			return mCoordinate;
		}
		/// <summary>
		/// The dialog stays open after OK when the input does not parse or the subclass rejects it.
		/// </summary>
		public virtual void commandAction(Command cmd, Displayable disp)
		{

			if (cmd == CMD_OK)
			{
				if (onValueEnteredInt())
				{
					hideDisplayable();
				}
					
			}
			else if (cmd == CMD_BACK)
			{
				hideDisplayable();
			}
		}

		/// <summary>
		/// Returns one string per extra slot, with null for slots addEntry has not filled.
		/// </summary>
		public virtual String[] getValues()
		{
			String[] ret = new String[mEntries.Length];
			for (int i = 0; i < ret.Length; i++)
			{
				TextField tf = mEntries[i];
				ret[i] = null;
				if (tf != null)
				{
					ret[i] = tf.getString();
				}
			}
			return ret;
		}
		/// <summary>
		/// Maps the popup's 0-based selection back to a format code; with no popup or no selection
		/// it falls back to 1.
		/// </summary>
		public virtual int getFormat()
		{
			if (mCoordinateFormat == null)
			{
				return COORDINATE_FORMAT_MINUTS;
			}
			int format = mCoordinateFormat.getSelectedIndex();
			if (format >= 0)
			{
				return format + 1;
			}
			return COORDINATE_FORMAT_MINUTS;
		}

		/// <summary>
		/// Turns a comma typed on comma-flag phones back into a dot before parsing.
		/// </summary>
		public virtual String ToString(TextField f)
		{
			if (PhoneInfo.getPhone().IsFlagSet(FLAG_COMMA_INSTEAD_OF_DOT))
			{
				return f.getString().replace(',', '.');
			}
			return f.getString();
		}

		/// <summary>
		/// With the comma flag set, this replaces the first dot with a comma in strings longer than
		/// three characters before they are put into a field. For example, "47.3769" becomes "47,3769".
		/// Shorter strings and strings without a dot are returned unchanged.
		/// </summary>
		public virtual String ToString(String s)
		{
			if (s != null && PhoneInfo.getPhone().IsFlagSet(FLAG_COMMA_INSTEAD_OF_DOT) && s.Length > 3)

			{
				int index = s.indexOf('.');
				if (index != -1)
				{
					return s.substring(0, index) + "," + s.substring(index + 1);
				}
			}
			return s;
		}
		
		/// <summary>
		/// A format change rebuilds the form, then re-runs this handler for the new lat and lon
		/// fields so their labels show previews at once. For degree formats the label shows the
		/// text parsed and printed back in the same format; for example, DEG_MIN input 4712.5
		/// parses to 47.2083 degrees. Projection formats get no preview.
		/// </summary>
		public virtual void itemStateChanged(Item item)
		{
			if (item == mCoordinateFormat)
			{
				fill(getFormat());
				itemStateChanged(mLat);
				itemStateChanged(mLon);
			}
			else
				if (item == mLat)
				{
					String val = null;
					try
					{
						int format = getFormat();
						if (format == COORDINATE_FORMAT_UTM ||
							format == COORDINATE_FORMAT_CH1903 ||
							format == COORDINATE_FORMAT_UTMREF)
							return;
						val = ToString(mLat);
						double c = convertString2Coordinate(val, format);
                        mLat.setLabel(StringTable.mGpsWatchLat + " " + Coordinate.convert(c, format));
					}
					catch (Exception E)
					{
						// Any parse failure, including too-short input, resets the label to its
						// plain text without a preview.
						Log.logErrorNoUi("Latitude: setLabel" + E + " val=" + val);
						try
						{
							mLat.setLabel(StringTable.mGpsWatchLat);
						}
						catch (Exception E1)
						{
						}
					}
				}
				else
					if (item == mLon)
					{
						try
						{
							int format = getFormat();
							if (format == COORDINATE_FORMAT_UTM ||
								format == COORDINATE_FORMAT_CH1903 ||
								format == COORDINATE_FORMAT_UTMREF)
							{
								return;
							}
							double c = convertString2Coordinate(ToString(mLon), format);
                            mLon.setLabel(StringTable.mGpsWatchLon + " " + Coordinate.convert(c, format));
						}
						catch (Exception E)
						{
							Log.logErrorNoUi("Longitude: setLabel" + E);
							try
							{
								mLon.setLabel(StringTable.mGpsWatchLon);
							}
							catch (Exception E1)
							{
							}
						}

					}
		}

		/// <summary>
		/// Reads the coordinate from the current fields using mLastFormat, so switching format
		/// keeps what the user typed; if that fails it uses the preset. The result is printed in
		/// the new format, every item is removed and the form is rebuilt, with extra entries
		/// appended last and focus on the first coordinate field.
		/// </summary>
		public virtual void fill(int format)
		{
			String lat = "";
			String lon = "";
			StringBuffer errorInfo = new StringBuffer();
			shared.valderen.location.Coordinate c = getCoordinate(mLastFormat, errorInfo);
			if (c == null)
			{
				c = mPresetCoord;
			}
			if (c != null)
			{
				try
				{
					String[] v = convertCoordinate2String(c, format);
					lat = v[0];
					lon = v[1];
				}
				catch (Exception E)
				{
					Log.logErrorNoUi("Prozessing presetValue", E);
				}
			}

			// Used only to pick the default UTM zone; with no coordinate at all it asks the map
			// for its location.
			shared.valderen.location.Coordinate current_location = c;
			if (current_location == null)
			{
				try
				{
					current_location =
                        Application.getInstance().getMap().getLocation();
				}
				catch (Exception E)
				{
					Log.logErrorNoUi("Position von Karte holen fehlgeschlagen!", E);
				}
			}
			deleteAll();

			mCoordinateFormat = new ChoiceGroup("Format", Choice.POPUP, Coordinate.COORDINATE_FORMATS_COMPRESSED, null);
			// Selection is the format code minus one, matching getFormat.
			mCoordinateFormat.setSelectedIndex(format - 1, true);
			append(mCoordinateFormat);

			if (format == COORDINATE_FORMAT_UTM)
			{
				mLat = new TextField("N", ToString(lat), 13,
					TextField.DECIMAL);
				mLon = new TextField("E", ToString(lon), 13, TextField.DECIMAL);
				mLat.setLayout(ITEM_LAYOUT);
				mLon.setLayout(ITEM_LAYOUT);
				append(mLat);
				append(mLon);

				// Zone entries read "1" to "60", so the popup index is the zone number minus one.
				String[] values = new String[60];
				for (int i = 0; i < values.Length; i++)
				{
					values[i] = (i + 1) + "";
				}
				mZone = new ChoiceGroup("Zone", Choice.POPUP, values, null);
				mZone.setLayout(ITEM_LAYOUT);
				if (current_location != null)
				{
					int index = (TransversalMercatorProjection.lon2zone
							(current_location.getLongitude()));
					mZone.setSelectedIndex(index - 1, true);
				}
				append(mZone);
			}
			else
				if (format == COORDINATE_FORMAT_CH1903)
				{
					mLat = new TextField("N", ToString(lat), 13,
						TextField.DECIMAL);
					mLon = new TextField("E", ToString(lon), 13, TextField.DECIMAL);
					mLat.setLayout(ITEM_LAYOUT);
					mLon.setLayout(ITEM_LAYOUT);
					append(mLat);
					append(mLon);
				}
			else
				if (format == COORDINATE_FORMAT_UTMREF)
				{
					// MGRS is a single text in mLat; mLon is created with "-" but never appended,
					// which lets getCoordinate's empty-text check on mLon pass.
					mLat = new TextField("Coord (MGRS).", ToString(lat), 20, TextField.ANY);

					mLon = new TextField("E", ToString("-"), 20, 
						TextField.ANY);
					mLat.setLayout(ITEM_LAYOUT);
					mLon.setLayout(ITEM_LAYOUT);
					append(mLat);
				}
				else
				{
					String lat_str, lon_str;

					// Labels get a preview only when both strings are longer than one character;
					// lat and lon still use dots here, and ToString converts them for display
					// afterwards.
					if (lat != null && lon != null && lat.Length > 1 &&
						lon.Length > 1)
					{
						double a = convertString2Coordinate(lat, format);
						double o = convertString2Coordinate(lon, format);

						lat_str = " " + Coordinate.convert(a, format);
						lon_str = " " + Coordinate.convert(o, format);
					}
					else
					{
						lat_str = "";
						lon_str = "";
					}
					mLat = new TextField(StringTable.mGpsWatchLat + lat_str, ToString(lat), 13,
						TextField.DECIMAL);
					mLon = new TextField(StringTable.mGpsWatchLon + lon_str, ToString(lon), 13,
						TextField.DECIMAL);
					mLat.setLayout(ITEM_LAYOUT);
					mLon.setLayout(ITEM_LAYOUT);
					append(mLat);
					append(mLon);
				}

			mLastFormat = format;
			if (mEntries != null)
			{
				for (int i = 0; i < mEntries.Length; i++)
				{
					TextField f = mEntries[i];
					if (f != null)
					{
						// deleteAll removed these, so each is rebuilt with the same label, text,
						// size and constraints; slots that are still empty stay null.
						mEntries[i] = new TextField(f.getLabel(), f.getString(), f.getMaxSize(), f.getConstraints());
						append(mEntries[i]);
					}
				}
			}

			if (mLat != null)
			{
				GuiMaster.getDefaultDisplay().getDisplay().setCurrentItem(mLat);
			}
		}

		/// <summary>
		/// Calls beyond the count given to the constructor are ignored.
		/// </summary>
		public virtual void addEntry(String label, String preset_value, int max_characters, int constraints)
		{
			if (mNextEntry < mEntries.Length)
			{
				mEntries[mNextEntry] = new TextField(label, preset_value, max_characters, constraints);
				append(mEntries[mNextEntry]);
				mNextEntry++;
			}
		}

		/// <summary>
		/// Parses text typed in a degree format into decimal degrees; commas count as dots and a
		/// leading minus negates the result. The string must hold at least one character, since its
		/// first character is read. UTM, CH1903 and MGRS codes fall through to 0.0, so callers
		/// route those elsewhere.
		/// </summary>
		public static double convertString2Coordinate(String value, int format)
		{
			value = value.trim();
			value = value.replace(',', '.');
			int dot = value.indexOf('.');
			int len = value.Length;
			bool negativ = (value.charAt(0) == '-');
			switch (format)
			{
				// Dotless input: the last two digits are seconds, the two before them minutes, the
				// rest degrees; "-473015" gives -(47 + 30/60 + 15/3600) = -47.5042.
				case COORDINATE_FORMAT_DEG_MIN_SEC:
					{

						if (dot >= 0)
						{
							throw (new IllegalArgumentException(StringTable.mError_0153));
						}
						if ((len< 5 && !negativ) || (len< 6 & negativ))
						{
							throw (new IllegalArgumentException(StringTable.mError_0155));
						}
						String sec = value.substring(len - 2);
						String min = value.substring(len - 4, len - 2);
						double val = ((DoubleJava.valueOf((negativ) ? value.substring(1, len - 4) : value.substring(0, len - 4))).doubleValue()) + ((DoubleJava.valueOf(min)).doubleValue()) / 60 + ((DoubleJava.valueOf(sec)).doubleValue()) / 3600;
						if (!negativ)
						{
							return val;
						}
						else
						{
							return val* -1;
						}
					}
				// Minutes may have decimals; without a dot, one is inserted after four digits
				// (five with the sign), which assumes two-digit degrees. "471234" becomes
				// "4712.34", so 47 + 12.34/60 = 47.2057.
				case COORDINATE_FORMAT_DEG_MIN:
					{
						if ((len< 5 && !negativ) || (len< 6 & negativ))
						{
							throw (new IllegalArgumentException(StringTable.mError_0157));
						}
						if (dot < 0)
						{
							dot = ((negativ) ? 5 : 4);
							StringBuffer buffer = new StringBuffer(value);
							buffer.insert(dot, '.');
							value = buffer.ToString();
						}
						// sec here is the two minute digits before the dot plus their fraction.
						String sec = value.substring(dot - 2);
						double val = ((DoubleJava.valueOf((negativ) ? value.substring(1, dot - 2) : value.substring(0, dot - 2))).doubleValue()) + ((DoubleJava.valueOf(sec)).doubleValue()) / 60;
						if (!negativ)
						{
							return val;
						}
						else
						{
							return val* -1;
						}
					}
				// Without a dot, one goes after six digits (seven with the sign), giving seconds
				// with decimals: "4712345" becomes "471234.5", so 47 + 12/60 + 34.5/3600 =
				// 47.2096.
				case COORDINATE_FORMAT_DEG_MIN_SEC_CLOSE:
					{

						if ((len< 7 && !negativ) || (len< 8 & negativ))
						{
							throw (new IllegalArgumentException(StringTable.mError_0158));
						}
						if (dot < 0)
						{
							dot = ((negativ) ? 7 : 6);
							StringBuffer sb = new StringBuffer(value);
							sb.insert(dot, '.');
							value = sb.ToString();
						}
						String sec = value.substring(dot - 2);
						String min = value.substring(dot - 4, dot - 2);
						double val = ((DoubleJava.valueOf((negativ) ? value.substring(1, dot - 4) : value.substring(0, dot - 4))).doubleValue()) + ((DoubleJava.valueOf(min)).doubleValue()) / 60 + ((DoubleJava.valueOf(sec)).doubleValue()) / 3600;
						if (!negativ)
						{
							return val;
						}
						else
						{
							return val* -1;
						}
					}
				// A missing dot is inserted after two digits (three with the sign), so "473769"
				// reads as 47.3769.
				case COORDINATE_FORMAT_DEGREE:
				case COORDINATE_FORMAT_SMALL_PRECISION:
					{
						if (dot < 0)
						{
							dot = ((negativ) ? 3 : 2);
							StringBuffer sb = new StringBuffer(value);
							sb.insert(dot, '.');
							value = sb.ToString();
						}
						return ((DoubleJava.valueOf(value)).doubleValue());
					}
			}
			return 0.0;
		}
		/// <summary>
		/// Zero-pads to two digits, so 7 becomes "07".
		/// </summary>
		public static void paddedAdd(int value, StringBuffer sb)
		{
			if (value < 10)
			{
				sb.append("0");
			}
			sb.append(java.lang.StringJava.valueOf(value));
		}

		/// <summary>
		/// Rounds half up by adding 0.5 and truncating to long: round(47.37694, 4) gives 473769.9,
		/// truncated to 473769, so 47.3769. Truncation goes toward zero; callers here pass values
		/// with the sign already removed.
		/// </summary>
		public static double round(double v, int digits)
		{
			double d = 1;
			for (int i = 0; i < digits; i++)
			{
				d *= 10;
			}
			v = (((long)(v * d + 0.5))) / d;
			return v;
		}

		/// <summary>
		/// Rounds first, then pads values under 10 with one leading zero so minutes keep two digits
		/// before the dot; 7.25 gives 07.25.
		/// </summary>
		public static void paddedAdd(double value, int afterkomma_digits, StringBuffer sb)
		{
			value = round(value, afterkomma_digits);
			if (value < 10)
			{
				sb.append("0");
			}
			sb.append(java.lang.StringJava.valueOf(value));
		}

		/// <summary>
		/// UTM and CH1903 values are truncated to whole numbers. The second projection element goes
		/// to the first string, shown in the "N" field, and the first element goes to the "E"
		/// field; getCoordinate passes them back in swapped order. For MGRS the whole reference is
		/// the first string and the second is empty.
		/// </summary>
		public static String[] convertCoordinate2String(shared.valderen.location.Coordinate coord, int format)
		{
			String[] ret = new String[2];
			if (format == COORDINATE_FORMAT_UTM)
			{
				double[] converted = TransversalMercatorProjection.ll2utm(
					coord.getLatitude(), coord.getLongitude());
				ret[0] = (java.lang.StringJava.valueOf(((int)converted[1])));
				ret[1] = (java.lang.StringJava.valueOf(((int)converted[0])));
			}
			else
				if (format == COORDINATE_FORMAT_CH1903)
				{
					double[] converted = Ch1903Projection.ll2ch1903(
						coord.getLatitude(), coord.getLongitude());
					ret[0] = (java.lang.StringJava.valueOf(((int)converted[1])));
					ret[1] = (java.lang.StringJava.valueOf(((int)converted[0])));
				}
				else
					if (format == COORDINATE_FORMAT_UTMREF)
					{
						ret[0] = TransversalMercatorProjection.ll2utmrefString(
							coord.getLatitude(), coord.getLongitude(), true, ' ');
						ret[1] = ("");
					}
					else
					{
						ret[0] = convertCoordinate2String(coord.getLatitude(),
							format);
						ret[1] = convertCoordinate2String(coord.getLongitude(),
							format);
					}
			return ret;
		}

		/// <summary>
		/// Inverse of convertString2Coordinate for the degree formats: the sign is removed, the
		/// magnitude formatted, and a minus put back in front. DEG_MIN_SEC truncates seconds rather
		/// than rounding them; 47.25 splits into 47, 15 and 0 and prints as 471500. Code 8 and the
		/// projection codes reach the default and throw.
		/// </summary>
		public static String convertCoordinate2String(double value, int format)
		{
			StringBuffer buffer = new StringBuffer();
			bool negativ = (value < 0);
			if (negativ)
			{
				value *= -1;
			}
			switch (format)
			{
				case COORDINATE_FORMAT_DEG_MIN_SEC:
					{
						int deg = (int)(value);
						double min = (value - deg) * 60;
						int mi = ((int)min);
						int sec = (int)(((min - mi) * 60));
						buffer.append(java.lang.StringJava.valueOf(deg));
						paddedAdd(mi, buffer);
						paddedAdd(sec, buffer);
						break;
					}
				case COORDINATE_FORMAT_DEG_MIN:
					{
						int deg = (int)(value);
						double min = (value - deg) * 60;
						buffer.append(java.lang.StringJava.valueOf(deg));
						paddedAdd(min, 4, buffer);
						break;
					}
				case COORDINATE_FORMAT_DEGREE:
					{
						buffer.append(java.lang.StringJava.valueOf(round(value, 4)));
						break;
					}
				case COORDINATE_FORMAT_DEG_MIN_SEC_CLOSE:
					{
						int deg = (int)(value);
						double min = (value - deg) * 60;
						int mi = ((int)min);
						double sec = (min - mi) * 60;
						buffer.append(java.lang.StringJava.valueOf(deg));
						paddedAdd(mi, buffer);
						paddedAdd(sec, 2, buffer);
						break;
					}
				default:
					throw new IllegalArgumentException("convertCoordinate2String, unsupported format " + format);
			}
			if (negativ)
			{
				buffer.insert(0, "-");
			}
			return buffer.ToString();
		}

		/// <summary>
		/// Returns null and appends a message to errorInfo, if given, when a field is empty or
		/// fails to parse. Otherwise it returns a new Coordinate that starts from the preset's
		/// values via transferValues, with latitude and longitude overwritten.
		/// </summary>
		public virtual shared.valderen.location.Coordinate getCoordinate(int format, java.lang.StringBuffer errorInfo)
		{
			shared.valderen.location.Coordinate coord = new shared.valderen.location.Coordinate(0, 0, -1);
			if (mPresetCoord != null)
			{
				coord.transferValues(mPresetCoord);
			}

			if (mLat == null || mLat.getString().Length == 0)
			{
				if (errorInfo != null) errorInfo.append(StringTable.mError_0152);
				return null;
			}
			if (mLon == null || mLon.getString().Length == 0)
			{
				if (errorInfo != null) errorInfo.append(StringTable.mError_0152);
				return null;
			}

			if (format == COORDINATE_FORMAT_UTM)
			{
				try
				{
					// Northing and easting are parsed as float, and the zone comes from mZone,
					// which fill creates only for UTM.
					double lat = java.lang.FloatJava.valueOf(ToString(mLat)).floatValue();
					double lon = java.lang.FloatJava.valueOf(ToString(mLon)).floatValue();

					int zone = mZone.getSelectedIndex() + 1;
					double[] converted = TransversalMercatorProjection.utm2ll(
						lon, lat, zone);
					coord.setLatitude(converted[0]);
					coord.setLongitude(converted[1]);
					return coord;
				}
				catch (Exception E)
				{
					if (errorInfo != null)
					{
						errorInfo.append(StringTable.mError_0151 + "\n" + E.getMessage());
					}
					return null;
				}
			}
			else
				if (format == (COORDINATE_FORMAT_CH1903))
				{
					try
					{
						// CH1903 parses the raw text, without the comma-to-dot step used for UTM.
						double lat = java.lang.FloatJava.valueOf(mLat.getString()).floatValue();
						double lon = java.lang.FloatJava.valueOf(mLon.getString()).floatValue();
						double[] converted = Ch1903Projection.ch19032ll(lon, lat);
						coord.setLatitude(converted[0]);
						coord.setLongitude(converted[1]);
						return coord;
					}
					catch (Exception E)
					{
						if (errorInfo != null)
						{
							errorInfo.append(StringTable.mError_0151 + "\n" + E.getMessage());
						}
						return null;
					}
				}
				else
					if (format == (COORDINATE_FORMAT_UTMREF))
					{
						try
						{
							// Only mLat's text is parsed; mLon holds the placeholder.
							double[] converted = TransversalMercatorProjection.parseUtmrefString(mLat.getString());
							coord.setLatitude(converted[0]);
							coord.setLongitude(converted[1]);
							return coord;
						}
						catch (Exception E)
						{
							if (errorInfo != null)
							{
								errorInfo.append(StringTable.mError_0151 + "\n" + E.getMessage());
							}
							return null;
						}
					}
					else
					{
						try
						{
							coord.setLatitude(convertString2Coordinate(ToString(mLat), format));

						}
						catch (Exception E)
						{
							if (errorInfo != null)
							{
								errorInfo.append(StringHelper.replaceVariables(
									StringTable.mError_0031, new String[]{ToString(mLat)}) + "\n" + E.getMessage());
							}
							return null;
						}

						try
						{
							// convertString2Coordinate replaces commas itself, so the raw
							// longitude text parses as well.
							coord.setLongitude(convertString2Coordinate(mLon.getString(), format));
						}
						catch (Exception E)
						{
							if (errorInfo != null)
							{
								errorInfo.append(StringHelper.replaceVariables(
									StringTable.mError_0032, new String[]{mLon.getString()}) + "\n" + E.getMessage());
							}
							return null;
						}
						return coord;
					}
		}

		/// <summary>
		/// Reads the fields in the currently selected format; on failure it logs the gathered
		/// messages and returns false, which keeps the dialog open.
		/// </summary>
		public virtual bool onValueEnteredInt()
		{
			StringBuffer info = new StringBuffer();
			mCoordinate = getCoordinate(getFormat(), info);
			if (mCoordinate == null)
			{
				Log.logError(info.ToString());
				return false;
			}
			return onValueEntered(mCoordinate);
		}
		/// <summary>
		/// Clears the previous result after showing, so getCoordinate() returns null until OK
		/// succeeds again.
		/// </summary>
		public override void showDisplayable(ShowDisplayableParameter parameter)
		{
			base.showDisplayable(parameter);
			mCoordinate = null;
		}
	}
}
