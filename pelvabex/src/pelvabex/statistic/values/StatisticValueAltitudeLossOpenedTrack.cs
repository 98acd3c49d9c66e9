namespace pelvabex.statistic.values
{
	using Log = shared.valderen.util.Log;
	using StringTable = shared.valderen.lang.StringTable;
	using Track = shared.valderen.track.Track;
	using Application = pelvabex.apps.common.Application;
	using ITrackManagement = pelvabex.apps.common.ITrackManagement;

	/// <summary>
	/// Statistic value for the sum of the negative altitude deltas of the opened track.<para>
	/// </summary>

	public class StatisticValueAltitudeLossOpenedTrack : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = StringTable.mValueLosAltitude_Name;
		public static string DESCRIPTION = StringTable.mValueLosAltitude_Desc;

		/// <summary>
		/// The instance of <code>StatisticValueAltitude</code>
		/// </summary>
		public AStatisticValue mAltitudeValue;

		/// <summary>
		/// The current loss value
		/// </summary>
		public int mAltitudeLoss;

		private void initMembers()
		{
			mAltitudeValue = null;
			mAltitudeLoss = 0;
		}

		/// <summary>
		/// Constructor for the <code>StatisticValueAltitudeLossOpenedTrack</code> initialisiert die
		/// Eigenschaften.
		/// </summary>

		public StatisticValueAltitudeLossOpenedTrack(int _key) : base(_key, NAME, DESCRIPTION, "statistic_hoehe_loss.svg", StatisticProvider.CategoryOpenedTrack)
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
		/// Called if a new GPS coordiate/information are provided. Takes the loss of the
		/// opened track as long as the value is undefined.
		/// </summary>
		public override void update(shared.valderen.location.ILocation _location, int state)
		{
			ITrackManagement track = Application.getInstance().getTrack();
			// Loaded once from the opened track while undefined, as in the opened-track gain. The
			// value stays fixed until a reset makes it undefined again.
			if (mUpdateValueInt == UNDEFINED)
			{
				Track openedTrack = track.getOpenedTrackApp();
				if(openedTrack != null)
				{
					// The early return means valueChanged is not called for the load.
					mUpdateValueInt = (int)openedTrack.mTrackStatistic.mAltitudeLoss;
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
			mAltitudeLoss = 0;
		}

		public override int getInitDefaultPriority()
		{
			return 21;
		}
	}

}
