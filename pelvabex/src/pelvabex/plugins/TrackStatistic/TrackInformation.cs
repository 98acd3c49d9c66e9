/*
 * Caches length, altitude gain, minimum and maximum altitude, and duration for one Track, and
 * formats them as strings. update compares the track with the last one seen, its map descriptor
 * and mStatic to decide whether to reset and recompute. calcTrackInfo then reads the values from
 * the track's precomputed statistics while the track lock is held. With mStatic true, results are
 * reused until the track grows; otherwise they are recomputed on each call.
 */
using System;
using System.Text;
using pelvabex.track;
using pelvabex.util;
using pelvabex.location;
using pelvabex.lang;
using shared.valderen.location;
using shared.valderen.util;
using shared.valderen.track;

namespace pelvabex.plugins.TrackStatistic {
	/**
	 * A placeholder for current track statistics
	 */
	public class TrackInformation : java.lang.ObjectJava {
		public Track mLastTrack;
		public shared.valderen.map.IMapDescriptor mLastMapDescriptor;
		public int mLastTrackSize;

		/** specifies if wie are using a static (ActiveTrack) or recording track */
		public bool mStatic;

		public float mLength;
		public int mAltitude;
		public int mMaxAltitude;
		public int mMinAltitude;
		public int mDuration;

		public TrackInformation() {
			initMembers();
		}

		public virtual string getLength() {
			// Truncates to int, divides by 10, then divides by 100.0; for example, 12345 gives
			// 1234 and then 12.34.
			return java.lang.StringJava.valueOf((int)mLength / 10 / 100.0);
		}

		public static string getCurrentTimeString() {
			java.util.Calendar a = java.util.Calendar.getInstance();
			a.setTime(new java.util.Date());
			
			int h = a.@get(4);
			int m = a.@get(5);
			int s = a.@get(6);

			System.Text.StringBuilder b = new System.Text.StringBuilder();
			// Each field is zero-padded to two digits, giving an HH:MM:SS string.
			if (h < 10) {
				b.Append('0');
			}
			b.Append(java.lang.StringJava.valueOf(h));
			b.Append(':');
			if (m < 10) {
				b.Append('0');
			}
			b.Append(java.lang.StringJava.valueOf(m));
			b.Append(':');
			if (s < 10) {
				b.Append('0');
			}
			b.Append(java.lang.StringJava.valueOf(s));
			return b.ToString();
		}

		/// <summary>
		/// Splits mDuration seconds into hours, minutes and seconds. With hours the result is hh:mm
		/// plus "h", otherwise mm:ss. For example, 3725 gives "01:02h" and 125 gives "02:05".
		/// </summary>
		public virtual string getDuration() {
			int sec = mDuration;
			int hr = mDuration / 3600;
			sec -= hr * 3600;
			int min = sec / 60;
			sec -= min * 60;
			string unit = "";

			System.Text.StringBuilder a = new System.Text.StringBuilder();
			if (hr > 0) {
				if (hr < 10) {
					a.Append('0');
				}
				a.Append(java.lang.StringJava.valueOf(hr));
				a.Append(':');
				unit = "h";
			}
			if (min < 10) {
				a.Append('0');
			}
			a.Append(java.lang.StringJava.valueOf(min));

			if (hr == 0) {
				a.Append(':');
				if (sec < 10) {
					a.Append('0');
				}
				a.Append(java.lang.StringJava.valueOf(sec));
			}
			a.Append(unit);

			return a.ToString();
		}

		public virtual void update(Track track) {
			update(track, -1);
		}

		public virtual void update(Track track, int end_idx) {
			bool isReset = false;

			// A different track object, including a change to or from null, discards the cached
			// values.
			if (mLastTrack != track) {
				isReset = true;
				reset();
			}

			// A recording track also resets when its map descriptor changes.
			if (mStatic == false && track != null && mLastMapDescriptor != track.getMapDescriptor()) {
				isReset = true;
				reset();
			}

			// A static track that was already seen keeps its cache unless it has more than
			// mLastTrackSize + 1 points. With mLastTrackSize 9, a track of 10 points returns
			// early, while 11 points triggers a reset and recompute.
			if (isReset == false && mStatic == true) {
				if (mLastTrackSize < track.getTrackPointCount() - 1) {
					reset();
				} else {
					return;
				}
			}

			try {
				// The lock is released in finally even if calcTrackInfo throws; errors are only
				// logged.
				track.waitForlock();

				/* menge der track daten */
				calcTrackInfo(track, mLastTrackSize, end_idx);

				// Stores the last point index, capped at end_idx when a non-negative end index is
				// given.
				mLastTrackSize = track.getTrackPointCount() - 1;
				if (mLastTrackSize > end_idx && end_idx >= 0) {
					mLastTrackSize = end_idx;
				}
				mLastTrack = track;
				mLastMapDescriptor = track.getMapDescriptor();
			} catch (System.Exception e) {
				Log.logErrorNoUi("TrackInformation.update ", e);
			} finally {
				track.releaseLock();
			}
		}

		public virtual void reset() {
			mLastTrack = null;
			mLastMapDescriptor = null;
			mLastTrackSize = 0;
			mLength = 0;
			mAltitude = 0;
		}

		public virtual void calcTrackInfo(Track track, int start_idx, int end_idx) {
			VectorNS<TrackPoint> points = track.getTrackPoints();

			int a = track.getTrackPointCount();
			if (a > 0) {
				// The timestamp difference between the last and first points is divided by 1000,
				// and getDuration reads the result as seconds.
				mDuration = (int)((track.getTrackPoint(track.getTrackPointCount() - 1).getTimeStamp() - track.getTrackPoint(0).getTimeStamp()) / 1000);
			}

			VectorNS<Tuple2f> simplify_points;
			// A negative end_idx takes the whole-track totals. Otherwise length is measured up to
			// the point at end_idx, and altitude gain is recomputed for that length from the
			// simplified points.
			if (end_idx < 0) {
				simplify_points = track.mTrackData.mSimplifyPoints;

				mLength = track.mTrackStatistic.mTrackLength;
				mAltitude = (int)track.mTrackStatistic.mAltitudeGain;
			} else {
				simplify_points = track.mTrackData.mSimplifyPoints;

				mLength = track.mTrackStatistic.getTrackLength(points.elementAt(end_idx));
				mAltitude = shared.valderen.track.TrackStatistic.calcAltitude(simplify_points, mLength);
			}

			/* max altitude track point */
			if (track.mMaxAltTrackPoint != null && track.mMinAltTrackPoint != null) {
				// If either extreme point is missing, the min and max altitudes keep their earlier
				// values, because reset does not clear them.
				mMaxAltitude = (int)track.mMaxAltTrackPoint.getAltitude();
				mMinAltitude = (int)track.mMinAltTrackPoint.getAltitude();
			}
		}

		private void initMembers() {
			mStatic = false;
		}
	}
}
