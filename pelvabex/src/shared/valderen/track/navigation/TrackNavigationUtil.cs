using shared.valderen.location;
using shared.valderen.util;
using Point2d = global::valderen.clustering.Point2d;

namespace shared.valderen.track.navigation
{
	/// <summary>
	/// Finds where a coordinate lies on a track: the nearest point of the track's lines, as a
	/// fractional point index, searched in the point ranges given. Lines do not cross a new
	/// segment or track separator. Against a previous position, candidates further away along the
	/// track cost extra (so a crossing of the track does not make the position jump), and those
	/// back along the track cost extra again (so the position keeps going forward).
	/// </summary>
	public class TrackNavigationUtil : java.lang.ObjectJava
	{
		/// <summary>Meters added per meter along the track between candidate and previous position.</summary>
		public const double JUMP_PENALTY_PER_METER = 0.1;

		/// <summary>Meters added to a candidate lying back along the track.</summary>
		public const double BACK_PENALTY = 50;

		/// <summary>Going back less than this many meters still counts as standing.</summary>
		public const double BACK_TOLERANCE = 5;

		public static NearestTrackPositionInfo getNearestPointDoubleIndex(Coordinate c, VectorNsWithRanges<TrackPoint> points)
		{
			return getNearestPointDoubleIndexWithPenalty(c, points, null);
		}

		/// <summary>
		/// Null for no coordinate or no track point in the ranges.
		/// </summary>
		public static NearestTrackPositionInfo getNearestPointDoubleIndexWithPenalty(Coordinate c, VectorNsWithRanges<TrackPoint> points, NearestTrackPositionInfo old)
		{
			if (c == null)
			{
				return null;
			}
			VectorNS<TrackPoint> data = points.data;
			double[] along = getDistancesAlongTrack(data);
			NearestTrackPositionInfo info = new NearestTrackPositionInfo(c);
			double oldAlong = old == null ? 0 : old.getPos().getDistanceOnTrack();
			double bestPlain = double.MaxValue;
			double bestNoBack = double.MaxValue;
			double bestAll = double.MaxValue;
			TrackPosition candidate = new TrackPosition();
			foreach (IndexRange range in points.ranges)
			{
				for (int i = range.startIdx; i <= range.endIdx; i++)
				{
					TrackPoint p0 = data.elementAt(i);
					if (isSeparator(p0))
					{
						continue;
					}
					TrackPoint p1 = i + 1 < data.size() ? data.elementAt(i + 1) : null;
					if (p1 != null && isSeparator(p1))
					{
						p1 = null;
					}
					project(c, p0, p1, i, along, candidate);
					double plain = candidate.mDistance;
					double noBack = plain;
					double all = plain;
					if (old != null)
					{
						double moved = candidate.mDistanceOnTrack - oldAlong;
						noBack += JUMP_PENALTY_PER_METER * System.Math.Abs(moved);
						all = noBack + (moved < -BACK_TOLERANCE ? BACK_PENALTY : 0);
					}
					if (plain < bestPlain)
					{
						bestPlain = plain;
						info.mPosNoPenalties.fillFromTrackPosition(candidate);
					}
					if (noBack < bestNoBack)
					{
						bestNoBack = noBack;
						info.mPosNoBackPenalties.fillFromTrackPosition(candidate);
					}
					if (all < bestAll)
					{
						bestAll = all;
						info.mPosAllPenalties.fillFromTrackPosition(candidate);
					}
				}
			}
			if (bestPlain == double.MaxValue)
			{
				return null;
			}
			if (old != null)
			{
				double oldIdx = old.getPos().getTrackPointIndex();
				info.mBackwards = info.mPosNoBackPenalties.mDistanceOnTrack < oldAlong - BACK_TOLERANCE;
				info.mPosNoPenalties.mChange = info.mPosNoPenalties.mTrackPointIndex - oldIdx;
				info.mPosNoBackPenalties.mChange = info.mPosNoBackPenalties.mTrackPointIndex - oldIdx;
				info.mPosAllPenalties.mChange = info.mPosAllPenalties.mTrackPointIndex - oldIdx;
			}
			return info;
		}

		public static bool isSeparator(TrackPoint tp)
		{
			return tp == null || tp.isNewSegmentSeparator() || tp.isNewTrackSeparator();
		}

