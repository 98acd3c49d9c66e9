// Stands in for the JSR-179 criteria a location provider is chosen by; on a desktop computer
// no provider exists (see LocationProvider), so they only hold what the caller asks for.
namespace javax.microedition.location
{
	public class Criteria
	{
		public const int POWER_USAGE_LOW = 1;

		private bool mCostAllowed = true;
		private bool mSpeedAndCourseRequired;
		private bool mAltitudeRequired;
		private int mPreferredPowerConsumption;

		public void setCostAllowed(bool costAllowed)
		{
			mCostAllowed = costAllowed;
		}

		public void setSpeedAndCourseRequired(bool speedAndCourseRequired)
		{
			mSpeedAndCourseRequired = speedAndCourseRequired;
		}

		public void setAltitudeRequired(bool altitudeRequired)
		{
			mAltitudeRequired = altitudeRequired;
		}

		public void setPreferredPowerConsumption(int level)
		{
			mPreferredPowerConsumption = level;
		}
	}
}
