using System;
using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;

namespace pelvabex.location
{
	/// <summary>
	/// A coordinate to edit inside a form: latitude and longitude fields in the user's coordinate
	/// format (CoordinateDialog's conversions), in a group that can be collapsed. The grid formats
	/// (UTM, CH1903, MGRS) are edited as decimal degrees here.
	/// </summary>
	public class CoordinateItem : CollapsibleItemGroup
	{
		public TextField mLat;
		public TextField mLon;
		public Coordinate mPreset;
		public int mFormat;

		public CoordinateItem(Coordinate coordinate) : base(StringTable.mNmsSendDlg_Coord, new Item[0])
		{
			mPreset = coordinate;
			mFormat = Coordinate.STD_COORDINATE_FORMAT;
			if (mFormat > Coordinate.DD_MM_SS_F)
				mFormat = Coordinate.DD;
			string lat = "";
			string lon = "";
			if (coordinate != null && coordinate.isValid())
			{
				string[] values = CoordinateDialog.convertCoordinate2String(coordinate, mFormat);
				lat = values[0];
				lon = values[1];
			}
			mLat = new TextField(StringTable.mGpsWatchLat, lat, 24, TextField.ANY);
			mLon = new TextField(StringTable.mGpsWatchLon, lon, 24, TextField.ANY);
			append(mLat);
			append(mLon);
		}

		public virtual void setEnabled(bool enabled)
		{
			int constraints = enabled ? TextField.ANY : TextField.ANY | TextField.UNEDITABLE;
			mLat.setConstraints(constraints);
			mLon.setConstraints(constraints);
		}

		/// <summary>
		/// The coordinate entered (with the preset's altitude), or null when a field does not read
		/// as a coordinate.
		/// </summary>
		public virtual Coordinate getCoordinate()
		{
			try
			{
				double lat = CoordinateDialog.convertString2Coordinate(mLat.getString(), mFormat);
				double lon = CoordinateDialog.convertString2Coordinate(mLon.getString(), mFormat);
				if (lat < -90 || lat > 90 || lon < -180 || lon > 180)
					return null;
				float alt = mPreset != null ? mPreset.getAltitude() : 0;
				return new Coordinate(lat, lon, alt);
			}
			catch (Exception e)
			{
				Log.logErrorNoUi("CoordinateItem: " + e);
				return null;
			}
		}

		/// <summary>
		/// Shows the value read from an edited field next to its label.
		/// </summary>
		public virtual void itemStateChanged(Item item)
		{
			if (item != mLat && item != mLon)
				return;
			TextField field = (TextField) item;
			string label = item == mLat ? StringTable.mGpsWatchLat : StringTable.mGpsWatchLon;
			try
			{
				double value = CoordinateDialog.convertString2Coordinate(field.getString(), mFormat);
				field.setLabel(label + " " + Coordinate.convert(value, mFormat));
			}
			catch (Exception)
			{
				field.setLabel(label);
			}
		}
	}
}
