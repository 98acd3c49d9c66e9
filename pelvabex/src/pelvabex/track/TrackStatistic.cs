using java.lang;
using pelvabex.location;
using pelvabex.statistic.calories;
using pelvabex.track;
using pelvabex.util;

namespace pelvabex.track {
	public class TrackStatistic : ObjectJava {
		public static long MinTimeDistanceForMaxSpeedCalculationMs = 6000;
		// used by calcTrackMaxSpeed to skip lengeth calculation for the first few seconds of the track.
		public static long MaxSpeedCalculationOffsetFromTrackStartSeconds = 10; // skip first 10 seconds, since they can be inaccurate due to fix requirements
		public Track mTrack;
		public float mAltitude;
		public float mAltitudeGain;
		public float mAltitudeLoss;
		public float mTrackLength;
		// temporary stats used in addTemporaryAltitudeLengthOffset
		public float mPreAltitude;
		public float mAltitudeGainOffset;
		public float mAltitudeLossOffset;
		public float mTrackLengthOffset;
		
		// caluclation cache times.
		public int mTrackDurationSeconds = -1;
		public long mTrackDurationSeconds_CalculationEndTimeStamp = 0; // time when we last did track duration performance intensive calculation, used to simply recalculation of current track duration time.

		public TrackStatistic(Track track) {
			initMembers();
			this.mTrack = track;
			this.mTrackDurationSeconds_CalculationEndTimeStamp = (mTrack.getRecordingStartTimeStamp() / 1000);
		}

		private void initMembers() {
			mTrackDurationSeconds = -1;
		}

		/// <summary>
		/// Returns whole seconds, built from segment start/end timestamp pairs on first call and
		/// cached in mTrackDurationSeconds until that is reset below zero.
		/// </summary>
		public virtual long getTrackDurationSeconds() {
			if (mTrackDurationSeconds < 0) {
				long time = 0;
				if (mTrack.getTrackPointCount()>1) {
					if (mTrack.mTrackData.mSegmentCounter >= 1) {
						// loop trough segment start and end points.
						int c3 = mTrack.mTrackData.mSegmentStartEndPoints.size();
								object[] arr3 = mTrack.mTrackData.mSegmentStartEndPoints.getAllElements();
						// Pairs are read as start,end at even/odd positions; an odd trailing
						// element is ignored, and pairs with a zero or non-increasing timestamp
						// add nothing.
						for (int i4 = 0; i4 + 1 < c3; i4 += 2) {
							TrackPoint tp_start = (TrackPoint)arr3[i4];
							TrackPoint tp_end = (TrackPoint)arr3[i4 + 1];
							if (tp_end.mTimeStamp > tp_start.mTimeStamp && tp_end.mTimeStamp > 0 && tp_start.mTimeStamp > 0) {
								time += tp_end.mTimeStamp - tp_start.mTimeStamp;
								// Remembers the end of the last counted pair so the recording
								// branch below only adds time after it.
								mTrackDurationSeconds_CalculationEndTimeStamp = tp_end.mTimeStamp;
							}
						}
					} else {
						TrackPoint tp = mTrack.getTrackPoint(mTrack.getTrackPointCount() - 1);
						TrackPoint tp1 = mTrack.getTrackPoint(0);
						// Without segments, duration is last minus first point timestamp, clamped
						// to zero if clocks run backwards.
						time = tp.mTimeStamp - tp1.mTimeStamp;
						if (time < 0) {
							time = 0;
						}
						mTrackDurationSeconds_CalculationEndTimeStamp = tp.mTimeStamp;
					}
				}
				mTrackDurationSeconds = (int)time;
			}
			// While recording, the cached value is extended to now (or to the pause start if
			// paused) and the accumulated pause time is subtracted.
			if (mTrack.isRecordingTrack()) {
				// recording..
				long paused_start = (mTrack.getRecordingPausedTimeStamp() /1000);
				// ok got to make sure we use the actual current time in seconds
				long currentTimeSeconds = (paused_start > 0 ? paused_start : (System.SystemJava.currentTimeMillis()) / 1000);
				long unacounted_time = currentTimeSeconds - mTrackDurationSeconds_CalculationEndTimeStamp;
				return mTrackDurationSeconds + unacounted_time - mTrack.getRecordingPauseDurationSeconds();
			}
			return mTrackDurationSeconds;
		}

		public virtual float getTrackAltitude() {
			return mAltitudeGain;
		}

		public virtual float getTrackAltitudeNegativ() {
			return mAltitudeLoss;
		}
        
		public virtual float getTrackLength() {
			return mTrackLength;
		}
        
