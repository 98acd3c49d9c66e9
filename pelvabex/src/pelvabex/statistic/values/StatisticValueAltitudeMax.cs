namespace pelvabex.statistic.values
{
	using Log = shared.valderen.util.Log;
	using StringTable = shared.valderen.lang.StringTable;

	/// <summary>
	/// Statistic value for altitude max definition since the last reset of the each
	/// view.<para>
	/// It provides the altitude which has been measured via the GPS coordinates from the
	/// GPS receiver.<para>
	/// The altitude is measured in meter.
	/// </summary>

	public class StatisticValueAltitudeMax : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = StringTable.mValueMaxAltitude_Name;
		public static string DESCRIPTION = StringTable.mValueMaxAltitude_Desc;

		/// <summary>
		/// The instance of <code>StatisticProvider</code>
		/// </summary>

		public IStatisticProvider mStatisticProvider;

		/// <summary>
		/// The key for the <code>StatisticValueAltitude</code>
		/// </summary>
		public int mKeyAltitude;

		/// <summary>
		/// The max altitude value instance.
		/// </summary>
		public int mMaxAltitude;

		/// <summary>
		/// The current altitude value instance.
		/// </summary>
		public int mCurrentAltitude;

		private void initMembers()
		{
			mStatisticProvider = null;
			mKeyAltitude = UNDEFINED;
			mMaxAltitude = UNDEFINED;
			mCurrentAltitude = UNDEFINED;
		}


		public StatisticValueAltitudeMax(int _key) : base(_key, NAME, DESCRIPTION, "statistic_hoehe_max.svg", StatisticProvider.CategoryRecordingTrack)
		{
			initMembers();

			// Unlike the gain and loss values, a wrong pool position is only logged here, and the
			// altitude key is stored anyway.
			KEY = _key;
			mKeyAltitude = StatisticValueAltitude.KEY;
			mStatisticProvider = StatisticProvider.getInstance();
			if (KEY < mKeyAltitude)
			{
				Log.logError("EEROR: StatisticValue has a dependence to another value but has a false position in the vector! : " + NAME);
			}

		}


		/// <summary>
		/// Called if a new GPS coordiate/information are provided. This method adapts the
		/// value if no chance else keeps the current value.
		/// </summary>
		public override void update(shared.valderen.location.ILocation _location, int state)
		{
			// The altitude is read on each update. A missing altitude value would raise an
			// exception here.
			mCurrentAltitude = mStatisticProvider.getStatistcValue(mKeyAltitude).getIntValue();

			if (mStatisticProvider.getStatistcValue(mKeyAltitude).isValid())
			{
				// Undefined is handled explicitly because it may compare lower than any real
				// altitude. Negative altitudes never become the maximum.
				if (mMaxAltitude <= mCurrentAltitude || mMaxAltitude == UNDEFINED)
				{
					if (mCurrentAltitude >= 0)
					{
						mMaxAltitude = mCurrentAltitude;
					}
				}
			}

			if (mMaxAltitude != UNDEFINED)
			{
				mUpdateValueInt = mMaxAltitude;
			}
			else
			{
				// 0 is shown until the first valid non-negative altitude arrives.
				mUpdateValueInt = 0;
			}

			valueChanged();
		}

		/// <summary>
		/// reset implementation for this value
		/// </summary>
		public override void reset()
		{
			base.reset();
			mMaxAltitude = UNDEFINED;
			mCurrentAltitude = UNDEFINED;
		}

		public override int getInitDefaultPriority()
		{
			return 17;
		}
	}

}
