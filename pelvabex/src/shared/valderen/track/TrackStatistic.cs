/*
 * Computes summary statistics for a track: duration, length, altitude gain and loss, speeds, heart
 * rate, calories and the point matching a given coordinate. Some values are read from the track's
 * point list on demand. Length and altitude totals instead accumulate step by step through
 * addLength and addGainLossAltitude as points are added, plus temporary offsets for a coordinate
 * not yet stored. Speed series and the maximum speed both come from calcSpeedValuesFiltered, which
 * turns cumulative distance over an adaptive window into km/h and smooths it. Duration and maximum
 * speed are cached in fields; the length point and nearest point index are cached on the Track
 * itself.
 */
using TrackUtil = pelvabex.track.TrackUtil;
using Tuple2f = pelvabex.track.Tuple2f;
namespace shared.valderen.track
{
	using java.lang;
	using Coordinate = shared.valderen.location.Coordinate;
	using shared.valderen.filter;
	using shared.valderen.location;
	using shared.valderen.util;

	public class TrackStatistic : ObjectJava
	{
		public static long MinTimeDistanceForMaxSpeedCalculationMs = 6000;

		public static long MaxSpeedCalculationOffsetFromTrackStartSeconds = 10;

		/// <summary>
		/// Cached maximum speed from calcTrackMaxSpeed, in tenths of km/h; zero means not computed
		/// yet.
		/// </summary>
		public float mMaxSpeedSaved = 0;

		public Track mTrack;
		public float mAltitude;
		public float mAltitudeGain;
		public float mAltitudeLoss;
		public float mTrackLength;
		public float mPreAltitude;
		public long mTimeGain;
		public long mTimeLoss;
		/// <summary>
		/// The three offset fields hold the change from the last stored point to a pending
		/// coordinate. addTemporaryAltitudeLengthOffset replaces them on each call rather than
		/// adding to them, and the add methods reset them to zero.
		/// </summary>
		public float mAltitudeGainOffset;
		public float mAltitudeLossOffset;
		public float mTrackLengthOffset;
		/// <summary>
		/// Stored point where the current climbing or descending stretch began; when one is set,
		/// the other is reset to null.
		/// </summary>
		public TrackPoint prev_pointGain;
		public TrackPoint prev_pointLoss;
		public int mTrackDurationSeconds;
		public long mTrackDurationSeconds_CalculationEndTimeStamp;
		/// <summary>
		/// Stretch start whose elapsed time is held in mTimeGainOff or mTimeLossOff; it is shared
		/// by gain and loss.
		/// </summary>
		public TrackPoint mCalcPointRef;
		public long mTimeGainOff;
		public long mTimeLossOff;

		private void InitMembers()
		{
			prev_pointGain = null;
			prev_pointLoss = null;

			// Negative marks the duration as not computed, so getTrackDurationSeconds calculates
			// it on its first call.
			mTrackDurationSeconds = -1;
		}

		public TrackStatistic(Track track)
		{
			InitMembers();
			mTrack = track;
			mTrackDurationSeconds_CalculationEndTimeStamp = mTrack.getRecordingStartTimeStamp() / 1000;
		}

