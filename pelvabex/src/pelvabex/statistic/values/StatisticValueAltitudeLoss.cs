namespace pelvabex.statistic.values
{
	using Log = shared.valderen.util.Log;
	using StringTable = shared.valderen.lang.StringTable;
	using Application = pelvabex.apps.common.Application;
	using ITrackManagement = pelvabex.apps.common.ITrackManagement;
	using Track = shared.valderen.track.Track;

	/// <summary>
	/// Statistic value for calculating the sum of the negative altitude deltas since the
	/// last start of the <code>StatisticProvider</code> and a reset having any view.<para>
	/// </summary>


	public class StatisticValueAltitudeLoss : AStatisticValue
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
		/// Constructor for the <code>StatisticValueAltitudeLoss</code> initialisiert die
		/// Eigenschaften.
		/// </summary>

		public StatisticValueAltitudeLoss(int _key) : base(_key, NAME, DESCRIPTION, "statistic_hoehe_loss.svg", StatisticProvider.CategoryRecordingTrack)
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
		/// Called if a new GPS coordiate/information are provided. This method adapts the
		/// value if no chance else returns the current value.
		/// </summary>
		public override void update(shared.valderen.location.ILocation _location, int state)
		{
			ITrackManagement track = Application.getInstance().getTrack();
			// mAltitudeValue is not looked up again here, unlike in the gain value. If the
			// constructor skipped the lookup, this dereferences null.
			if (mAltitudeValue.isValid())
			{
				Track recTrack = track.getRecordingTrackApp();
				// With no recording track, the paused track is used, so the loss survives a track
				// switch.
				if (recTrack == null) // maybe switch has been happen. get paused track.
					recTrack = track.getSpurTrackApp();
				if (recTrack != null)
				{
					mAltitudeLoss = (int) recTrack.mTrackStatistic.getLossAltitudeWithOffset();
				}

				if (mAltitudeLoss != UNDEFINED)
				{
					mUpdateValueInt = mAltitudeLoss;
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
			mAltitudeLoss = 0;
		}

		public override int getInitDefaultPriority()
		{
			return 21;
		}
	}

}
