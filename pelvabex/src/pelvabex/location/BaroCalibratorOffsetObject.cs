/*
 * Holds one barometer offset with the position, time and GPS difference it was measured at, and
 * decides how long it stays usable. loadFromStorage builds the object with its limits and restores
 * the saved fields, and setValidOffset replaces them. Validity comes from elapsed time and
 * horizontal distance measured against full and nearly-valid limits. The cached wrapper skips that
 * work for a limited number of calls after a VALID result, and the fields persist as one
 * semicolon-separated string under a single storage key.
 */
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using System;
using java.lang;


namespace pelvabex.location
{
	public class BaroCalibratorOffsetObject : ObjectJava
	{

		public const string PROPERTY_BAROCALIBRATION = "baroCalibration";
		public const int MAX_AMOUNT_CACHE = 10;

		//informations on last valid point
		public Coordinate lastValidCoord;
		public int lastValidOffset;
		public long creationTimestamp;
		/// <summary>
		/// Counts cached VALID answers; it is reset only by setValidOffset and at load, so after
		/// MAX_AMOUNT_CACHE cached answers every call recomputes until a new offset is set.
		/// </summary>
		public int cachedCounter;
		public enum Validity {VALID,ALMOSTINVALID,INVALID};
		public Validity isValid;
		public int lastGpsDiff;
		

		public int maxValidDistanceMeters;
		public long maxValidTimeMs;
		public int maxNearlyValidDistanceMeters;
		public long maxNearlyValidTimeMs;

		public string offsetDescription;
		public string statusDescription;

		internal BaroCalibratorOffsetObject() {
		}
		
		public virtual void setValidOffset(ILocation loc, int offset, int gpsDiff) {
			// Records the reference point, time and offset, marks it VALID and resets the cache
			// counter so the following validity checks can be answered from cache.
			this.lastValidCoord = loc.getLocation().cloneCoordinate();
			creationTimestamp = SystemJava.currentTimeMillis();
			lastValidOffset = offset;
			isValid = Validity.VALID;
			cachedCounter = 0;
			lastGpsDiff = gpsDiff;

			offsetDescription = "\n BaroOffset = " + offset + " m";
			statusDescription = "\n Offsetstatus: Gültig";
			

		}

		public virtual int getOffset() {
			
				return lastValidOffset;
			
		}
		
		public virtual int getGpsDiff() {
			return lastGpsDiff;
		}

		public virtual void saveToStorage(ItemStateStorage storage) {
			storage.setItemState(PROPERTY_BAROCALIBRATION, serialize());
		}

		public static BaroCalibratorOffsetObject loadFromStorage(ItemStateStorage storage, int maxValidDistanceMeters,
		long maxValidTimeMs, float nearlyValidRatio) {
			BaroCalibratorOffsetObject o = new BaroCalibratorOffsetObject();
				o.maxValidDistanceMeters = maxValidDistanceMeters;
				o.maxValidTimeMs = maxValidTimeMs;
				// With the defaults, 100,000 m and 72,000,000 ms times 0.8 give nearly-valid
				// limits of 80,000 m and 57,600,000 ms.
				o.maxNearlyValidDistanceMeters = (int) (maxValidDistanceMeters * nearlyValidRatio);
				o.maxNearlyValidTimeMs = (int) (maxValidTimeMs * nearlyValidRatio);
				o.cachedCounter = 0;
			string str = storage.getItemState(PROPERTY_BAROCALIBRATION);
			if (str != null) {
				o.deserialize(str);
			}

			// statusDescription changes on each full validity check; offsetDescription changes
			// only when setValidOffset stores a new offset.
			o.offsetDescription = "\n Offset Unavailable";
			o.statusDescription = "\n Status: Unavailable";

			return o;
		}



		public virtual Validity isOffsetValidForLocationCached(ILocation currentLocation) {
			if(isValid == Validity.VALID && cachedCounter < MAX_AMOUNT_CACHE) {
				cachedCounter++;
				return isValid;
				} else {
				isValid = isOffsetValidForLocation(currentLocation);
				return isValid;
			}

		}