		////////////////////////////////////////////////////////////////////////////////
		public virtual long getTrackDurationSeconds()
		{
			// The stored base duration is computed only once; while recording, the live part is
			// added on every call below.
			if (mTrackDurationSeconds < 0)
			{
				long duratSecs = 0;
				if (mTrack.getTrackPointCount() > 1)
				{
					if (mTrack.mTrackData.mSegmentCounter >= 1)
					{ //track split in segments on pause & continue of track recording 
						int size = mTrack.mTrackData.mSegmentStartEndPoints.size();
						object[] elements = mTrack.mTrackData.mSegmentStartEndPoints.getAllElements();
						// The list holds start and end points in pairs; an odd trailing element is
						// ignored, and pairs with a zero or non-increasing timestamp add nothing.
						for (int i = 0; i + 1 < size; i += 2)
						{
							TrackPoint start = (TrackPoint) elements[i];
							TrackPoint end = (TrackPoint) elements[i + 1];
							if (end.mTimeStamp > start.mTimeStamp && end.mTimeStamp > 0 && start.mTimeStamp > 0)
							{
								duratSecs += (end.mTimeStamp - start.mTimeStamp);
								mTrackDurationSeconds_CalculationEndTimeStamp = end.mTimeStamp;
							}
						}
					}
					else
					{
						TrackPoint last = mTrack.getTrackPoint(mTrack.getTrackPointCount() - 1);
						TrackPoint first = mTrack.getTrackPoint(0);
						duratSecs = last.mTimeStamp - first.mTimeStamp;
						// Clamped so that out-of-order first and last timestamps give zero rather
						// than a negative duration.
						if (duratSecs < 0)
						{
							duratSecs = 0;
						}
						mTrackDurationSeconds_CalculationEndTimeStamp = last.mTimeStamp;
					}
				}
				mTrackDurationSeconds = (int) duratSecs;
			}

			if (mTrack.isRecordingTrack())
			{
				long recordingPausedTimeStamp = mTrack.getRecordingPausedTimeStamp() / 1000;
				// The live time runs up to the pause timestamp when paused and up to now
				// otherwise; both values are in seconds.
				long currentTime = recordingPausedTimeStamp > 0 ? recordingPausedTimeStamp : System.SystemJava.currentTimeMillis() / 1000;
				long diff = currentTime - mTrackDurationSeconds_CalculationEndTimeStamp;
				return mTrackDurationSeconds + diff - mTrack.getRecordingPauseDurationSeconds();
			}
			return mTrackDurationSeconds;
		}

		public virtual float getTrackAltitude()
		{
			return mAltitudeGain;
		}

		public virtual float getTrackAltitudeNegativ()
		{
			return mAltitudeLoss;
		}

		public virtual float getTrackLength()
		{
			return mTrackLength;
		}

		public virtual float getTrackSpeed(bool max)
		{
			float avgSpeed = 0;
			if (max)
			{
				return calcTrackMaxSpeed();
			}
			else if (getTrackDurationSeconds() > 0)
			{
				// Multiplying by 36 instead of 3.6 uses the same tenths-of-km/h scale as
				// calcTrackAvgSpeed and the cached maximum speed.
				avgSpeed = ((float) getTrackLength() / getTrackDurationSeconds()) * 36; //Remove 1000 (of km), 3600 (of seconds) and add 1 of meter
			}
			return avgSpeed;
		}

		public virtual float getHeartrate(bool max)
		{
			float heartRateAverage = 0;
			if (max)
			{
				foreach (TrackPoint point in mTrack.mTrackData.mPoints)
				{
					// The maximum covers every point, while the average below skips points whose
					// heart rate is zero, so gaps in the sensor data do not pull it down.
					heartRateAverage = (float) System.MathJava.max(point.mHeartRate, (double) heartRateAverage);
				}
			}
			else
			{
				int count = 0;
				foreach (TrackPoint point in mTrack.mTrackData.mPoints)
				{
					if (point.mHeartRate > 0)
					{
						heartRateAverage += point.mHeartRate;
						count++;
					}
				}

				if (count > 0)
				{
					heartRateAverage /= count;
				}
			}
			return heartRateAverage;
		}

		public virtual int getTrackCalories(ICalorieCalculator calorieCalculator)
		{
			// Points are fed to the calculator in track order; null points and points with a zero
			// timestamp are skipped. The result is whatever the calculator has accumulated by the
			// end.
			for (int i = 0; i < mTrack.getTrackPointCount(); i++)
			{
				TrackPoint point = mTrack.getTrackPoint(i);
				if (point != null)
				{
					long timeStamp = point.getTimeStamp();
					if (timeStamp != 0)
					{
						calorieCalculator.updateCalories(timeStamp, mTrack.getTrackPoint(i));
					}
				}
			}
			return calorieCalculator.getCurrentCalories();
		}

		public virtual int getTrackLength(Coordinate c)
		{
			TrackPoint p = getTrackLengthPoint(c);
			if (p != null)
			{
				return p.mTrackAltLength;
			}
			return 0;
		}

		/// <summary>
		/// Returns the cumulative length at the matching point and its seconds since the first
		/// smart track point, or null if either point is missing.
		/// </summary>
		public virtual int[] getTrackLengthTime(Coordinate c)
		{
			TrackPoint p = getTrackLengthPoint(c);
			if (p != null)
			{
				TrackPoint first = mTrack.getSmartTrackPoints().elementAt(0);
				if (first != null)
				{
					return new int[] {p.mTrackAltLength, (int)((p.getTimeStamp() - first.getTimeStamp()) / 1000)};
				}
			}
			return null;
		}

