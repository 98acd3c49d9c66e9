/*
 * Supplies the opened track's maximum speed as a statistic value. The first update that finds an
 * opened track copies the track's stored speed, read with getTrackSpeed(true), into
 * mUpdateValueInt. Later updates only call valueChanged.
 */
using shared.valderen.location;
using shared.valderen.track;
using shared.valderen.util;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Shows the maximum speed of the opened track.
	/// </summary>
	public class StatisticValueSpeedMaxOpenedTrack : AStatisticValue
	{
		public static int KEY = -3000000;

		public static string NAME = shared.valderen.lang.StringTable.mValueMaxSpeed_Name;

		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueMaxSpeed_Desc;

		public const int SCALE = 10; // scale of speed value before cast to int; speed is <unit/h> eg. , kmh

		public int mKeySpeed;

		public IStatisticProvider mStatisticProvider;

		public float mMaxSpeed;
		public float mCurrentSpeed;

		private void initMembers()
		{
			mKeySpeed = UNDEFINED;

			mStatisticProvider = null;

			mMaxSpeed = UNDEFINED_FLOAT;
			mCurrentSpeed = UNDEFINED_FLOAT;
		}

		public StatisticValueSpeedMaxOpenedTrack(int _key)
			: base(_key, NAME, DESCRIPTION, SCALE, "statistic_speed_max.svg", 4)
		{
			initMembers();

			KEY = _key;

			mStatisticProvider = StatisticProvider.getInstance();

			mKeySpeed = StatisticValueSpeed.KEY;

			if(KEY < mKeySpeed)
			{
				Log.logError("EEROR: StatisticValue has a dependence to another value but has a false position in the vector! : "+NAME);
			}
		}

		public override void update(ILocation _location, int state)
		{
			IStatisticProvider provider = StatisticProvider.getInstance();

			// Loading happens only while the value is still UNDEFINED; once set, it is not re-read
			// from the track until something puts it back to UNDEFINED.
			if(mUpdateValueInt == UNDEFINED)
			{
				Track recordTrack = Application.getInstance().getTrack().getOpenedTrackApp();

				if(recordTrack != null)
				{
					mUpdateValueInt = (int) recordTrack.mTrackStatistic.getTrackSpeed(true);
					// This early return skips valueChanged on the loading update, so the loaded
					// value is first signalled on the next update. With no opened track, the
					// update falls through and signals the UNDEFINED value.
					return;
				}
			}

			valueChanged();
		}

		public override void reset()
		{
			base.reset();

			mMaxSpeed = UNDEFINED_FLOAT;
			mCurrentSpeed = UNDEFINED_FLOAT;
		}

		public override int getInitDefaultPriority()
		{
			return 16;
		}
	}
}
