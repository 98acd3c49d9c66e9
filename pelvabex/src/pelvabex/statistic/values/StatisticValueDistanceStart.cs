/*
 * Computes the distance covered since the start from successive location updates and keeps the
 * last step as mDeltaDistance, which the slope value reads. The first update only stores the
 * origin. Later updates measure the step from the previous location and filter it unless the state
 * is 4. The result is then taken from, in order: the opened track's length up to the location, the
 * recording or spur track's length with offset, or a running sum of the steps.
 */
using java.lang;
using pelvabex.apps.common;
using pelvabex.lang;
using pelvabex.location;
using pelvabex.map;
using pelvabex.statistic.filter;
using pelvabex.track;
using pelvabex.util;
using shared.valderen.location;
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;

namespace pelvabex.statistic.values
{
	public class StatisticValueDistanceStart : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = StringTable.mValueDistance_Name;
		public static string DESCRIPTION = StringTable.mValueDistance_Desc;
		public const int SCALE = 1000;
		
		public const int THRESHOLD_STILLSTAND = 10;

		public Coordinate mOldLocation = null;
		public Coordinate mNewLocation = null;
		public int mDeltaDistance;
		
		public Track mCurrentTrack = null;
		public IStatisticFilter mFilterDistance = null;
		public IStatisticFilter mFilterStandstill = null;

		// ++++++++++ constructors ++++++++++ //
		// inti locale variables
		private new void initMembers()
		{
			mOldLocation = null;
			mNewLocation = null;
			mDeltaDistance = UNDEFINED;
			mCurrentTrack = null;
			mFilterDistance = null;
			mFilterStandstill = null;
		}

		
		public StatisticValueDistanceStart(int _key)
		:base(_key,NAME,DESCRIPTION,1000,"statistic_distance_start.png",3)
		{
			initMembers();
			// KEY is static, so this constructor sets the key that other values, such as the
			// slope, use to look this one up.
			KEY = _key;
			
			mFilterStandstill = new StatisticFilterStandstill(THRESHOLD_STILLSTAND,1);
			mFilterDistance = new StatisticFilterDistance();
			
			// An error is logged when this value's key is lower than the altitude value's key.
			if(KEY < StatisticValueAltitude.KEY)
			{
				Log.logErrorNoUi("EEROR: StatisticValue has a dependence to another value but has a false position in the vector! : "
				             +NAME);
			}
		}

        public override void update(ILocation _location, int state)
        {
            if (_location != null)
            {
                update(_location.getLocation(), state);
            }
        }

        public override void update(Coordinate _location, int state)
		{
			mNewLocation = _location;
			
			// The first fix becomes the origin and the value starts at 0, with no listener
			// notification.
			if(mOldLocation == null)
			{
				mOldLocation = mNewLocation;
				mUpdateValueInt = 0;
			}
			else
			{
				mDeltaDistance = (int)mOldLocation.distance(mNewLocation);

				// When the state is 4, both filters are skipped and the step is always accepted.
				if(4 != state)
				{
					// When the standstill filter matches, the value stays valid but mOldLocation
					// is not advanced, so the next step is measured from the same earlier point.
					if(mFilterStandstill.checkIntValue(mDeltaDistance))
					{
						mIsValid = VALID;						
						return;
					}
					// When the distance filter matches, the step is discarded: the delta becomes
					// UNDEFINED, the value becomes invalid, and the origin is kept.
					if(mFilterDistance.checkIntValue(mDeltaDistance))
					{
						mDeltaDistance = UNDEFINED;
						mIsValid = INVALID;
						return;
					}
				}
				
				pelvabex.apps.common.ITrackManagement trackApp = Application.getInstance().getTrack();
				mCurrentTrack = trackApp.getOpenedTrackApp();
				if(mCurrentTrack != null)
				{
					int distance = mCurrentTrack.mTrackStatistic.getTrackLength(_location);
					
					// An UNDEFINED value is reset to 0 rather than taking the track length.
					if(mUpdateValueInt != UNDEFINED)
						mUpdateValueInt = distance;
					else
						mUpdateValueInt = 0;
				}
				else
				{
					// Without an opened track, a recording track is preferred, then the spur
					// track.
					Track track = trackApp.getRecordingTrackApp();
					if(track == null)
						track = trackApp.getSpurTrackApp();

					if(track != null)
					{
						mUpdateValueInt = (int)(track.mTrackStatistic.getLengthWithOffset());
					}
					else
					{
						// With no track at all, accepted steps are summed, for example 0 + 12 + 8
						// gives 20.
						if(mUpdateValueInt != UNDEFINED)
							mUpdateValueInt += mDeltaDistance;
						else
							mUpdateValueInt = 0;
					}
				}
				
				mOldLocation = mNewLocation;
				mIsValid = VALID;
				
				valueChanged();
			}
		}
		
		public virtual int getDeltaDistance()
		{
			return mDeltaDistance;
		}
		
		/// <summary>
		/// Clearing both locations makes the next update act as a first fix again.
		/// </summary>
		public override void reset()
		{
			base.reset();
			mOldLocation = null;
			mNewLocation = null;
		}

		public override int getInitDefaultPriority(){return 21;}
	}
}