		public static float[] getTrackSpeedValues(VectorNS<TrackPoint> points)
		{
			float[] result = new float[points.size()];
			int[] maxSpeedFixComma10Value = new int[1];
			// Index 0 of the result stays 0, because calcSpeedValuesFiltered starts at index 1.
			calcSpeedValuesFiltered(points, result, maxSpeedFixComma10Value);
			return result;
		}

		public static float[] getTrackHeartrateValues(VectorNS<TrackPoint> points)
		{
			float[] result = new float[points.size()];
			if (points != null)
			{
				int count = 0;
				foreach (TrackPoint point in points)
				{
					// Copies heart rates index for index, so the array lines up with the speed
					// values from getTrackSpeedValues.
					result[count] = point.mHeartRate;
					count++;
				}
			}
			return result;
		}

		public virtual float getTrackCurrentSpeed(long[] last_time_stamp)
		{
			int size = mTrack.mTrackData.mPoints.size();
			object[] elements = mTrack.mTrackData.mPoints.getAllElements();
			int count = 1;
			float result = 0f;
			if (size > count + 1)
			{
				float distanceCounter = 0f;
				// With count 1 this runs once and compares the third-to-last and second-to-last
				// points; the newest point is not used. For size 10 it uses points 7 and 8.
				for (int i = size - 1 - count; i < size - 1; i++)
				{
					TrackPoint last_point = (TrackPoint) elements[i - 1];
					TrackPoint cur_point = (TrackPoint) elements[i];
					float timeDif = 0;
					if (!cur_point.isNewSegmentSeparator() && !last_point.isNewSegmentSeparator())
					{
						long last_timeStamp = last_point.getTimeStamp();
						long cur_timeStamp = cur_point.getTimeStamp();
						if (last_timeStamp != 0 && cur_timeStamp != 0)
						{
							timeDif = (cur_timeStamp - last_timeStamp) / 1000f;
						}
						if (timeDif > 0)
						{
							// The result is cumulative length per second and is not scaled to
							// km/h; the caller receives the timestamp of the point used through
							// last_time_stamp.
							float curSpeed = (cur_point.mTrackAltLength - last_point.mTrackAltLength) / timeDif;
							result += curSpeed;
							last_time_stamp[0] = cur_timeStamp;
							distanceCounter++;
						}
					}
				}
				if (distanceCounter > 0)
				{
					result /= distanceCounter;
				}
			}
			return result;
		}

		public virtual float calcTrackMaxSpeed()
		{
			// A stored maximum of zero cannot be told apart from "not computed", so a track whose
			// maximum really is zero is recalculated on every call.
			if (mMaxSpeedSaved != 0)
			{
				return mMaxSpeedSaved;
			}
			int[] maxSpeedFixComma10Value = new int[1];
			calcSpeedValuesFiltered(mTrack.mTrackData.mPoints, null, maxSpeedFixComma10Value);
			mMaxSpeedSaved = maxSpeedFixComma10Value[0];
			return maxSpeedFixComma10Value[0];
		}

		public virtual float calcTrackAvgSpeed()
		{
			int size = mTrack.mTrackData.mPoints.size();
			object[] elements = mTrack.mTrackData.mPoints.getAllElements();
			int count = 4;
			float length = 0f;
			float time = 0f;
			if (size > 1)
			{
				// Each step compares a point with the point four positions earlier. Spans that
				// touch a segment separator, or that last under one second, add neither length nor
				// time.
				for (int i = count + 1; i < size; i++)
				{
					TrackPoint last_point = (TrackPoint) elements[i - count];
					TrackPoint cur_point = (TrackPoint) elements[i];
					long timeDif = 0;
					if (!cur_point.isNewSegmentSeparator() && !last_point.isNewSegmentSeparator())
					{
						timeDif = (cur_point.getTimeStamp() - last_point.getTimeStamp()) / 1000;
					}
					if (timeDif > 0)
					{
						float curLength = cur_point.mTrackAltLength - last_point.mTrackAltLength;
						length += curLength;
						time += timeDif;
					}
				}
			}
			// The result is meters per second times 36, which is tenths of km/h. For example, 500
			// m over 100 s gives 180, meaning 18.0 km/h.
			return time > 0 ? (length / time) * 36 : 0f; //Remove 1000 (of km), 3600 (of seconds)
		}

