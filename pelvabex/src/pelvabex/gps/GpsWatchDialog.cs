/*
 * A form that shows the latitude, longitude, altitude, speed, course and satellite count of a GPS
 * fix. The constructor adds six text items that start as "-", plus a Back command, and makes the
 * form its own command listener. Showing the form sets the enabled flag and hiding it clears it,
 * so isEnabled tells whether the form is on screen. setLocation writes each new fix into the
 * items.
 */
using javax.microedition.lcdui;
using pelvabex.gui;
using shared.valderen.lang;
using shared.valderen.location;

namespace pelvabex.gps
{
	/// <summary>
	/// Shows the data of the GPS fixes while it is enabled: latitude, longitude, altitude, speed,
	/// course and satellites. Back leaves it through hide().
	/// </summary>
	public abstract class GpsWatchDialog : FormLegacy, CommandListener
	{
		public StringItem mLat;
		public StringItem mLon;
		public StringItem mAlt;
		public StringItem mSpeed;
		public StringItem mCourse;
		public StringItem mSatellites;
		public bool mEnabled;

		protected GpsWatchDialog() : base(StringTable.mGpsWatch)
		{
			mLat = new StringItem(StringTable.mGpsWatchLat, "-");
			mLon = new StringItem(StringTable.mGpsWatchLon, "-");
			mAlt = new StringItem(StringTable.mGpsWatchAlt, "-");
			mSpeed = new StringItem(StringTable.mValueCurSpeed_Name, "-");
			mCourse = new StringItem(StringTable.mValueCompAngle_Name, "-");
			mSatellites = new StringItem(StringTable.mSatellites, "-");
			append(mLat);
			append(mLon);
			append(mAlt);
			append(mSpeed);
			append(mCourse);
			append(mSatellites);
			addCommand(GuiMaster.BACK_CMD);
			setCommandListener(this);
		}

		public virtual void setEnabled(bool enabled)
		{
			mEnabled = enabled;
		}

		public virtual bool isEnabled()
		{
			return mEnabled;
		}

		public virtual void showDisplayable()
		{
			setEnabled(true);
			showDisplayable(null);
		}

		public override void hide()
		{
			// The flag is cleared before base.hide() runs, so while the form is being taken down
			// it no longer counts as showing.
			setEnabled(false);
			base.hide();
		}

		public virtual void commandAction(Command c, Displayable d)
		{
			if (c == GuiMaster.BACK_CMD)
			{
				hide();
			}
		}

		/// <summary>
		/// Shows one fix; a value the fix lacks (NaN or negative) shows as "-".
		/// </summary>
		public virtual void setLocation(ILocation info)
		{
			Coordinate c = info.getLocation();
			// If the fix has no coordinate, latitude, longitude and altitude keep the text of the
			// previous fix.
			if (c != null)
			{
				mLat.setText(Coordinate.convert(c.getLatitude(), Coordinate.STD_COORDINATE_FORMAT));
				mLon.setText(Coordinate.convert(c.getLongitude(), Coordinate.STD_COORDINATE_FORMAT));
				mAlt.setText((int) c.getAltitude() + " m");
			}
			float speed = info.getSpeed();
			// The speed is multiplied by 3.6 and truncated, so 10.5 becomes 37.
			mSpeed.setText(float.IsNaN(speed) || speed < 0 ? "-" : "" + (int) (speed * 3.6f));
			float course = info.getCourse();
			mCourse.setText(float.IsNaN(course) || course < 0 ? "-" : "" + (int) course);
			mSatellites.setText("" + info.getSatelliteCount());
		}
	}
}
