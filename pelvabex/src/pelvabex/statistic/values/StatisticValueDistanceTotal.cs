/*
 * Reads the recording track's length afresh on every update and publishes it, keeping no history
 * of its own. When nothing records, the value becomes UNDEFINED and invalid. In both cases
 * valueChanged() fires.
 */
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Length of the recording track, or UNDEFINED and invalid while nothing records.
	/// </summary>
	public class StatisticValueDistanceTotal : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueTargetTotal_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueTargetTotal_Desc;
		
		public const int SCALE = 1000;
		
		public StatisticValueDistanceTotal(int _key) : 
			base(_key, NAME , DESCRIPTION, SCALE, "statistic_distance.svg", 3)
		{
			// The static KEY is overwritten with each constructed key, so it holds the last one.
			KEY = _key;
		}
		
		public override void update(ILocation _location, int state) 
		{
			Track recordingTrack = Application.getInstance().getTrack().getRecordingTrackApp();
			if (recordingTrack == null) {
				mIsValid = INVALID;
				mUpdateValueInt = UNDEFINED;
			} else {
				mIsValid = VALID;
				// The cast truncates the length, and nothing here clamps it.
				mUpdateValueInt = (int)recordingTrack.mTrackStatistic.getTrackLength();
			}
			
			valueChanged();
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 25;
		}
		
		public override bool getInitDefaultEnlargement() {
			return true;
		}

	}
}
