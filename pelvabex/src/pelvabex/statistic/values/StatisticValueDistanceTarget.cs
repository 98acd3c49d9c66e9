/*
 * Reports the distance left along the opened track by subtracting the track length up to the
 * current location from the total track length. When no track is open, the value is invalid and 0,
 * and listeners are not notified.
 */
using pelvabex.track;
using pelvabex.location;
using pelvabex.util;
using pelvabex.gui;
using pelvabex.map;
using pelvabex.lang;
using pelvabex.apps.common;
using shared.valderen.location;
using shared.valderen.lang;
using shared.valderen.track;

namespace pelvabex.statistic.values
{
	public class StatisticValueDistanceTarget : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = StringTable.mValueTarget_Name;
		public static string DESCRIPTION = StringTable.mValueTarget_Desc;
		public const int SCALE = 1000;
		
		public Track mCurrentTrack = null;

		// ++++++++++ constructors ++++++++++ //
		// inti locale variables
		private new void initMembers()
		{
			mCurrentTrack = null;
		}

		
		public StatisticValueDistanceTarget(int _key)
		:base(_key,NAME,DESCRIPTION,1000,"statistic_distance_end.png",3)
		{
			initMembers();
			KEY = _key;
		}

		/// <summary>
		/// Null locations are ignored, so the value keeps its last state.
		/// </summary>
		public override void update(ILocation _location,int state)
		{
			if(_location!=null)
			{
				update(_location.getLocation(),state);
			}
		}
		
		public override void update(Coordinate _location,int state)
		{
			mCurrentTrack = Application.getInstance().getTrack().getOpenedTrackApp();
			
			if(mCurrentTrack == null)
			{
				mIsValid = INVALID;
				mUpdateValueInt = 0;
			}
			else
			{
				// For example, a total of 12000 with 4500 covered up to the location gives 7500.
				int distance = (int)mCurrentTrack.mTrackStatistic.getTrackLength() - mCurrentTrack.mTrackStatistic.getTrackLength(_location);
				
				// An UNDEFINED value becomes 0 instead of the computed distance.
				if(mUpdateValueInt != UNDEFINED)
					mUpdateValueInt = distance;
				else
					mUpdateValueInt = 0;
				mIsValid = VALID;
				
				valueChanged();
			}
		}
		
		public override void reset()
		{
			base.reset();
		}
		
		public override int getInitDefaultPriority(){return 20;}
	}
}