		public virtual float getTrackSpeed(bool max) {
			float speed = 0f;
			if (max) {
				return calcTrackMaxSpeed();
			}
			float div = getTrackDurationSeconds();
			if (div > 0) {
				// Length divided by seconds, scaled by 36; for example 1000 over 100 s gives 360.
				// A zero duration returns 0.
				speed = ((float)getTrackLength() / getTrackDurationSeconds()) * 36f;
			}
			return speed;
		}

		public virtual int getTrackCalories(ICalorieCalculator calorieCalculator) {

			// calculate all track calories by calling the appropriate calorieCalculator method.
			for (int i1 = 0; i1 < mTrack.getTrackPointCount(); i1++) {
				TrackPoint tp = mTrack.getTrackPoint(i1);
				if (tp != null) {
					long tp_time_stamp = tp.getTimeStamp();
					if (tp_time_stamp != 0) {
						// Points with a zero timestamp are skipped so the calculator only sees
						// timed samples.
						calorieCalculator.updateCalories(tp_time_stamp, mTrack.getTrackPoint(i1));

					}
				}
			}
			return calorieCalculator.getCurrentCalories();
		}

		public virtual int getTrackLength(Coordinate c) {
			TrackPoint tp = getTrackLengthPoint(c);
			return tp != null ? tp.mTrackAltLength : 0;
		}

		public virtual int[] getTrackLengthTime(Coordinate c) {
			TrackPoint tp = getTrackLengthPoint(c);
			if (tp != null) {
				VectorNS<TrackPoint> smartPoints = mTrack.getSmartTrackPoints();
				TrackPoint tp_start = (TrackPoint)smartPoints.elementAt(0);
				if (tp_start != null) {
					// Second element is whole seconds from the first smart point to the matched
					// point, e.g. 90500 ms apart gives 90.
					return new int[]{tp.mTrackAltLength,(int)((tp.getTimeStamp()-tp_start.getTimeStamp ())/1000)};
				}
			}
			// Null when no point matches the coordinate or the first smart point is missing.
			return null;
		}

		/// <summary>
		/// return current speed in m/s, averaged over the last track points
		/// </summary>
		/// <returns></returns>
		public virtual float getTrackCurrentSpeed(long[] last_time_stamp) {
			// length of the track
			int size = mTrack.mTrackData.mPoints.size();
						object[] arr = mTrack.mTrackData.mPoints.getAllElements();
			int numOfPointsToCalcAverage = 1;
			float cur_speed = 0;
			// Needs at least three points because the loop reads arr[i1-1] for i1 = size-2.
			if (size > numOfPointsToCalcAverage + 1) {
				float videu_div = 0;
				// With one point to average, only the pair before the last point is used; the
				// newest point itself is not read.
				for (int i1 = size - 1 - numOfPointsToCalcAverage; i1 < size-1; i1++) {
					TrackPoint tp1 = (TrackPoint)arr[i1-1];
					TrackPoint tp2 = (TrackPoint)arr[i1];
					float diff_time_sec = 0;
					if (!tp2.isNewSegmentSeparator()  && !tp1.isNewSegmentSeparator()){
						// calc track speed :)
						
						long time_start = tp1.getTimeStamp();
						long time_current = tp2.getTimeStamp();
						if (time_start != 0 && time_current != 0) {
							diff_time_sec = ((float)(time_current - time_start) / 1000);
						}
						if (diff_time_sec > 0f) {
							// calc speed m/s
							float ps = (tp2.mTrackAltLength - tp1.mTrackAltLength) / diff_time_sec;
							cur_speed += ps;
							// Caller receives the timestamp of the newest point that contributed a
							// speed through this one-element array.
							last_time_stamp[0] = time_current;
							videu_div++;
						}
					}
				}
				// calc avg.
				if (videu_div > 0) {
					cur_speed /= videu_div;
				}
			}
			return cur_speed;
		}

