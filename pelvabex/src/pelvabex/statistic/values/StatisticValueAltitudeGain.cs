namespace pelvabex.statistic.values
{
	using Log = shared.valderen.util.Log;
	using StringTable = shared.valderen.lang.StringTable;
	using Application = pelvabex.apps.common.Application;
	using ITrackManagement = pelvabex.apps.common.ITrackManagement;
	using Track = shared.valderen.track.Track;

	/// <summary>
	/// Statistic value for calculating the sum of the positive altitude deltas since the
	/// last start of the <code>StatisticProvider</code> and a reset having any view.<para>
	/// </summary>

	public class StatisticValueAltitudeGain : AStatisticValue
	{
		/// <summary>
		/// Set to this instance's pool index by the constructor.
		/// </summary>
		public static int KEY = -3000000;
		public static string NAME = StringTable.mValueGaiAltitude_Name;
		public static string DESCRIPTION = StringTable.mValueGaiAltitude_Desc;

		/// <summary>
		/// The instance of <code>StatisticValueAltitude</code>
		/// </summary>
		public AStatisticValue mAltitudeValue;

		/// <summary>
		/// The current gain value
		/// </summary>
		public int mAltitudeGain;

		private void initMembers()
		{
			mAltitudeValue = null;
			mAltitudeGain = 0;
		}

		/// <summary>
		/// Constructor for the <code>StatisticValueAltitudeGain</code> initialisiert die
		/// Eigenschaften.
		/// </summary>
		public StatisticValueAltitudeGain(int _key) : base(_key, NAME, DESCRIPTION, "statistic_hoehe_gain.svg", StatisticProvider.CategoryRecordingTrack)
		{
			initMembers();

			KEY = _key;
			// If the altitude value has not been added yet, the lookup is skipped. update then
			// repeats the lookup on the first fix.
			if (KEY < StatisticValueAltitude.KEY)
			{
				Log.logErrorNoUi("EEROR: StatisticValue has a dependence to another value but has a false position in the vector! : " + NAME);
				return;
			}

			mAltitudeValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueAltitude.KEY);
		}


		/// <summary>
		/// Called if a new GPS coordiate/information are provided. This method adapts the
		/// value if no chance else returns the current value.
		/// </summary>
		public override void update(shared.valderen.location.ILocation _location, int state)
		{
			ITrackManagement track = Application.getInstance().getTrack();
			if (mAltitudeValue == null)
			{
				mAltitudeValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueAltitude.KEY);
				if (mAltitudeValue == null)
				{
					Log.logErrorNoUi("ERROR: " + getClass().getName() + ", no instance of StatisticValueAltitude!");
					return;
				}
			}

			// Before the altitude value is valid, gain is not recomputed. valueChanged still runs.
			if (mAltitudeValue.isValid())
			{
				Track recTrack = track.getRecordingTrackApp();
				if (recTrack != null)
				{
					// The gain comes from the recording track's own statistic including its
					// offset, not from summing the altitude deltas here.
					mAltitudeGain = (int) recTrack.mTrackStatistic.getGainAltitudeWithOffset();
				}

				if (mAltitudeGain != UNDEFINED)
				{
					mUpdateValueInt = mAltitudeGain;
				}
				else
				{
					mUpdateValueInt = 0;
				}
			}

			valueChanged();
		}

		/// <summary>
		/// Reset
		/// </summary>
		public override void reset()
		{
			base.reset();
			mAltitudeGain = 0;
		}

		public override int getInitDefaultPriority()
		{
			return 22;
		}
	}

}