		public virtual float getGainAltitudeWithOffset()
		{
			return mAltitudeGainOffset + mAltitudeGain;
		}

		public virtual float getLossAltitudeWithOffset()
		{
			return mAltitudeLossOffset + mAltitudeLoss;
		}

		public virtual void addTemporaryAltitudeLengthOffset(Coordinate c)
		{
			Coordinate last_point = mTrack.mTrackData.mPoints.lastElement();
			if (last_point != null)
			{
				// Without an altitude baseline the altitude change counts as zero and lands in the
				// loss branch as a zero offset.
				float newAltitudeDif = mPreAltitude != 0f ? c.getAltitude() - mPreAltitude : 0;
				float newTrackLengthDif = (float) c.distanceWithoutAltitude(last_point);

				if (newAltitudeDif > 0)
				{
					mAltitudeGainOffset = newAltitudeDif;
					mAltitudeLossOffset = 0;
				}
				else
				{
					mAltitudeLossOffset = newAltitudeDif * -1;
					mAltitudeGainOffset = 0;
				}
				mTrackLengthOffset = newTrackLengthDif;
			}
		}

		public virtual float getLengthWithOffset()
		{
			return mTrackLength + mTrackLengthOffset;
		}

		public virtual void addLength(float div)
		{
			// Once a length is committed, the pending offset no longer applies.
			mTrackLengthOffset = 0;
			mTrackLength += div;
		}

		public virtual void initGainLossAltitude(float alt)
		{
			// The baseline is set only while it is zero, so a true altitude of exactly 0 is
			// treated as no baseline.
			if (mPreAltitude == 0)
			{
				mPreAltitude = alt;
			}
		}

		public virtual long getTrackDurationSecondsLoss()
		{
			return (mTimeLoss + mTimeLossOff) / 1000;
		}

		public virtual long getTrackDurationSecondsGain()
		{
			return (mTimeGain + mTimeGainOff) / 1000;
		}

		public virtual void addGainLossAltitude(float alt, TrackPoint cur_point)
		{
			mAltitudeGainOffset = 0;
			mAltitudeLossOffset = 0;
			// The baseline moves to the new altitude on every call, so each call adds only the
			// change since the previous call.
			float dif = alt - mPreAltitude;
			mPreAltitude = alt;
			if (dif > 0)
			{
				mAltitudeGain += dif;
				// A climb that starts after a descent begins a new stretch at the last stored
				// point; a segment separator cannot start a stretch.
				if (prev_pointGain == null)
				{
					prev_pointGain = mTrack.mTrackData.mPoints.lastElement();
					if (prev_pointGain.isNewSegmentSeparator())
					{
						prev_pointGain = null;
					}
					prev_pointLoss = null;
				}
				if (prev_pointGain != null && cur_point != null)
				{
					// While the stretch is unchanged, mTimeGainOff holds its running elapsed time.
					// When a new stretch starts, the pending time of the previous gain stretch is
					// first added to mTimeGain. getTrackDurationSecondsGain adds both, so the
					// pending part is always counted.
					if (ReferenceEquals(mCalcPointRef, prev_pointGain))
					{
						mTimeGainOff = cur_point.getTimeStamp() - prev_pointGain.getTimeStamp();
					}
					else
					{
						mTimeGain += mTimeGainOff;
						mTimeGainOff = 0;
						mCalcPointRef = prev_pointGain;
					}
				}
			}
			else
			{
				// A zero difference counts as a descent of zero meters, but it can still start or
				// extend a loss stretch.
				mAltitudeLoss += dif * -1;
				if (prev_pointLoss == null && cur_point != null)
				{
					prev_pointLoss = mTrack.mTrackData.mPoints.lastElement();
					if (prev_pointLoss.isNewSegmentSeparator())
					{
						prev_pointLoss = null;
					}
					prev_pointGain = null;
				}
				if (prev_pointLoss != null && cur_point != null)
				{
					if (ReferenceEquals(mCalcPointRef, prev_pointLoss))
					{
						mTimeLossOff = cur_point.getTimeStamp() - prev_pointLoss.getTimeStamp();
					}
					else
					{
						mTimeLoss += mTimeLossOff;
						mTimeLossOff = 0;
						mCalcPointRef = prev_pointLoss;
					}
				}
			}
		}

