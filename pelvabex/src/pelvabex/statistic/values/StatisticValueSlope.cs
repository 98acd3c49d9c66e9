/*
 * Derives the current slope in whole degrees from the last altitude change and the last distance
 * step, which it reads from the altitude and distance-from-start values through the statistic
 * provider. It recomputes on each update and notifies listeners only when both changes are
 * non-zero.
 */
using pelvabex.track;
using pelvabex.location;
using pelvabex.gui;
using pelvabex.util;
using pelvabex.apps.common;
using pelvabex.statistic.filter;
using java.lang;
using pelvabex.statistic;
using shared.valderen.util;

namespace pelvabex.statistic.values
{
	public class StatisticValueSlope : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = "Slope";
		public static string DESCRIPTION = "Current Altitude";
		
    	public IStatisticProvider mStatisticProvider = null;
    	
    	/// <summary>
    	/// These keys are read in the constructor from static KEY fields, so the altitude and
    	/// distance values must be constructed first, or the keys keep their initial -3000000.
    	/// </summary>
    	public int mKeyAltitude;
    	public int mKeyDistance;
    	
		public double mDeltaAltitude;
		public double mDeltaDistance;
    	
		public int mSlope = 0;
		public double mK;

		// ++++++++++ constructors ++++++++++ //
		// inti locale variables
		private new void initMembers()
		{
			mStatisticProvider = null;
			mKeyAltitude = UNDEFINED;
			mKeyDistance = UNDEFINED;
			// -3e+06 marks a delta as not yet known, and update compares against the same value.
			mDeltaAltitude = -3e+06;
			mDeltaDistance = -3e+06;
			mSlope = 0;
			mK = -3e+06;
		}

		public StatisticValueSlope(int _key)
		:base(_key,NAME,DESCRIPTION,3)
		{
			initMembers();
			KEY = _key;
			mStatisticProvider = StatisticProvider.getInstance();

			mKeyAltitude  = StatisticValueAltitude.KEY;
			mKeyDistance = StatisticValueDistanceStart.KEY;
						
			if(KEY < mKeyAltitude)
			{
				Log.logError("EEROR: StatisticValue has a dependence to another value but has a false position in the vector! : "
				             +NAME);
			}
		}

        /// <summary>
        /// The location argument is not used; only the deltas already stored in the two source
        /// values are read.
        /// </summary>
        public override void update(shared.valderen.location.ILocation _location, int state)
		{
			StatisticValueAltitude stv = (StatisticValueAltitude)mStatisticProvider.getStatistcValue(mKeyAltitude);
			mDeltaAltitude = stv.getDeltaAltitude();

			StatisticValueDistanceStart stv2 = (StatisticValueDistanceStart)mStatisticProvider.getStatistcValue(mKeyDistance);
			mDeltaDistance = stv2.getDeltaDistance();
			
			// Updates with a missing delta leave the previous slope in place.
			if(mDeltaAltitude == -3e+06 || mDeltaDistance == -3e+06)
				return;
			
			// Zero altitude or distance change gives zero slope without notifying listeners.
			if(mDeltaAltitude == 0 || mDeltaDistance == 0)
			{
				mSlope = 0;
				return;
			}
			else
			{
				mK = mDeltaAltitude/mDeltaDistance;
				// For example, a 5 m rise over 100 m gives k 0.05, an arctangent of about 2.86
				// degrees, truncated to 2.
				mSlope = (int)(MathUtil.atan(mK) * 180.0 / System.Math.PI);
				
				valueChanged();
			}
		}
		
		public override string getFromatedValue()
		{
			return StringJava.valueOf(mSlope);
		}
		public override int getIntValue()
		{
			return mSlope;
		}
		/// <summary>
		/// Always 0; the slope is exposed only as an integer and as text.
		/// </summary>
		public override float getFloatValue()
		{
			return 0.0f;
		}
	}
}
