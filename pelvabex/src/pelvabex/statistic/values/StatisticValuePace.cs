/*
 * Derives the current pace from the speed value held by the statistic provider, as 3600 divided by
 * the speed. The result is stored times 1000, passed through a WeightedAverageFilter built with 3,
 * and formatted as minutes:seconds. The speed value is looked up in the constructor and again in
 * update if it was missing then; update returns quietly while it is still missing.
 */
using System;
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.filter;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	public class StatisticValuePace : AStatisticValue
	{

		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueCurPace_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueCurPace_Desc;
		
		public const int SCALE = 100;
		
		public AStatisticValue mSpeedValue;
		public float mCurrentGain;
		public WeightedAverageFilter mFilterTime;

		void initMembers() {
			mSpeedValue = null;
			mCurrentGain = UNDEFINED_FLOAT;
			mFilterTime = null;
		}

		public StatisticValuePace(int _key) : 
			base(_key, NAME , DESCRIPTION, SCALE, "statistic_speed.svg", 6)
		{
			initMembers();
			KEY = _key;
		
			/** check dependences, but only for ascending vector entries */
			if (KEY < KEY) {
				Log.logError("EEROR: StatisticValue has a dependence to another value but " +
						"has a false position in the vector! : " + NAME);
			} else {
				// The speed reference is cached here; if the provider does not yet hold it, update
				// retries the lookup.
				mSpeedValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueSpeed.KEY);
			}
			mFilterTime = new WeightedAverageFilter(3);
		}
		
		public override String getFromatedValue() {
			// mUpdateValueInt holds the pace times 1000, so 330000 is 330 seconds and shows as
			// 5:30, and 65000 shows as 1:05. A pace of zero or less is shown as unknown.
			int sekUnd = mUpdateValueInt / 1000;
			if(sekUnd > 0){
				int sek = (sekUnd % 60);
				String tmp = System.Convert.ToString(sek);
				String minText = sek < 10 ? "0" + tmp : tmp ;
				return System.Convert.ToString(sekUnd / 60) + ":" + minText;
			}	
			
			return UNKNOWN_VALUE_STRING;
		}
		
		public override void update(ILocation _location, int state) 
		{
			/** check dependences first */
			if (mSpeedValue == null) {	
				mSpeedValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueSpeed.KEY);
				if (mSpeedValue == null) {
					return;
				}
			}

			// A speed of 12 gives 3600 / 12 = 300, and a speed of 0 gives a pace of 0, which
			// displays as unknown. An invalid or negative speed keeps the previous mCurrentGain.
			if (mSpeedValue.isValid() && mSpeedValue.getFloatValue() > 0) {
				mCurrentGain = 1 / mSpeedValue.getFloatValue() * 3600;
			} else if (mSpeedValue.isValid() && mSpeedValue.getFloatValue() == 0) {
				mCurrentGain = 0;
			}
			
			// Scaled by 1000, as getFromatedValue reads it, before filtering. A NaN or too-large pace makes the int cast
			// undefined.
			int value = (int) (mCurrentGain * 1000);
			// Listeners see the filtered result rather than the raw scaled pace.
			this.mUpdateValueInt = mFilterTime.filterValue(value, 1);
			valueChanged();
			
		}
	}
}
