namespace pelvabex.statistic.values
{
	using Log = shared.valderen.util.Log;
	using StringTable = shared.valderen.lang.StringTable;
	using Track = shared.valderen.track.Track;
	using Application = pelvabex.apps.common.Application;
	using ITrackManagement = pelvabex.apps.common.ITrackManagement;

	/// <summary>
	/// Statistic value for the sum of the positive altitude deltas of the opened track.<para>
	/// </summary>

	public class StatisticValueAltitudeGainOpenedTrack : AStatisticValue
	{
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
		/// Constructor for the <code>StatisticValueAltitudeGainOpenedTrack</code> initialisiert die
		/// Eigenschaften.
		/// </summary>
		public StatisticValueAltitudeGainOpenedTrack(int _key) : base(_key, NAME, DESCRIPTION, "statistic_hoehe_gain.svg", StatisticProvider.CategoryOpenedTrack)
		{
			initMembers();

			KEY = _key;
			if (KEY < StatisticValueAltitude.KEY)
			{
				Log.logErrorNoUi("EEROR: StatisticValue has a dependence to another value but has a false position in the vector! : " + NAME);
				return;
			}

			mAltitudeValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueAltitude.KEY);
		}


		/// <summary>
		/// Called if a new GPS coordiate/information are provided. Takes the gain of the
		/// opened track as long as the value is undefined.
		/// </summary>
		public override void update(shared.valderen.location.ILocation _location, int state)
		{
			// Opened-track gain is loaded once from the opened track while it is undefined. Later
			// fixes only call valueChanged, so the value stays fixed until a reset.
			StatisticProvider.getInstance();
			ITrackManagement track = Application.getInstance().getTrack();
			if (mUpdateValueInt == UNDEFINED)
			{
				Track openedTrack = track.getOpenedTrackApp();
				if (openedTrack != null)
				{
					mUpdateValueInt = (int)openedTrack.mTrackStatistic.mAltitudeGain;
					// The early return skips valueChanged on the load itself.
					return;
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
