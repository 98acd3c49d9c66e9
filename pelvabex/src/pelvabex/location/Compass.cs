namespace pelvabex.location
{
	using ILocation = shared.valderen.location.ILocation;
	using Orientation = javax.microedition.location.Orientation;

	/// <summary>
	/// Headings and map orientation. The course comes from the GPS fixes (evalCompass): the raw
	/// course of the last fix with speed, a slower one and a very slow one (the direction pointer's
	/// "sensible", "träge" and "sehr träge"); the geomagnetic heading comes from a magnetic sensor,
	/// where the device has one. The map shows one of four quarter turns (Desktop = north up, E, S,
	/// W = that point up); in orientation mode 1 the map turns with the heading instead
	/// (getRotationAngle).
	/// </summary>
	public class Compass
	{
		public const int Desktop = 4;
		public const int E = 5;
		public const int S = 6;
		public const int W = 7;

		/// <summary>
		/// Below this speed (m/s) a fix's course is not taken.
		/// </summary>
		public const float MIN_SPEED = 0.5f;

		public static string[] POINTS = { "N", "O", "S", "W" };

		public static int mOrientation = Desktop;

		/// <summary>
		/// 0: the map keeps its quarter turn; 1: the map turns with the heading.
		/// </summary>
		public static int mOrientationMode = 0;

		/// <summary>
		/// The geomagnetic heading is in use (only where a sensor exists).
		/// </summary>
		public static bool mGeomagnetic = false;

		/// <summary>
		/// Fixes with speed in a row; 0 while standing.
		/// </summary>
		public static int mHasSpeed = 0;

		public static bool mEnabled = false;
		public static bool mOrientationAlways = false;

		public static int mDirectCourse = -1;
		public static int mCourse = -1;
		public static int mCompass = -1;
		public static int mGeomagneticAngle = -1;

		/// <summary>
		/// 0 not probed yet, 1 a sensor answers, -1 none.
		/// </summary>
		private static int mSensor = 0;

		public static int getOrientation()
		{
			return mOrientation;
		}

		public static void setOrientation(int orientation)
		{
			if (orientation >= Desktop && orientation <= W)
				mOrientation = orientation;
		}

		/// <summary>
		/// With this on, every fix with speed turns the map to the quarter its course lies in.
		/// </summary>
		public static void setOrientationAlways(bool always)
		{
			mOrientationAlways = always;
			if (!always)
				mOrientation = Desktop;
		}

		public static void enableCompass(bool enable)
		{
			mEnabled = enable;
		}

		public static bool shouldRotateMap()
		{
			return mOrientationMode != 0;
		}

		public static void setShouldRotateMap(bool rotate)
		{
			mOrientationMode = rotate ? 1 : 0;
		}

		/// <summary>
		/// Takes the course of a fix. A fix without speed (or slower than MIN_SPEED) leaves the
		/// courses and counts as standing.
		/// </summary>
		public static void evalCompass(ILocation location)
		{
			if (location == null)
				return;
			float speed = location.getSpeed();
			float course = location.getCourse();
			if (float.IsNaN(speed) || speed < MIN_SPEED || float.IsNaN(course) || course < 0 || course > 360)
			{
				mHasSpeed = 0;
				return;
			}
			if (mHasSpeed < int.MaxValue)
				mHasSpeed++;
			int c = ((int) course) % 360;
			mDirectCourse = c;
			mCourse = mCourse < 0 ? c : approach(mCourse, c, 2);
			mCompass = mCompass < 0 ? c : approach(mCompass, c, 4);
			if (mOrientationAlways && mEnabled)
				mOrientation = Desktop + ((c + 45) % 360) / 90;
		}

		/// <summary>
		/// Moves the angle from by 1/divisor of the shortest turn towards to.
		/// </summary>
		private static int approach(int from, int to, int divisor)
		{
			return (int) ((from + minRotAngle(from, to) / divisor + 360) % 360);
		}

		/// <summary>
		/// The shortest turn from start to end in degrees, -180 to 180 (positive clockwise).
		/// </summary>
		public static float minRotAngle(int start, int end)
		{
			int d = ((end - start) % 360 + 360) % 360;
			return d > 180 ? d - 360 : d;
		}

		/// <summary>
		/// An angle of the map (0 = north) as seen on the screen in the current quarter turn; -1
		/// stays -1.
		/// </summary>
		public static int getOrientationAngle(int angle)
		{
			if (angle < 0)
				return angle;
			return ((angle - (mOrientation - Desktop) * 90) % 360 + 360) % 360;
		}

		/// <summary>
		/// The compass point shown at the screen side side (M.ORIENTATION_UP, _EAST, _DOWN, _WEST).
		/// </summary>
		public static string getOrientationPoint(int side)
		{
			return POINTS[((mOrientation - Desktop) + side) % 4];
		}

		public static int getDirectCourse()
		{
			return getOrientationAngle(mDirectCourse);
		}

		public static int getDirectCourseNoOffset()
		{
			return mDirectCourse;
		}

		public static int getCourse()
		{
			return getOrientationAngle(mCourse);
		}

		public static int getCompass()
		{
			return getOrientationAngle(mCompass);
		}

		public static int getGeomagnetic()
		{
			return getOrientationAngle(mGeomagneticAngle);
		}

		/// <summary>
		/// A heading is known: the compass is on, and the user moves or a magnetic sensor answers.
		/// </summary>
		public static bool hasCompass()
		{
			return mEnabled && ((mHasSpeed > 0 && mDirectCourse >= 0) || (mGeomagnetic && mGeomagneticAngle >= 0));
		}

		/// <summary>
		/// The geomagnetic heading is wanted and the device has a magnetic sensor.
		/// </summary>
		public static bool hasGeomagnetic()
		{
			return mGeomagnetic && hasSensor();
		}

		private static bool hasSensor()
		{
			if (mSensor == 0)
			{
				try
				{
					mSensor = Orientation.getOrientation() != null ? 1 : -1;
				}
				catch (System.Exception)
				{
					mSensor = -1;
				}
			}
			return mSensor > 0;
		}

		/// <summary>
		/// Uses the geomagnetic heading from now on, where the device has a sensor.
		/// </summary>
		public static void setGeomagnetic(bool use)
		{
			mGeomagnetic = use && hasSensor();
			if (!mGeomagnetic)
				mGeomagneticAngle = -1;
		}

		/// <summary>
		/// The sensor's azimuth in degrees.
		/// </summary>
		public static void setGeomagnetic(float azimuth)
		{
			if (!float.IsNaN(azimuth))
				mGeomagneticAngle = (((int) azimuth) % 360 + 360) % 360;
		}

		/// <summary>
		/// The rotation the map should have: 0 while the map does not turn with the heading;
		/// otherwise the track's angle where one is followed, else the geomagnetic heading while
		/// standing, else the course. A change of less than minDelta degrees keeps current, and so
		/// does an unknown heading.
		/// </summary>
		public static int getRotationAngle(int minDelta, int current, int trackAngle)
		{
			if (mOrientationMode == 0)
				return 0;
			int heading = trackAngle;
			if (heading < 0)
			{
				if (mGeomagnetic && mHasSpeed == 0 && mGeomagneticAngle >= 0)
					heading = mGeomagneticAngle;
				else if (mHasSpeed > 0)
					heading = mCourse;
			}
			if (heading < 0)
				return current;
			if (System.Math.Abs(minRotAngle(current, heading)) < minDelta)
				return current;
			return heading % 360;
		}
	}
}
