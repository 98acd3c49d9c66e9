/*
 * Shows the compass course in degrees. The course is stored multiplied by SCALE (10), so the int
 * carries one extra digit. update reads Compass.getDirectCourse() on every call, ignoring location
 * and state, and always notifies. The constructor logs an error when its key is lower than the
 * pace value's key.
 */
using System;
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.filter;
using pelvabex.apps.common;
using pelvabex.location;

namespace pelvabex.statistic.values
{
	public class StatisticValueCompassAngle : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueCompAngle_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueCompAngle_Desc;
		
		public const  int SCALE = 10;
		
		public StatisticValueCompassAngle(int _key) : 
			base(_key, NAME , DESCRIPTION, SCALE, "statistic_speed.svg", 3)
		{
			KEY = _key;
			
			/** check dependences, but only for ascending vector entries */
			if (KEY < StatisticValuePace.KEY) {
				Log.logError("EEROR: StatisticValue has a dependence to another value but " +
						"has a false position in the vector! : " + NAME);
			}
		}
		
		public override System.String getFromatedValue() {
			// Integer division drops the extra digit, and 360 is subtracted once: a stored 3655
			// gives 365 and shows 5°, and exactly 3600 shows 0°. A quotient below 0, such as from
			// a stored -10, is reported as unknown.
			int grad = mUpdateValueInt / SCALE;
			if (grad > -1) {
				if (grad >= 360) {
					grad = grad - 360;
				}
				return System.Convert.ToString(grad) + "°";
			}	
			
			return UNKNOWN_VALUE_STRING;
		}
		
		public override void update(ILocation _location, int state) 
		{			
			int value = Compass.getDirectCourse() * SCALE;
			
			mUpdateValueInt = value;
			valueChanged();
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 20;
		}
	}
}
