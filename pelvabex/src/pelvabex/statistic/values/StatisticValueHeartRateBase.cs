/*
 * Base for the heart-rate values. It passes a scale of 1 to the base class and supplies
 * getCurrentHeartRate(). That method asks the active heart-rate service and turns a missing
 * service or a negative reading into -1.
 */
using shared.valderen.lang;
using shared.valderen.services;
using platform.services;

namespace pelvabex.statistic.values
{
	public abstract class StatisticValueHeartRateBase : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = StringTable.mValueCurSpeed_Name;
		public static string DESCRIPTION = StringTable.mValueCurSpeed_Desc;

		protected StatisticValueHeartRateBase (
				int _key, string name, string description, string iconName, int category) :
			base (_key, name, description, 1, iconName, category)
		{
			KEY = _key;
		}
		
		public virtual int getCurrentHeartRate() {
			int hr = -1;
			IHeartRateService service = ServiceManager.me().getActiveHeartRateService();
			if (service != null) {
				int _hr = service.getCurrentHeartRate();
				if (_hr >= 0) {
					hr = _hr;
				}
			}
			return hr;
		}
	}
}
