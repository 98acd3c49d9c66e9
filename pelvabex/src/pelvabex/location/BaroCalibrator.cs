/*
 * Calibrates barometric altitudes against a terrain elevation model and keeps the resulting offset
 * between calls. Each location passes through adjustAltitude. It asks the
 * BaroCalibratorOffsetObject whether the stored offset still holds for this place and time, writes
 * the raw or offset-corrected barometer altitude into the coordinate, and appends diagnostic text
 * to the description. While the offset is invalid, nearly invalid or flagged for renewal,
 * good-quality fixes go to addLocation, which averages model, barometer and GPS altitudes over
 * five counted points and then stores and saves a new offset.
 */
using shared.valderen.elevation;
using shared.valderen.filter;
using shared.valderen.location;
using shared.valderen.elevation;
using shared.valderen.microedition.lcdui;
using pelvabex.util;
using System;
using java.lang;

namespace pelvabex.location
{
	public class BaroCalibrator : ObjectJava
	{

		public static long MAX_VALID_TIME_MS = 72000000L;
		public const int MAX_VALID_DISCTANCE_METERS = 100000;
		public static long MAX_GPSLEVEL_TIME_MS = 300000L;
		public const int NUMBER_OF_POINTS_FOR_FILTER = 5;
		/// <summary>
		/// 900,000 ms is 15 minutes between renewal checks; 2500 is 50 m squared, so a filtered
		/// disagreement of 50 m or more requests renewal.
		/// </summary>
		public static long MIN_TIME_NEXT_CHECK_MS = 900000L;
		public const float NEARLY_VALID_RATIO = 0.8f;
		public const int MAX_SQUARED_ALT_DIFF_GPS_BARO_M = 2500;


		public const int GPS_QUALITY_BEST = 4;
		public const int GPS_QUALITY_MEDIUM = 3;

		/// <summary>
		/// Threshold a fix's quality level must reach to feed calibration; lowered in
		/// adjustAltitude and restored to GPS_QUALITY_BEST when an offset is stored. The renew
		/// checker received a copy of this int at construction, so later changes here do not reach
		/// it.
		/// </summary>
		public int Required_Gps_Quality;

		public long startGpsCalibrationTime;

		public IElevationModel elevationModel;

		public WeightedAverageFilter baroAltitudeSum;
		public WeightedAverageFilter modelAltitudeSum;
		public WeightedAverageFilter gpsAltitudeSumForDiff;

		/// <summary>
		/// Static, so the point count and the renewal flag are shared by every instance;
		/// addLocation resets both once an offset is stored.
		/// </summary>
		public static int counterRecordedPoints = 0;
		public static bool renewOffsetRequest = false;

		public BaroCalibratorOffsetObject baroOffsetObject;
		public ItemStateStorage storage;

		public BaroCalibratorRenewChecker baroRenewChecker;


		public BaroCalibrator(IElevationModel elevationModel, ItemStateStorage storage) : this(elevationModel,storage
		, MAX_VALID_DISCTANCE_METERS, MAX_VALID_TIME_MS, NEARLY_VALID_RATIO)
		{
		}

		public BaroCalibrator(IElevationModel elevationModel, ItemStateStorage storage,
		int maxLocationDiffM, long maxTimeDiffForValidMs, float nearlyValidRatio) {


			this.elevationModel = elevationModel;
			baroAltitudeSum = new WeightedAverageFilter(NUMBER_OF_POINTS_FOR_FILTER);
			modelAltitudeSum = new WeightedAverageFilter(NUMBER_OF_POINTS_FOR_FILTER);
			gpsAltitudeSumForDiff = new WeightedAverageFilter(NUMBER_OF_POINTS_FOR_FILTER);
			this.storage = storage;
			baroOffsetObject = BaroCalibratorOffsetObject.loadFromStorage(storage, maxLocationDiffM,
			maxTimeDiffForValidMs, nearlyValidRatio);

			Required_Gps_Quality = GPS_QUALITY_BEST;

			baroRenewChecker = new BaroCalibratorRenewChecker(NUMBER_OF_POINTS_FOR_FILTER, MIN_TIME_NEXT_CHECK_MS, MAX_SQUARED_ALT_DIFF_GPS_BARO_M, Required_Gps_Quality);
		}