		public virtual string getDescriptionString()
		{
			return offsetDescription + statusDescription;
		}


		/// <summary>
		/// Time beyond maxValidTimeMs, then distance beyond maxValidDistanceMeters, give INVALID;
		/// the nearly-valid limits then give ALMOSTINVALID. With defaults, 17 h and 10 km, or 10 h
		/// and 90 km, give ALMOSTINVALID; 21 h gives INVALID at any distance.
		/// </summary>
		public virtual Validity isOffsetValidForLocation(ILocation currentLocation) {
			// offset is valid iff we have an valid point
			if (lastValidCoord != null && creationTimestamp != 0) {
				
				long currentUptime = SystemJava.currentTimeMillis();

				Coordinate currentCoordinates =  currentLocation.getLocation();

				long timeDiff =  currentUptime -  creationTimestamp;
				//calculation via .distance is time consumptive
				double distance = currentCoordinates.distanceWithoutAltitude(lastValidCoord);
				if (timeDiff > maxValidTimeMs) {

					statusDescription = "\n Status: Ungültig: wird kalibriert";

					// not valid if time since last valid point > 20h
					return Validity.INVALID;
				}
				if (distance > maxValidDistanceMeters) {


					statusDescription = "\n Status: Ungültig: wird kalibriert";

					// not valid if distance since last valid point > 100 km
					return Validity.INVALID;
				}
				if (timeDiff > maxNearlyValidTimeMs) {


					statusDescription = "\n Status: Halbgültig: Wird kalibriert";

					// almost not valid if time since last valid point > 16h
					return Validity.ALMOSTINVALID;
				}
				if (distance > maxNearlyValidDistanceMeters) {

					statusDescription = "\n Status: Halbgültig: Wird kalibrier" ;

					// almost not valid if distance since last valid point > 80 km
					return Validity.ALMOSTINVALID;
				}

				statusDescription = "\n Status: Gültig";

				return Validity.VALID;
			}
			// Without a stored reference point and timestamp there is nothing to compare against.
			statusDescription = "\n Status: Ungültig: Wird kalibriert";
			return Validity.INVALID;
		}

		/// <summary>
		/// Writes latitude, longitude, altitude, offset, timestamp and GPS difference with no
		/// trailing separator. lastValidCoord must be set; addLocation calls setValidOffset before
		/// saving.
		/// </summary>
		public virtual string serialize() {

			string serializedObject = "";
			serializedObject = serializedObject + lastValidCoord.getLatitude() + ";"
			+ lastValidCoord.getLongitude() + ";"
			+ lastValidCoord.getAltitude() + ";";

			serializedObject = serializedObject + lastValidOffset + ";";
			serializedObject = serializedObject + creationTimestamp + ";";
			serializedObject = serializedObject + lastGpsDiff;

			return serializedObject;
		}

		/// <summary>
		/// Input with fewer than six fields leaves the object unchanged. Otherwise the first six
		/// are read in the order serialize writes them and passed positionally to the Coordinate
		/// constructor.
		/// </summary>
		public virtual void deserialize(string serializedObject) {

			string[] s = StringEx.split(serializedObject, ";");

			if (s.Length >= 6) {
				// just for extra-safety:
				double  lon = DoubleJava.parseDouble(s[0]);
				double  lat = DoubleJava.parseDouble(s[1]);
				float altfloat = FloatJava.parseFloat(s[2]);
				Float alt = (Float) altfloat;
				lastValidCoord = new shared.valderen.location.Coordinate(lon, lat, (float)alt);
				lastValidOffset = IntegerJava.parseInt(s[3]);
				creationTimestamp = Long.parseLong(s[4]);
				lastGpsDiff = IntegerJava.parseInt(s[5]);

				offsetDescription = "\n BaroOffset = " + lastValidOffset + " m";
				statusDescription = "\n Offsetstatus: Ungültig";
				
			}

		}

	}
}