		/// <summary>
		/// Calculates track max speed by going over track points and finding max speed.
		/// </summary>
		/// <returns></returns>
		public virtual float calcTrackMaxSpeed() {
			int size = mTrack.mTrackData.mPoints.size();
			object[] arr = mTrack.mTrackData.mPoints.getAllElements();
			float max_speed_ms = 0;
			// we need to skip first points since they could be inaccurate

			long track_duration = getTrackDurationSeconds ();
			// Start-up skipping only applies to tracks longer than ten times the offset, 100 s
			// with the default of 10.
			bool skip_first_points = (track_duration > 10*MaxSpeedCalculationOffsetFromTrackStartSeconds); // we allow some seconds in to track to contain wrong measurements
			// we calculate minimal track length required to get accurate speed  estimate.
			long track_duration_ms = track_duration*1000;
			// The minimum gap rule applies only to tracks over twice that gap, 12 s with the
			// default of 6000 ms.
			bool skip_spead_calculation_for_minimal_lengths = (track_duration_ms > 2*MinTimeDistanceForMaxSpeedCalculationMs);
			TrackPoint tp_previous=null;
			for (int i1 = 0; i1 < size; i1++) {
				TrackPoint curpt = (TrackPoint)arr[i1];
				if (tp_previous != null){
					long startTime = tp_previous.getTimeStamp();
					long curTime = curpt.getTimeStamp();
					if (curpt.isNewSegmentSeparator() || tp_previous.isNewSegmentSeparator () || startTime == 0 || curTime == 0){
						// this pair of track points contains invalid time measurement, we cannot calculate their speed
						tp_previous = null;
						continue;
					}
					long diffTimeMills = curTime - startTime;
					if (skip_first_points) {
						// tp_previous is kept, so gaps are measured from the first valid point
						// until one lies more than the offset past it; that point becomes the new
						// start.
						if (diffTimeMills <= MaxSpeedCalculationOffsetFromTrackStartSeconds*1000) {
							// we just skip the first MaxSpeedCalculationOffsetFromTrackStartSeconds beginning seconds since they can differ all over the place.
							continue;
						} else {
							// we need to start speed calculation from here on
							skip_first_points = false;
							tp_previous = curpt;
							continue;
						}
					}
					if (skip_spead_calculation_for_minimal_lengths) {
						if (diffTimeMills < MinTimeDistanceForMaxSpeedCalculationMs) {
							// tp_previous is kept, so short steps are accumulated until the gap
							// reaches the minimum, smoothing jittery fixes.
							continue;
						}
					}
					// if we get here we know we need to calculate real speed.
					if (diffTimeMills > 0f) {
						// calc speed m/s						
						float ps = ((float)(curpt.mTrackAltLength - tp_previous.mTrackAltLength) * 1000f) / diffTimeMills;
						if (max_speed_ms < ps) {
							max_speed_ms = ps;
						}
					}
				}
				tp_previous = curpt;
			}
			// Scaled by 36 like the other speed getters.
			return (float)(max_speed_ms * 36f);
		}

		/// <summary>
		/// Calculates track average speed, by dividing overall track length and track duration.
		/// </summary>
		/// <returns></returns>
		public virtual float calcTrackAvgSpeed() {
			int size = mTrack.mTrackData.mPoints.size();
			object[] arr = mTrack.mTrackData.mPoints.getAllElements();
			int sim = 4;
			float length_sum = 0f;
			float duration_sum_sec = 0;
			// to smooth out the values, we compare each point with the point 4 positions before it.
			if (size > 1) {
				// Each point is compared with the one four positions earlier; the loop begins at
				// 5, so index 0 is never a pair start.
				for (int i1 = sim + 1; i1 < size; i1++) {
					TrackPoint tp1 = (TrackPoint)arr[i1-sim];
					TrackPoint tp2 = (TrackPoint)arr[i1];
					long diff_time_sec = 0;
					if (!tp2.isNewSegmentSeparator()	&& !tp1.isNewSegmentSeparator()) {
							// Integer division truncates to whole seconds, so pairs under one
							// second apart are ignored.
							diff_time_sec = (tp2.getTimeStamp() - tp1.getTimeStamp()) / 1000;
					}
					if (diff_time_sec > 0) {
						float ps = tp2.mTrackAltLength - tp1.mTrackAltLength;
						length_sum += ps;
						duration_sum_sec += diff_time_sec;
					}
				}
			}
			return duration_sum_sec > 0 ? ((length_sum) / duration_sum_sec) * 36f : 0f;
		}

		public virtual float getGainAltitudeWithOffset() {
			return mAltitudeGainOffset + mAltitudeGain;
		}

		public virtual float getLossAltitudeWithOffset() {
			return mAltitudeLossOffset + mAltitudeLoss;
		}

		/// <summary>
		/// Offsets hold only the step from the last stored point to the live position, replacing
		/// earlier offsets rather than adding to them.
		/// </summary>
		public virtual void addTemporaryAltitudeLengthOffset(Coordinate c) {
			Coordinate lastCoordinate = mTrack.mTrackData.mPoints.lastElement();
			if (lastCoordinate != null) {
				// from here we calculate temporary record posiiton
				float diff_altitude = (float)((mPreAltitude != 0 ? c.getAltitude() - mPreAltitude : 0));
				float diff_length = (float)((c.distanceWithoutAltitude(lastCoordinate)));
				if (diff_altitude > 0) {
					mAltitudeGainOffset = diff_altitude;
					mAltitudeLossOffset = 0;
				} else {
					mAltitudeLossOffset = (diff_altitude * -1);
					mAltitudeGainOffset = 0;
				}
				mTrackLengthOffset = diff_length;
			}
		}