		public virtual int calcTrackLength()
		{
			double result = 0.0;

			int size = mTrack.mTrackData.mPoints.size();
			object[] elements = mTrack.mTrackData.mPoints.getAllElements();
			if (size > 1)
			{
				for (int i = 1; i < size; i++)
				{
					TrackPoint lastCoordinate = (TrackPoint) elements[i - 1];
					TrackPoint currentCoordinate = (TrackPoint) elements[i];

					// Distances between all neighbouring points are summed in double precision and
					// truncated to whole units only at the end.
					double currentDistance = currentCoordinate.distance(lastCoordinate);

					result += currentDistance;
				}
			}

			return (int) result;
		}

		/// <summary>
		/// Sums only the rises along a profile where x is distance and y is altitude, up to
		/// distance Length. A rise that crosses Length is counted proportionally. Example: (0,100),
		/// (50,110), (100,130) with Length 75 gives 10 + 20·25/50 = 20.
		/// </summary>
		public static int calcAltitude(VectorNS<Tuple2f> simplify_points, float Length)
		{
			float result = 0f;
			int len = simplify_points.size();
			object[] elements = simplify_points.getAllElements();
			if (len > 0)
			{
				Tuple2f p_1 = (Tuple2f) elements[0];
				float currAlt = 0.0f;

				for (int j = 0; j < len; j++)
				{
					Tuple2f p_2 = (Tuple2f) elements[j];

					float altDif = p_2.y - p_1.y;
					float div = p_2.x - p_1.x;


					// A descent that crosses Length adds nothing, so the result is the gain
					// accumulated so far.
					if (p_2.x >= Length)
					{
						if (altDif > 0)
						{
							float calcDif = altDif / div;
							div = Length - p_1.x;
							altDif = calcDif * div;
						}
						if (altDif > 0)
						{
							result = currAlt + altDif;
						}
						else
						{
							result = currAlt;
						}
						break;
					}


					if (altDif > 0)
					{
						currAlt += altDif;
					}
					// If Length lies beyond the last point, the total gain of the whole profile is
					// returned.
					if (j == len - 1)
					{
						result = currAlt;
					}
					p_1 = p_2;
				}
			}
			return (int) result;
		}

		public virtual TrackPoint getTrackLengthPoint(Coordinate c)
		{
			TrackPoint result = null;

			// Recomputes only when nothing is cached or when the cached coordinate's hasDiv
			// reports true for c; otherwise it reuses the cached point. The point and coordinate
			// are stored on the Track, so the cache is shared through it.
			if (mTrack.mCurrentLengthTrackPoint == null || mTrack.mCurrentLengthCoordinate == null || mTrack.mCurrentLengthCoordinate.hasDiv(c))
			{
				result = getLengthPoint(c);
				mTrack.mCurrentLengthTrackPoint = result;
				mTrack.mCurrentLengthCoordinate = c;
			}
			else
			{
				result = mTrack.mCurrentLengthTrackPoint;
			}
			return result;
		}

		public virtual TrackPoint getLengthPoint(Coordinate c)
		{
			// A direction point, when the track provides one, takes precedence over any
			// nearest-point search.
			TrackPoint res = mTrack.getDirectionPoint(); //Check if first point... force down to bottom of track.
			if (res != null)
			{
				return res;
			}
			VectorNS<TrackPoint> points = mTrack.getSmartTrackPoints();
			int nearestPoint = mTrack.getNearestDisplPoint();
			if (nearestPoint == -1)
			{
				// The index from the search is written back into the track data, so later calls
				// can reuse it through getNearestDisplPoint.
				nearestPoint = TrackUtil.getNearestPoint(c, points);
				mTrack.mTrackData.mNearestPoint = nearestPoint;
			}
			if (nearestPoint != -1 && points != null && points.size() > nearestPoint)
			{
				res = points.elementAt(nearestPoint);
			}
			return res;
		}

		public static int estimateOptimalSpeedAveragingWindow(VectorNS<TrackPoint> points)
		{
			// Returns how many points after index 1 are needed to cover 100 m of cumulative
			// length, scanning no further than index 19. Example: lengths 0, 40, 90, 120 at
			// indices 1 to 4 give 3. When the track has fewer than three points or never covers
			// 100 m, the default of 3 is used.
			int resInCaseOfUnknownEstimation = 3;
			int max = MathUtil.min(20, points.size());
			int spanDistance = 100; //0.1km distance to calculate speed values

			if (points.size() >= 3)
			{
				int loop_start = 1;
				TrackPoint start = points.elementAt(loop_start);
				for (int i = loop_start + 1; i < max; i++)
				{
					TrackPoint end = points.elementAt(i);
					if (end.mTrackAltLength - start.mTrackAltLength >= spanDistance)
					{
						return i - loop_start;
					}
				}
			}
			return resInCaseOfUnknownEstimation;
		}