		/// <summary>
		/// Meters from the first point along the track up to each point; separators and the gap
		/// after them add nothing.
		/// </summary>
		public static double[] getDistancesAlongTrack(VectorNS<TrackPoint> data)
		{
			double[] along = new double[data.size()];
			TrackPoint last = null;
			double sum = 0;
			for (int i = 0; i < along.Length; i++)
			{
				TrackPoint tp = data.elementAt(i);
				if (isSeparator(tp))
				{
					last = null;
				}
				else
				{
					if (last != null)
					{
						sum += last.distanceWithoutAltitude(tp);
					}
					last = tp;
				}
				along[i] = sum;
			}
			return along;
		}

		/// <summary>
		/// The point of the line p0-p1 (or p0 alone) nearest to c, on a plane where a degree of
		/// longitude is shortened by the cosine of the latitude.
		/// </summary>
		public static void project(Coordinate c, TrackPoint p0, TrackPoint p1, int index, double[] along, TrackPosition result)
		{
			double fraction = 0;
			double angle = 0;
			if (p1 != null)
			{
				double cosLat = System.Math.Cos(p0.getLatitude() * System.Math.PI / 180);
				double vx = (p1.getLongitude() - p0.getLongitude()) * cosLat;
				double vy = p1.getLatitude() - p0.getLatitude();
				double wx = (c.getLongitude() - p0.getLongitude()) * cosLat;
				double wy = c.getLatitude() - p0.getLatitude();
				double len2 = vx * vx + vy * vy;
				if (len2 > 0)
				{
					fraction = System.Math.Max(0, System.Math.Min(1, (vx * wx + vy * wy) / len2));
				}
				angle = System.Math.Atan2(vx, vy) * 180 / System.Math.PI;
				if (angle < 0)
				{
					angle += 360;
				}
			}
			Coordinate pos = p0;
			if (fraction > 0)
			{
				pos = new Coordinate(p0.getLatitude() + (p1.getLatitude() - p0.getLatitude()) * fraction,
					p0.getLongitude() + (p1.getLongitude() - p0.getLongitude()) * fraction,
					(float)(p0.getAltitude() + (p1.getAltitude() - p0.getAltitude()) * fraction));
			}
			result.mTrackPointIndex = index + fraction;
			result.mTrackPointCoordinate = pos;
			result.mDistance = c.distanceWithoutAltitude(pos);
			result.mDistanceOnTrack = along[index] + (p1 == null ? 0 : (along[index + 1] - along[index]) * fraction);
			result.mPosAngle = angle;
			result.mChange = 0;
		}

		/// <summary>
		/// The screen position (from the points' pixel positions) at a fractional index, or null
		/// for an index off the track. Fills and returns result when one is given.
		/// </summary>
		public static Point2d getPixelPosFromDoubleIndex(double idx, VectorNS<TrackPoint> points, Point2d result)
		{
			int i = (int)idx;
			if (idx < 0 || i >= points.size())
			{
				return null;
			}
			TrackPoint p0 = points.elementAt(i);
			double x = p0.mPixelPosX;
			double y = p0.mPixelPosY;
			double fraction = idx - i;
			if (fraction > 0 && i + 1 < points.size())
			{
				TrackPoint p1 = points.elementAt(i + 1);
				x += (p1.mPixelPosX - p0.mPixelPosX) * fraction;
				y += (p1.mPixelPosY - p0.mPixelPosY) * fraction;
			}
			if (result == null)
			{
				return new Point2d(x, y);
			}
			result.x = x;
			result.y = y;
			return result;
		}

		/// <summary>
		/// The fractional index reached after following the track on screen for pathLengthPx
		/// pixels from startIdx; it stops at the end of the track and before a point carrying meta
		/// information or a separator.
		/// </summary>
		public static double calcEndIndexPreTrackPathPixel(double startIdx, VectorNS<TrackPoint> points, int pathLengthPx)
		{
			Point2d pos = getPixelPosFromDoubleIndex(startIdx, points, null);
			if (pos == null)
			{
				return startIdx;
			}
			double left = pathLengthPx;
			double idx = startIdx;
			for (int i = (int)startIdx + 1; i < points.size(); i++)
			{
				TrackPoint next = points.elementAt(i);
				if (next == null || next.mMetaInfo != null || isSeparator(next))
				{
					break;
				}
				double dx = next.mPixelPosX - pos.x;
				double dy = next.mPixelPosY - pos.y;
				double step = System.Math.Sqrt(dx * dx + dy * dy);
				if (step >= left)
				{
					double fraction = step > 0 ? left / step : 0;
					// The part of the way from the current position to the next point, as an index.
					return idx + (i - idx) * fraction;
				}
				left -= step;
				idx = i;
				pos = new Point2d(next.mPixelPosX, next.mPixelPosY);
			}
			return idx;
		}
	}
}
