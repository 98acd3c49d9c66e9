/*
 * Holds a track's loaded points and the lists derived from them: the main point list, waypoints,
 * segment start/end markers, altitude profile samples and smart points. A load starts with
 * initAddQualifiedPoint, which resets the lists and filter state. It then calls addQualifiedPoint
 * once per incoming point, which sends command points to the markers, keeps waypoints apart, and
 * filters ordinary points by altitude jumps and speed before feeding length and altitude
 * statistics to the owning Track. The fields ctp, ptp, s_mean and the quantization sum carry state
 * from one call to the next. mirror reflects distances and times across the lists and inverts
 * navigation commands.
 */
using System;
using shared.valderen.mapobject;
using shared.valderen.mapobject.importer;
using shared.valderen.elevation;
using shared.valderen.langjava;
using shared.valderen.location;
using shared.valderen.log;
using shared.valderen.util;
using shared.valderen.track.cluster;
using shared.valderen.map;
using TrackUtil = pelvabex.track.TrackUtil;
using Tuple2f = pelvabex.track.Tuple2f;

	namespace shared.valderen.track
	{
/// <summary>
/// A TrackData object is an internal presentation of the track.
/// </summary>
		public class TrackData:java.lang.ObjectJava
		{
	/// <summary>
	/// True once addQualifiedPoint has seen its first point, which sets the segment counter to 1;
	/// initAddQualifiedPoint sets it back to 0.
	/// </summary>
	virtual public bool hasSegment()
	{
			return (mSegmentCounter != 0);
	}
			public int mType = 0;
			public TrackPoint mTopLeft = null;
			public TrackPoint mBottomRight = null;
			public MyHashtable mProperties = null;
			public VectorNS<TrackPoint> mPoints = new VectorNS<TrackPoint>();
			public TrackpointCluster mPointCluster = null;
			public VectorNS<TrackPoint> mWaypoints = new VectorNS<TrackPoint>();
			public VectorNS<Tuple2f> mSimplifyPoints = new VectorNS<Tuple2f>();
			public VectorNS<TrackPoint> mSegmentStartEndPoints = new VectorNS<TrackPoint>();
			public VectorNS<TrackPoint> mSmartPoints = null;
			public TrackpointCluster mSmartPointCluster = null;
			public int mSegmentCounter = 0;
			public int mSequenceCounter = 0;
			public int mErrorCounter = 0;
			public int mNativeSize = 0;
			public double mPs = 100;
			public int mNearestPoint = -1;
			public float mMinAlt = 0;
			public float mMaxAlt = 0;
			public Track mTrack = null;

			private void  initMembers()
			{
			}

			public TrackData(int type)
			{
				initMembers();
				// The corners start at latitude -89; hashCode treats a top-left latitude still at
				// -89 as unset and falls back to the first and last points.
				mTopLeft = new TrackPoint(new Coordinate("-89:00:00", "179:00:00"), null, null);
				mBottomRight = new TrackPoint(new Coordinate("89:00:00", "-179:00:00"), null, null);
				mType = type;
				mPs = 100;
			}

			public TrackData(Track track)
			{
				initMembers();
				mTopLeft = new TrackPoint(new Coordinate("-89:00:00", "179:00:00"), null, null);
				mBottomRight = new TrackPoint(new Coordinate("89:00:00", "-179:00:00"), null, null);
				mTrack = track;
				mPs = 100;
			}

			/// <summary>
			/// Multiplies the coordinates of the two corners, or of the first and last points when
			/// the top-left corner is unset, then XORs in the point count. Example: corners at (10,
			/// 20) and (11, 21) give 10*20*11*21 = 46200, and with 5 points 46200 ^ 5 = 46205.
			/// </summary>
			public override int hashCode()
			{
				TrackPoint start = null;
				TrackPoint end = null;
				int n = mPoints.size();
			
				if (mTopLeft != null && mBottomRight != null && mTopLeft.getLatitude() > - 89)
				{
					start = mTopLeft;
					end = mBottomRight;
				}
				else if (n > 0)
				{
					start = mPoints.elementAt(0);
					end = mPoints.elementAt(n - 1);
				}
			
				int code = 0;
				if (start != null && end != null)
				{
					code = (int) (start.getLatitude() * start.getLongitude() * end.getLatitude() * end.getLongitude());
				}
			
				code ^= n;
				return code;
			}

		    public override int GetHashCode()
		    {
                return hashCode();
		    }

			/// <summary>
			/// Each non-null list is handed to the elevation model on its own, as coordinates.
			/// </summary>
			virtual public void  adjustAltitude(IElevationModel model)
			{
				if (mPoints != null)
				{
					model.composePathElevations(mPoints.toType<Coordinate>());
				}
				if (mWaypoints != null)
				{
					model.composePathElevations(mWaypoints.toType<Coordinate>());
				}
				if (mSegmentStartEndPoints != null)
				{
					model.composePathElevations(mSegmentStartEndPoints.toType<Coordinate>());
				}
				if (mSmartPoints != null)
				{
					model.composePathElevations(mSmartPoints.toType<Coordinate>());
				}
			}

			/// <summary>
			/// Acts only when the point count equals range exactly, then gives every point the last
			/// point's altitude. For example, range 3 with altitudes 0, 0, 420 yields 420, 420,
			/// 420.
			/// </summary>
			virtual public void  adjustStartAltitude(int range)
			{
				int n = mPoints.size();
				if (n == range)
				{
					float startAltitude = mPoints.lastElement().getAltitude();
					for (int i = 0; i < n; i++)
					{
						(mPoints.elementAt(i)).setAltitude(startAltitude);
					}
				}
			}

			public TrackPoint ptp = null;
			public TrackPoint ctp = null;
			public TrackPoint mLastEndSegment = null;
			public TrackPoint mLastStartSegment = null;
			public static int DIS_ALT_6M = 36;

			/// <summary>
			/// Needs mTrack set, and initAddQualifiedPoint called first. Returns null when an
			/// altitude jump rejects the point. Otherwise it returns ptp, which moves to tp only
			/// for the very first plain point and for accepted ordinary points outside recording
			/// mode. Command points, waypoints, dropped points and recorded points therefore return
			/// the earlier ptp.
			/// </summary>
			public virtual TrackPoint addQualifiedPoint(TrackPoint tp, bool recording)
			{
				string description = mTrack.mTrackName;
				string infoDescriptin = mTrack.getPrintName();

				IMapDescriptor mapdescriptor = mTrack.mMapDescriptor;

				// add start track point
				if (mSegmentCounter == 0 && mPoints.size() == 0)
				{
					mSegmentCounter++;
					if (!tp.isNewTrackSeparator())
					{
						mLastEndSegment = new TrackPoint(tp, StringTable.mNavEnd + " " + infoDescriptin, description);
						mLastStartSegment = new TrackPoint(tp, StringTable.mNavStart + " " + infoDescriptin, description);

						mSegmentStartEndPoints.addElement(mLastStartSegment);
						mSegmentStartEndPoints.addElement(mLastEndSegment);
					}
				}

				if (tp.mMetaInfo != null)
				{
					TrackUtil.fillPixelPos(tp, mapdescriptor, mPixel_pos);
					int _mPointSize = mPoints.size();

					// Metadata without a command marks a waypoint: it goes only into mWaypoints,
					// never into mPoints or the statistics.
					if (tp.hasMetaInfoNoCommand())
					{
						mWaypoints.addElement(tp);
					}
					else
					{
						// End(1) und New Segmentseparator unterscheiden
						if (tp.isNewSegmentSeparator() && (mSegmentCounter > 0) && _mPointSize > 1)
						{
							TrackPoint temp_tp = mPoints.lastElement();
							if (!temp_tp.isNewSegmentSeparator())
							{
								mSegmentStartEndPoints.removeLast();
								TrackPoint _end = new TrackPoint(temp_tp, "End(" + mSegmentCounter + ")", description);
								mSegmentStartEndPoints.addElement(_end);
								mLastStartSegment = new TrackPoint(tp, "Start(" + (++mSegmentCounter) + ")", description);
								mLastEndSegment = new TrackPoint(tp, "End(" + mSegmentCounter + ")", description);
								mSegmentStartEndPoints.addElement(mLastStartSegment);
								mSegmentStartEndPoints.addElement(mLastEndSegment);
							}
						}
						else if (tp.isNewTrackSeparator())
						{
							TrackPoint temp_tp = mPoints.lastElement();

							string name = tp.getMetaInfoText();
							// The previous end marker takes the last real point's position and
							// time; the new markers are named from the separator's text.
							if (temp_tp != null && !temp_tp.isNewTrackSeparator())
							{
								mSegmentStartEndPoints.lastElement().setCoordinatesAndTime(temp_tp);
							}
							mLastStartSegment = new TrackPoint(tp, "Start(" + name + ")", description);
							mLastEndSegment = new TrackPoint(tp, "End(" + name + ")", description);
							mSegmentStartEndPoints.addElement(mLastStartSegment);
							mSegmentStartEndPoints.addElement(mLastEndSegment);
						}

						// Command points stay in mPoints and copy the previous point's track
						// distance, so they add no length.
						mPoints.addElement(tp);
						if (ctp != null)
						{
							tp.mTrackAltLength = ctp.mTrackAltLength;
						}
						ctp = tp;
					}
				}
				else if (ctp != null)
				{
					// Points for which tp.hasDiv(ctp) is false are dropped, and the earlier ptp is
					// returned.
					if (tp.hasDiv(ctp))
					{
						float alt = tp.getAltitude();

						// A zero altitude is replaced by the elevation model's value when the
						// track has a model.
						if (alt == 0 && mTrack.getModel() != null)
						{
							alt = mTrack.getModel().getElevation(tp);
							tp.setAltitude(alt);
						}

						float caalt = ctp.getAltitude();
						float length = (float)tp.distanceWithoutAltitude(ctp);
						float dalt = alt - caalt;
						float dquot = System.MathJava.abs(dalt / length); //Abs of Quotient of Altitude and length of distance

						// The time gap is used only when both stamps are positive and differ;
						// otherwise it is 1, so speed equals distance. Example: 50 m after 10 s
						// gives 5; without timestamps it gives 50.
						float timerange = (tp.mTimeStamp > 0.0f && ctp.mTimeStamp > 0.0f && tp.mTimeStamp != ctp.mTimeStamp) ? tp.mTimeStamp - ctp.mTimeStamp : 1.0f;
						float speed = length / timerange;
						// A point still at altitude 0 that differs from the previous one by more
						// than 100 m is rejected, for example previous 850 and now 0, giving dalt
						// -850. Accepted points don't reset the error counter. On the 101st
						// rejection the reference moves to this point so the filter can recover.
						if (alt == 0)
						{
							if (dalt > 100.0 || dalt < -100.0)
							{
								mErrorCounter++;
								if (mErrorCounter > 100)
								{
									ctp = tp;
									mErrorCounter = 0;
								}
								return null;
							}
						}
						// The reference moves even if the speed test below drops the point, so the
						// next step is measured from here.
						ctp = tp;
						// A point is kept when the track is handmade, the speed is under the
						// track's limit, or the step is short and untimed; anything else sets
						// mHasSpeedError and is dropped.
						if (
								(mTrack.mHandMade) || (speed < mTrack.mSpeedErr) ||
								(length < 10000 && tp.mTimeStamp <= 0)
						)
						{
							if (mHasSpeedError)
							{
								mHasSpeedError = false;
								// After dropped points, the length is measured from the last
								// stored point rather than from ctp, so the skipped stretch still
								// counts toward track length.
								length = (float)tp.distanceWithoutAltitude(mPoints.lastElement());
							}

							mTrack.mTrackStatistic.addLength(length);
							// Mean of the last four slope quotients plus 0.3, taken before this
							// point's quotient enters the ring. For example, 0.1, 0.2, 0.1, 0.0
							// gives 0.4.
							float sm = (s_mean[0] + s_mean[1] + s_mean[2] + s_mean[3]) / 4 + .3f;

							s_mean[(s_mean_counter++ % 4)] = dquot;
							// Climbs steeper than twice the horizontal distance stay out of the
							// altitude statistics; descents always pass, since dalt is then
							// negative.
							if (mTrack.mHandMade || dalt < length * 2)
							{
								mTrack.mTrackStatistic.initGainLossAltitude(alt);
								if (mSimplifyPoints.size() == 0)
								{
									mSimplifyPoints.addElement(
										new Tuple2f(mTrack.mTrackStatistic.mTrackLength, alt));
								}
								// From the fifth accepted point on, an altitude above 1 counts
								// only when its slope is below the recent mean and that mean is
								// under 2; handmade tracks skip this test.
								if (mTrack.mHandMade || (s_mean_counter > 4 && alt > 1 && sm < 2.0 && dquot < sm && dquot >= 0))
								{
									// Profile samples are added only when the track has no graph
									// info, once the summed altitude change passes 4 either way.
									// For example, changes of 1.5, 2 and 1 sum to 4.5, which adds
									// a sample and resets the sum.
									if (hasNoTrackInfo)
									{
										cur_quantization_alt += dalt;
										if (cur_quantization_alt > 4 || cur_quantization_alt < -4)
										{
											cur_quantization_alt = 0;
											mSimplifyPoints.addElement(
												new Tuple2f(mTrack.mTrackStatistic.mTrackLength, alt));

											mTrack.mTrackStatistic.addGainLossAltitude(alt, tp);
										}
									}
									// mMinAlt starts at 200000 from initAddQualifiedPoint, so the
									// first qualifying altitude replaces it.
									if (mMinAlt < 0f || mMinAlt > alt)
									{
										mMinAlt = alt;
										mTrack.mMinAltTrackPoint = tp;
									}
									if (mMaxAlt < alt)
									{
										mMaxAlt = alt;
										mTrack.mMaxAltTrackPoint = tp;
									}
								}
							}

							// write track pixel into data
							tp.mTrackAltLength = (int)mTrack.mTrackStatistic.mTrackLength;
							TrackUtil.fillPixelPos(tp, mapdescriptor, mPixel_pos);

							// Recording mode neither moves ptp nor minimizes, so every accepted
							// point is kept.
							if (recording)
							{
								mPoints.addElement(tp);
							}
							else
							{
								mPoints.addElement(tp);
								ptp = tp;

								// Once the track has over 300 points in all and minimizing is
								// allowed, TrackUtil.minimize may thin mPoints; a true result
								// marks the track minimized.
								if (mTrack.mMinimizedAllowed && mTrack.mAllPoints > 300 && TrackUtil.minimize(mPoints))
								{
									mTrack.mMinimized = true;
								}
							}

							// Always save the newest coordinates with time
							TrackPoint temp_ctp = mPoints.lastElement();
							// The open segment's end marker follows the last stored point, and its
							// start marker takes the first nonzero timestamp seen.
							if (mLastEndSegment != null)
							{
								mLastEndSegment.setCoordinatesAndTime(temp_ctp);
								if (mLastStartSegment.mTimeStamp == 0 && temp_ctp.mTimeStamp != 0)
								{
									mLastStartSegment.mTimeStamp = temp_ctp.mTimeStamp;
								}
							}
						}
						else
						{
							mHasSpeedError = true;
						}
					}
				}
				else
				{
					// The first plain point is stored unfiltered as the reference for later steps;
					// only handmade tracks seed min/max altitude from it.
					TrackUtil.fillPixelPos(tp, mapdescriptor, mPixel_pos);

					mPoints.addElement(tp);
					tp.mTrackAltLength = (int)mTrack.mTrackStatistic.mTrackLength;
					ctp = tp;
					ptp = tp;

					if (mTrack.mHandMade)
					{
						mMinAlt = tp.getAltitude();
						mMaxAlt = tp.getAltitude();
						mTrack.mMinAltTrackPoint = tp;
						mTrack.mMaxAltTrackPoint = tp;
					}
				}
				return ptp;
			}

			public bool mHasSpeedError = false;

			public bool hasNoTrackInfo = true;
			public float pre_quantization_alt = 0;
			public float cur_quantization_alt = 0;
			public float pre_alt = 0;
			/// <summary>
			/// Ring of the last four slope quotients, averaged into sm.
			/// </summary>
			public float[] s_mean = new float[4];
			public int s_mean_counter = 0;
			public int[] mPixel_pos = new int[2];

			/// <summary>
			/// Must run before a load. It resets the counters and replaces the point and marker
			/// lists. It also sets ptp to an empty point, so ptp is non-null from the start.
			/// Waypoints are cleared only when withWayPoints is true, and mSmartPoints are left as
			/// they are.
			/// </summary>
			public virtual void  initAddQualifiedPoint(bool withWayPoints)
			{
				mSegmentCounter = 0;
				mErrorCounter = 0;
				ptp = new TrackPoint();
				ctp = null;

				mPoints = new VectorNS<TrackPoint>();
				mPointCluster = null;

				if (withWayPoints)
				{
					mWaypoints = new VectorNS<TrackPoint>();
				}

				mSegmentStartEndPoints = new VectorNS<TrackPoint>();

				mProperties = new MyHashtable();
				mNearestPoint = - 1;

				// A graph with more than one entry counts as existing track info: the simplify
				// profile is then kept and no new profile samples are quantized.
				hasNoTrackInfo = (mTrack.mGraph.size() <= 1);

				mMinAlt = 200000; mMaxAlt = 0;

				pre_quantization_alt = 0;
				cur_quantization_alt = 0;
				s_mean = new float[4];
				s_mean_counter = 0;

				mPoints.clear();
				if (hasNoTrackInfo)
				{
					mSimplifyPoints.clear();
				}
			}
			
			/// <summary>
			/// Needs at least one point. Each point's distance becomes its distance from the far
			/// end, and its time is reflected between the first and last stamps, which are read
			/// before the reversal. Example: with length 1000 a point at 200 becomes 800, and
			/// stamps spanning 100 to 500 turn 150 into 450.
			/// </summary>
			public virtual void  mirrorPoints(VectorNS<TrackPoint> points)
			{
				int anz = points.size();
				object[] pts = points.getAllElements();
				int l = (int) mTrack.mTrackStatistic.getTrackLength();
				TrackPoint tp = (TrackPoint) pts[0];
				long t0 = tp.mTimeStamp;
				tp = (TrackPoint) pts[anz - 1];
				long t1 = tp.mTimeStamp;
				points.mirror();
				for (int i = 0; i < anz; i++)
				{
					tp = (TrackPoint) pts[i];
					tp.mTrackAltLength = l - tp.mTrackAltLength;
					tp.mTimeStamp = t0 + (t1 - tp.mTimeStamp);
				}
			}

			/// <summary>
			/// Unlike the other points, you can't truly mirror track points, since the direction they
			/// indicate is now flipped. So you have to actually create new track points that reverse the direction
			/// indication.  In addition, since "truing" is now deactivated, they have to be moved onto the track manually.
			/// </summary>
			public virtual void mirrorNavPoints(Track track)
			{
				PoiCollection pois = new PoiCollection();
				track.getPois(pois, false /* no track points included */, null /* no constraint about latitude and longitude used */);

				VectorNS<TrackPoi> navpois = new VectorNS<TrackPoi>();
				foreach (Poi poi in pois.getPois())
				{
					if (poi.getCategory() == OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory()
						&& poi is TrackPoi) 	// only track poi with nav info is allowed here!
					{
						navpois.addElement((TrackPoi)poi);
					}
				}

				// Each POI is inverted on its own; a failure is logged and the loop goes on with
				// the next one.
				foreach (TrackPoi poi in navpois)
				{
					try
					{
						poi.setNavCommandType(poi.getNavCommand().getNavCommandType().getInverted());
						track.addOrUpdatePoi(poi);
					}
					catch (Exception t)
					{
						ValderenLogger.error("mirrorNavPoint " + poi + " failed!", t);
					}
				}
			}

			
			/// <summary>
			/// Same reflection as mirrorPoints on the distance axis; for example, 250 on a 1000
			/// track becomes 750.
			/// </summary>
			public virtual void  mirrorTuple(VectorNS<Tuple2f> points)
			{
				int anz = points.size();
				object[] pts = points.getAllElements();
				int l = (int) mTrack.mTrackStatistic.getTrackLength();
				points.mirror();
				for (int i = 0; i < anz; i++)
				{
					Tuple2f tp = (Tuple2f) pts[i];
					tp.x = l - tp.x;
				}
			}
			
			public virtual void  mirrorStartEndPoints(VectorNS<TrackPoint> points)
			{
				// Elements come in start/end pairs, and a trailing odd element is left as is.
				// Coordinates don't move, so the former end position now carries the start label
				// and time.
				int anz = points.size();
				object[] pts = points.getAllElements();
				// Swaps meta info and timestamps within each start/end pair, so every segment
				// keeps its own labels.
				for (int i = 0; i < anz - 1; i += 2)
				{
					TrackPoint tp1 = (TrackPoint) pts[i];
					TrackPoint tp2 = (TrackPoint) pts[i + 1];
				
					TrackPointMetaInfo h1 = tp1.mMetaInfo;
					long t1 = tp1.mTimeStamp;
				
					tp1.mMetaInfo = tp2.mMetaInfo;
					tp1.mTimeStamp = tp2.mTimeStamp;
				
					tp2.mMetaInfo = h1;
					tp2.mTimeStamp = t1;
				
					pts[i] = tp2;
					pts[i + 1] = tp1;
				}
			}

			
			/// <summary>
			/// Lists with fewer than two elements are left alone; nav points are inverted on every
			/// call.
			/// </summary>
			public virtual void  mirror()
			{
				if (mPoints != null && mPoints.size() > 1)
				{
					mirrorPoints(mPoints);
				}
				mirrorNavPoints(mTrack);
				if (mSimplifyPoints != null && mSimplifyPoints.size() > 1)
				{
					mirrorTuple(mSimplifyPoints);
				}
				if (mSmartPoints != null && mSmartPoints.size() > 1)
				{
					mirrorPoints(mSmartPoints);
				}
				if (mSegmentStartEndPoints != null && mSegmentStartEndPoints.size() > 1)
				{
					mirrorStartEndPoints(mSegmentStartEndPoints);
				}
			}
		}
	}