		public virtual float getLengthWithOffset() {
			return (mTrackLength + mTrackLengthOffset);
		}

		/// <summary>
		/// Committing a length clears the temporary offset so it is not counted twice.
		/// </summary>
		public virtual void addLength(float div) {
			mTrackLengthOffset = 0;
			mTrackLength += div;
		}

		public virtual void initGainLossAltitude(float alt) {
			if (mPreAltitude == 0) {
				mPreAltitude = alt;
			}
		}

		/// <summary>
		/// Clears both temporary offsets and moves the base altitude forward before adding the step
		/// to gain or loss.
		/// </summary>
		public virtual void addGainLossAltitude(float alt) {
			mAltitudeGainOffset = 0;
			mAltitudeLossOffset = 0;
			float diff = alt - mPreAltitude;
			mPreAltitude = alt;
			if (diff > 0) {
				mAltitudeGain += diff;
			} else {
				mAltitudeLoss += (diff * -1);
			}
		}

		public virtual int calcTrackLength() {
			double length = 0;
			int size = mTrack.mTrackData.mPoints.size();
						object[] arr = mTrack.mTrackData.mPoints.getAllElements();
			if (size>1){
				for (int i1 = 1; i1 < size; i1++) {
					TrackPoint tp1 = (TrackPoint)arr[i1 - 1];
					TrackPoint tp2 = (TrackPoint)arr[i1];
					double div = tp2.distance(tp1);
					length += div;
				}
			}
			return (int)length;
		}

		/// <summary>
		/// Sums rises along (x = distance, y = altitude) points up to Length, interpolating the
		/// last rise at Length; e.g. points (0,100),(100,120) with Length 50 give 10.
		/// </summary>
		public static int calcAltitude(VectorNS simplify_points, float Length) {
			float sum = 0;
			int size = simplify_points.size();
						object[] arr = simplify_points.getAllElements();
			if (size > 0) {
				Tuple2f tp1 = (Tuple2f)arr[0];
				float sim_summ = 0;
				for (int i1 = 0; i1 < size; i1++) {
					Tuple2f tp2 = (Tuple2f)arr[i1];
					float diff_y = (tp2.y - tp1.y);
					float diff_x = (tp2.x - tp1.x);
					// The first point at or past Length ends the sum; a drop there contributes
					// nothing.
					if (tp2.x >= Length) {
						// here we make hypotetic trackpoint when track suddenly ends on non existing track point...
						if (diff_y > 0) {
							// here we calculate how much altitude will we consume if we stop our track here.
							// => calc divisor
							float d = diff_y / diff_x;
							diff_x = Length - tp1.x;
							diff_y = d * diff_x;
						}
						if (diff_y > 0) {
							sum = sim_summ + diff_y;
							break;
						} else {
							sum = sim_summ;
							break;
						}
					} else {
						if (diff_y > 0) {
							sim_summ += diff_y;
						}
						if (i1 == size - 1) {
							sum = sim_summ;
						}
					}
					tp1 = tp2;
				}
			}
			return (int)sum;
		}

		/*
		 * lengthcoordinate returns TrackPoint so we can have time.
		 */
		public virtual TrackPoint getTrackLengthPoint(Coordinate c) {
			TrackPoint tp = null;
			if (mTrack.mCurrentLengthTrackPoint == null
				|| mTrack.mCurrentLengthCoordinate == null
					|| mTrack.mCurrentLengthCoordinate.hasDiv(c)) {
					tp = getLengthPoint(c);
					mTrack.mCurrentLengthTrackPoint = tp;
					mTrack.mCurrentLengthCoordinate = c;
			} else {
				tp = mTrack.mCurrentLengthTrackPoint;
			}
			return tp;
		}

		public virtual TrackPoint getLengthPoint(Coordinate c) {
			// A direction point, when present, takes precedence over nearest-point matching.
			TrackPoint tp = mTrack.getDirectionPoint();
			if (tp != null) {
				return tp;
			}
			VectorNS<TrackPoint> smartPoints = mTrack.getSmartTrackPoints();
			int nPoint = mTrack.getNearestDisplPoint();
			if (nPoint == -1) {
				// The nearest index is searched only when none is known, and is stored on the
				// track for later calls.
				nPoint = TrackUtil.getNearestPoint(c, smartPoints);
				mTrack.mTrackData.mNearestPoint = nPoint;
			}
			if (nPoint != -1 && smartPoints != null && smartPoints.size() > nPoint) {
				tp = smartPoints.elementAt(nPoint);
			}
			return tp;
		}
	}
}