		public static void calcSpeedValuesFiltered(VectorNS<TrackPoint> trackpoints, float[] speedValuesFiltered, int[] maxSpeedFixComma10Value)
		{
			int averagingWindowPoints = estimateOptimalSpeedAveragingWindow(trackpoints);
			// Allows 100 seconds per window point, so a window of 3 permits a span of up to 300
			// seconds before the fallback below applies.
			int timeSpanSeconds = 100 * averagingWindowPoints;
			object[] trackpointsArray = trackpoints.getAllElements();

			// The smoothing filter covers at least 5 samples.
			int filterWidth = MathUtil.max(5, averagingWindowPoints);
			int filterPower = 3;
			WeightedAverageFilterFloat weightedAverageFilter = new WeightedAverageFilterFloat(filterWidth, filterPower);

			float maxSpeedFilteredKMH = 0;
			int avgWindow_endPack = -1;

			int size = trackpoints.size();
			for (int i = 1; i < size; i++)
			{
				int endPackIndex = i + averagingWindowPoints;
				// Near the end of the list, or once a segment separator has been reached, the
				// window end stays fixed at that point while the start moves toward it.
				if (endPackIndex >= size)
				{
					avgWindow_endPack = size - 1;
				}
				if (avgWindow_endPack >= 0)
				{
					endPackIndex = avgWindow_endPack;
				}

				TrackPoint startPack = (TrackPoint) trackpointsArray[i];
				TrackPoint endPack = (TrackPoint) trackpointsArray[endPackIndex];

				// When the start reaches the fixed end, the filter is restarted and the fixed end
				// is cleared, so speeds from different sections are not smoothed together.
				if (ReferenceEquals(startPack, endPack))
				{
					weightedAverageFilter = new WeightedAverageFilterFloat(filterWidth, filterPower);
					avgWindow_endPack = -1;
				} //Nothing to do - reinitilize weightedAverageFilter.
				else
				{
					//Special handling for new section
					if (avgWindow_endPack == -1 && endPack.isNewSegmentSeparator())
					{
						avgWindow_endPack = endPackIndex;
					} //Run until this is first point in new section - no speed estimation possible because of missing gps signal

					long timeDiffSeconds = (endPack.getTimeStamp() - startPack.getTimeStamp()) / 1000;
					// If the span takes too long, only the next point is used instead, so a long
					// stop does not spread into a low average.
					if (avgWindow_endPack == -1 && timeDiffSeconds > timeSpanSeconds)
					{ //Should not happen, but can happen as fallback
						endPack = (TrackPoint) trackpointsArray[i + 1];
						timeDiffSeconds = (endPack.getTimeStamp() - startPack.getTimeStamp()) / 1000;
					}

					int lengthMeterDiff = endPack.mTrackAltLength - startPack.mTrackAltLength;
					float speedKMH;
					if (timeDiffSeconds >= 1)
					{
						// Length in meters over seconds, times 3.6, gives km/h. For example, 50 m
						// in 10 s is 18 km/h.
						speedKMH = ((float) lengthMeterDiff / timeDiffSeconds) * 3.6f; //Remove 1000 (of km), add (3600 / 1000 => 3.6f) (of hours) and add 1 of meter
					}
					else
					{
						speedKMH = 0;
					}
					float curFilteredSpeedKMH = weightedAverageFilter.filterValue(speedKMH, 1);

					if (curFilteredSpeedKMH > maxSpeedFilteredKMH)
					{
						maxSpeedFilteredKMH = curFilteredSpeedKMH;
					}
					if (speedValuesFiltered != null)
					{
						speedValuesFiltered[i] = curFilteredSpeedKMH;
					}
				}
			}
			// The maximum of the smoothed values is returned in tenths of km/h, truncated to an
			// integer, through the one-element array.
			maxSpeedFixComma10Value[0] = (int) (maxSpeedFilteredKMH * 10);
		}
	}
}
