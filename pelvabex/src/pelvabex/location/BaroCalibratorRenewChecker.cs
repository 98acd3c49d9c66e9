using shared.valderen.filter;
using System;
using java.lang;


namespace pelvabex.location
{
	/**
	 * This class checks if an valid offset is off and if it's necessary to renew the offset
	 */
	public class BaroCalibratorRenewChecker : ObjectJava
	{

		public int counterPointsGpsVsBaro;
		public int numberOfPointsForFilter;
		public int maxSquaredAltDiff;
		public int requiredGpsQuality;
		public long checkTimeInterval;
		public long startTime;


		public WeightedAverageFilter correctedBaroAltitudeSum;
		public WeightedAverageFilter gpsAltitudeSum;

		/**
		* @param numberOfFilterPoints             points in testlist for filter to check valid renew
		* @param TimeInterval                         time between checks
		* @param maxAltDiff                          max diff^2 in alt calculations to request renew
		* @param requiredGpsQuality      gps quality required to check for renew
		*/
		public BaroCalibratorRenewChecker(int numberOfFilterPoints, long TimeInterval, int maxAltDiff, int requiredGpsQuality) {
			numberOfPointsForFilter = numberOfFilterPoints;
			checkTimeInterval = TimeInterval;
			maxSquaredAltDiff = maxAltDiff;
			// Starting one interval back allows the very first call to check at once.
			startTime = SystemJava.currentTimeMillis() - TimeInterval;
			correctedBaroAltitudeSum = new WeightedAverageFilter(numberOfFilterPoints);
			gpsAltitudeSum = new WeightedAverageFilter(numberOfFilterPoints);
			this.requiredGpsQuality = requiredGpsQuality;
			counterPointsGpsVsBaro = 0;
		}

		/**
		* @param gpsAltitude                             current gps altitude
		*@param correctedBaroAltitude    baro altitude with old offset
		*@param gpsQuality                               current gps quality (higher is better)
		*@param offsetObject                             current offset object
		* @return true if the offset should be renewed
		*/
		public virtual bool check(int gpsAltitude, int correctedBaroAltitude,int gpsQuality, BaroCalibratorOffsetObject offsetObject ) {
			if ( (SystemJava.currentTimeMillis() - startTime) >= checkTimeInterval && gpsQuality >= requiredGpsQuality ) {
				
				int filteredBaroAlt = correctedBaroAltitudeSum.filterValue(correctedBaroAltitude, 1);
				
				int storedOffsetsGpsDiff = offsetObject.getGpsDiff();
				
				// The stored GPS-versus-model difference is added, so GPS altitude is compared on
				// the model scale of the calibrated barometer.
				int filteredGpsAlt = gpsAltitudeSum.filterValue(gpsAltitude + storedOffsetsGpsDiff, 1);
				
				counterPointsGpsVsBaro++;

				// The test runs once per full batch; the filters are not reset, so each average
				// still carries earlier points.
				if (counterPointsGpsVsBaro == numberOfPointsForFilter) {    // nach jeweils numberOfPointsForFilter Punkten wird auf gültigkeit geprüft
					
					// same number of points has recorded since last offset change ->  could indicate an invalid offset
					counterPointsGpsVsBaro = 0;
					startTime = SystemJava.currentTimeMillis();
					// The difference is squared to compare its size without regard to sign; with
					// the default limit of 2500, a 50 m gap triggers a renew.
					if ((filteredBaroAlt - filteredGpsAlt) * (filteredBaroAlt - filteredGpsAlt) >= maxSquaredAltDiff) {
						return true;
					}
				}
			}
			return false;
		}
		
	}
}