		/**
		* If there is a valid offset available, the barometer altitude of the location is calibrated.
		* @param location
		*/
		public virtual void adjustAltitude(ILocation location) {

			Coordinate coordinate = location.getLocation();
			Integer baroa = location.getBaroAltitude();
			if (baroa == null)
			return;
			int baroAltitude = (int) baroa;

			string locationDescriptionString = "";

			int altitude = baroAltitude;

			locationDescriptionString = "\n \n --- Barometer Test Infos ---- \n";
			if (location.getLocationMethod() == 131072) {
				locationDescriptionString += "\n GPS Höhe: ---";
			} else {
				locationDescriptionString = locationDescriptionString + "\n GPS Höhe: " + (int)coordinate.getAltitude();
			}

			// After a VALID result the offset object answers from its cached state for up to ten
			// calls before checking time and distance again.
			BaroCalibratorOffsetObject.Validity offsetValidity = baroOffsetObject.isOffsetValidForLocationCached(location);

			int locationQualityLevel = location.getQualityLevel();
			string tmpStr;
			if (offsetValidity == BaroCalibratorOffsetObject.Validity.VALID || offsetValidity == BaroCalibratorOffsetObject.Validity.ALMOSTINVALID) {
				//Calibrated altitude: anzeigen des baro-höhenwerts nach Addieren des gültigen Offsets

				int offset = baroOffsetObject.getOffset();
				int  calibratedAltitude = baroAltitude +  offset;

				if (offsetValidity == BaroCalibratorOffsetObject.Validity.VALID) {

					int unCalibratedAltitude = (int)coordinate.getAltitude();
					renewOffsetRequest = baroRenewChecker.check(unCalibratedAltitude, calibratedAltitude,locationQualityLevel, baroOffsetObject);
				}

				altitude = calibratedAltitude;
			}
			// A pending renewal request keeps calibration running while the offset is still VALID.
			// addLocation runs before setAltitude below, so it still reads the coordinate's GPS
			// altitude.
			if (offsetValidity == BaroCalibratorOffsetObject.Validity.ALMOSTINVALID || offsetValidity == BaroCalibratorOffsetObject.Validity.INVALID || renewOffsetRequest) {
				if (locationQualityLevel >= Required_Gps_Quality) {
					addLocation(location);
				}
				// Zero marks that no calibration period is running, so the first call only starts
				// the clock. A call more than 300,000 ms (five minutes) later lowers the
				// requirement from 4 to 3.
				if (startGpsCalibrationTime == 0) {
					startGpsCalibrationTime = SystemJava.currentTimeMillis();
				} else {
					if (SystemJava.currentTimeMillis() - startGpsCalibrationTime > MAX_GPSLEVEL_TIME_MS) {
						Required_Gps_Quality = GPS_QUALITY_MEDIUM; // lower gps level
					}
				}
			}


			coordinate.setAltitude(altitude);


			locationDescriptionString += "\n Höhe (Baro): " + (int)coordinate.getAltitude();
			LocationDescription ld = location.getDescription();
			tmpStr = ld.getDescriptionString();
			tmpStr += locationDescriptionString + baroOffsetObject.getDescriptionString();
			ld.setDescriptionString(tmpStr);

		}

		public virtual void addLocation(ILocation location) {

			Integer baroAltitude = location.getBaroAltitude();
			int locationAltitude = (int) location.getLocation().getAltitude();
			if (baroAltitude != null) {
				// check if there is useable height model info at this location
				int heightAltitude = getAltitudeFromHeightModel(location);

				// Any negative result, including the -1 for no usable model value, skips the point
				// without counting it.
				if (heightAltitude >= 0) {
					int modelAlt = modelAltitudeSum.filterValue(
					heightAltitude, 1);

					int baroAlt = baroAltitudeSum.filterValue(
					(int)     baroAltitude, 1);

					int gpsAltForDiff = gpsAltitudeSumForDiff.filterValue(
					locationAltitude, 1);



					counterRecordedPoints++;
					// counter is only incremented when it's a valid point

					if (counterRecordedPoints == NUMBER_OF_POINTS_FOR_FILTER) {

						// Example: filtered model 520 and barometer 480 give offset 40, so a later
						// barometer reading of 500 becomes 540. With filtered GPS 510 the stored
						// gpsDiff is 10, which the renew checker adds to GPS altitudes before
						// comparing.
						int offset = modelAlt - baroAlt;
						int gpsDiff = modelAlt - gpsAltForDiff;

						baroOffsetObject.setValidOffset(location, offset, gpsDiff);
						baroOffsetObject.saveToStorage(storage);

						// this should stop gps calibration
						startGpsCalibrationTime = 0L;
						Required_Gps_Quality = GPS_QUALITY_BEST;

						counterRecordedPoints = 0;
						renewOffsetRequest = false;

					}
				}
			}

		}


		/// <summary>
		/// Returns the model elevation only when the coordinate altitude is zero or below or the
		/// second model value is under 40. It returns -1 otherwise, when model or coordinate is
		/// null, or when the model call throws.
		/// </summary>
		public virtual int getAltitudeFromHeightModel(ILocation loc) {

			IElevationModel heightModel = elevationModel;
			Coordinate coordinate = loc.getLocation();
			if (heightModel != null &&  coordinate != null ) {


				try {
					int[] altitudeAndHeightDiff = heightModel.getElevationAndHeightDiff(coordinate);

					int altitude = altitudeAndHeightDiff[0];
					int heightDiff = altitudeAndHeightDiff[1];

					if ( coordinate.getAltitude() <= 0 || heightDiff < 40) {
						return altitude;
					}
				}
				catch ( System.Exception e ) {
					ExceptionEx.printStackTrace(e);
				}
			}


			return - 1;
		}
	}
}
