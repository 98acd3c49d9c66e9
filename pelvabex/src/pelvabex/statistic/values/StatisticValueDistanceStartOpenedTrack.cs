/*
 * Reports the distance covered from the start of the track. SCALE (1000) is handed to the base
 * class. Each fix is measured against the last accepted fix; outside standstill, two filters may
 * accept a step without recording it or reject it as invalid. The value comes from the opened
 * track's length up to this location if a track is open. Otherwise it comes from the recording or
 * spur track's length with offset, and failing both, from summing the steps. The first fix after
 * construction or reset only seeds mOldLocation and sets the value to 0.
 */
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.filter;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	public class StatisticValueDistanceStartOpenedTrack : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueDistance_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueDistance_Desc;
		
		public const int SCALE = 1000;
		public const int THRESHOLD_STILLSTAND = 10;
		
		public Coordinate mOldLocation;
		public Coordinate mNewLocation;
		public int mDeltaDistance;
		public Track mCurrentTrack;
		public IStatisticFilter mFilterDistance;
		public IStatisticFilter mFilterStandstill;
		
		void initMembers() {
			mOldLocation = null;
			mNewLocation = null;
			mDeltaDistance = UNDEFINED;
			mCurrentTrack = null;
			mFilterDistance = null;
			mFilterStandstill = null;
		}
		
		public StatisticValueDistanceStartOpenedTrack(int _key) : 
			base(_key, NAME , DESCRIPTION, SCALE, "statistic_distance_start.svg", CATEGORY_TRACKINFO)
		{
			initMembers();
			KEY = _key;
			
			/** check dependences, but only for ascending vector entries */
			if (KEY < StatisticValueAltitude.KEY) {
				Log.logErrorNoUi("EEROR: StatisticValue has a dependence to another value but " +
						"has a false position in the vector! : " + NAME);
			}
		}
	
		public override void update(ILocation _location, int state) {
			if (_location != null) {
				update(_location.getLocation(), state);
			}
		}
		
		public override void update(Coordinate _location, int state) {
			mNewLocation = _location;
			// The first fix has nothing to measure against, so it becomes the reference, and the
			// value starts at 0 without notifying listeners.
			if (mOldLocation == null) {
				mOldLocation = mNewLocation;
				mUpdateValueInt = 0;
				return;
			}
			
			/** calculate current distance */
			mDeltaDistance = (int) mOldLocation.distance(mNewLocation);

			/** check distance threshold, if phone's(aka GPS) had moved */
			if (TrackManagement.TRACKSTATE_STANDSTILL != state) {
				// A step the standstill filter accepts keeps the value valid, but returns before
				// the reference moves, so the next step is measured from the same older fix. A
				// step the distance filter flags is marked invalid with mDeltaDistance UNDEFINED,
				// also leaving the reference in place. During standstill both checks are skipped.
				if (mFilterStandstill.checkIntValue(mDeltaDistance)) {
					mIsValid = VALID;
					return;
				} else if (mFilterDistance.checkIntValue(mDeltaDistance)) {
					mDeltaDistance = UNDEFINED;
					mIsValid = INVALID;
					return;
				}
			}

			ITrackManagement trackApp = Application.getInstance().getTrack();
			mCurrentTrack = trackApp.getOpenedTrackApp();
			if (mCurrentTrack != null) {
				int length = mCurrentTrack.mTrackStatistic.getTrackLength(_location);
				// While mUpdateValueInt is still UNDEFINED it becomes 0 this time, and the track
				// length is published from the next accepted fix.
				if (mUpdateValueInt != UNDEFINED) {
					mUpdateValueInt = length;
				} else {
					mUpdateValueInt = 0;
				}
			} else {
				// Without an opened track the recording track is used first, then the spur track.
				// With neither, step distances are summed: from 0, steps of 12 and 8 give 20.
				Track _recTrack = trackApp.getRecordingTrackApp();
				if (_recTrack == null) {
					_recTrack = trackApp.getSpurTrackApp();
				}
				
				if (_recTrack != null) {
					mUpdateValueInt = (int) _recTrack.mTrackStatistic.getLengthWithOffset();
				} else {
					if (mUpdateValueInt != UNDEFINED) {
						mUpdateValueInt += mDeltaDistance;
					} else {
						mUpdateValueInt = 0;
					}
				}
			}
			
			// The reference moves only on accepted steps, so steps held back by the standstill
			// filter add up against the older fix.
			mOldLocation = mNewLocation;
			mIsValid = VALID;
			valueChanged();
		}
		
		/// <summary>
		/// Returns the last step distance, which is UNDEFINED after a rejected step.
		/// </summary>
		public virtual int getDeltaDistance() {
			return mDeltaDistance;
		}
		
		/// <summary>
		/// Clearing mOldLocation makes the next update take the first-fix branch again.
		/// </summary>
		public override void reset() {
			base.reset();
			this.mOldLocation = null;
			this.mNewLocation = null;
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 21;
		}
		
	}
}
