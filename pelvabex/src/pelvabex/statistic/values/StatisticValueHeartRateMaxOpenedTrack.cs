/*
 * Finds the highest heart rate stored on the opened track's points. It is computed only while the
 * value is UNDEFINED, and listeners are notified on every call.
 */
using System;
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.filter;
using platform.services;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	public class StatisticValueHeartRateMaxOpenedTrack : StatisticValueHeartRateBase
	{
		public static int KEY = -3000000;
		
		public StatisticValueHeartRateMaxOpenedTrack(int _key) : 
			base(_key, 
					StringTable.mValueMaxHeartRate_Name, 
					StringTable.mValueMaxHeartRate_Desc, 
					"statistic_heartrate_max.svg",
					CATEGORY_TRACKINFO)
		{
			KEY = _key;
		}

		public override void update(ILocation _location, int state) {
			if (mUpdateValueInt == UNDEFINED) {
				Track track = Application.getInstance().getTrack().getOpenedTrackApp();
				if (track != null) {
					// Starting at 0 means negative readings never win, and a track without heart
					// data yields 0. Because 0 is no longer UNDEFINED, the track is not scanned
					// again until a reset.
					int hrmax = 0;
					foreach(TrackPoint i_tp in track.getTrackPoints()) {
						hrmax = System.Math.Max(i_tp.getHeartRate(), hrmax);
					}
					mUpdateValueInt = hrmax;
				}
			}
			
			valueChanged();
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 15;
		}
	}
}
