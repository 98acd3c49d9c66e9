namespace pelvabex.statistic.values
{
	using Log = shared.valderen.util.Log;
	using StringTable = shared.valderen.lang.StringTable;
	using Application = pelvabex.apps.common.Application;
	using ITrackManagement = pelvabex.apps.common.ITrackManagement;

	/// <summary>
	/// Statistic value for altitude definition.<para>
	/// It provides the altitude which has been measured via the GPS coordinates from
	/// the GPS receiver.<para>
	/// The altitude is measured in meter.
	/// </summary>

	public class StatisticValueAltitude : AStatisticValue
	{
		/// <summary>
		/// Starts far below any real pool index until the constructor stores the pool index.
		/// Dependent values compare their own key against this one.
		/// </summary>
		public static int KEY = -3000000;
		public static string NAME = StringTable.mValueCurAltitude_Name;
		public static string DESCRIPTION = StringTable.mValueCurAltitude_Desc;

		/// <summary>
		/// The current altitude value instance.
		/// </summary>
		public int mNewAltitude;

		/// <summary>
		/// The last altitude value instance.
		/// </summary>
		public int mOldAltitude;

		/// <summary>
		/// The delta altitude value between the current and the last value.
		/// </summary>
		public int mDeltaAltitude;

		private void initMembers()
		{
			mNewAltitude = UNDEFINED;
			mOldAltitude = UNDEFINED;
			mDeltaAltitude = UNDEFINED;
		}


		public StatisticValueAltitude(int _key) : base(_key, NAME, DESCRIPTION, "statistic_hoehe.svg", StatisticProvider.CategoryRecordingTrack)
		{
			initMembers();
			KEY = _key;
		}


		/// <summary>
		/// Called if a new GPS coordiate/information are provided. This method adapts the
		/// value from the coordinate of the location.
		/// </summary>
		public override void update(shared.valderen.location.ILocation _location, int state)
		{
			if (_location != null)
				update(_location.getLocation(), state);
		}

		/// <summary>
		/// State 4 seeds the value: negative altitudes become 0 and mOldAltitude and the delta stay
		/// untouched. Other states compute the delta against the previous fix.
		/// </summary>
		public override void update(shared.valderen.location.Coordinate _location, int state)
		{
			mNewAltitude = (int) _location.getAltitude();

			if (4 == state)
			{
				if(mNewAltitude < 0)
					mNewAltitude = 0;

				mUpdateValueInt = mNewAltitude;
			}
			// only is the actual altitude is correct
			// overread error codes (-1 ..) by the
			// LandmarkStore
			else if (mNewAltitude < 0)
			{
				mNewAltitude = 0;
			}
			else
			{
				// The value becomes valid only from the second usable fix, for example 120 after
				// 115 gives a delta of 5.
				if (mOldAltitude != UNDEFINED)
				{
					mDeltaAltitude = mNewAltitude - mOldAltitude;
					mIsValid = VALID;
				}

				mOldAltitude = mNewAltitude;
				if (mNewAltitude != UNDEFINED)
				{
					mUpdateValueInt = mNewAltitude;
				}
				else
				{
					mUpdateValueInt = 0;
				}
			}
			valueChanged();
		}

		/// <summary>
		/// Get the delta from the last measured altitude.
		/// </summary>
		/// <returns>  </returns>
		public virtual int getDeltaAltitude()
		{
			return mDeltaAltitude;
		}

		public override int getInitDefaultPriority()
		{
			return 23;
		}
	}

}
