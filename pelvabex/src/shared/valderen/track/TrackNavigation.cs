using System;
using shared.valderen.location;
using shared.valderen.log;
using shared.valderen.track.navigation;
using shared.valderen.util;

namespace shared.valderen.track
{
	
	/// <summary> A helper used for track motion determining</summary>
	public class TrackNavigation : java.lang.ObjectJava
	{
			public ITrack mTrack;
			public NearestTrackPositionInfo[] mLastTrackPosition;
		    public TrackNavigation(ITrack track)
		    {
		        mTrack = track;
                mLastTrackPosition = new NearestTrackPositionInfo[LocationSourceSlot.count()];
		    }
			
			/// <summary>
			/// Using last position, etc...
			/// </summary>
			/// <param name="pos"></param>
			/// <param name="slot"></param>
			/// <returns></returns>
			public virtual NearestTrackPositionInfo updateNearestTrackPosition(Coordinate pos, LocationSourceSlot slot)
			{
				// Recomputes only when the slot has no earlier result or the position has changed;
				// otherwise the cached result is returned.
				if (mLastTrackPosition[slot.getIndex()] == null || pos.hasDiv(mLastTrackPosition[slot.getIndex()].getGivenCoordinate()))
				{
					var points = mTrack.getSmartTrackPointsWithRanges(pos);
					var old    = (mLastTrackPosition[slot.getIndex()] != null ? mLastTrackPosition[slot.getIndex()] : null);
					
					var nnew  = TrackNavigationUtil.getNearestPointDoubleIndexWithPenalty(pos, points, old /* used for back detection */);

					// When moving from a backwards to a forwards result, the two penalty variants
					// are made equal: the no-back one takes the all-penalties result if its change
					// is 0, otherwise the reverse.
					if (old!=null && nnew != null)
					{
						//more distant new position, but back -->
						if (old.isBackwards() && !nnew.isBackwards())
						{
							if ((int) nnew.getPosAllPenalties().getChange() == 0)
							{
								nnew.getPosNoBackPenalties().fillFromTrackPosition(nnew.getPosAllPenalties());
							}
							else
							{
								nnew.getPosAllPenalties().fillFromTrackPosition(nnew.getPosNoBackPenalties());
							}
						}
					}
					// Each location source slot keeps its own last position, used for back
					// detection on the next call.
					mLastTrackPosition[slot.getIndex()] = nnew;
				}
				return mLastTrackPosition[slot.getIndex()];
			}

			/// <summary>
			/// Calculates the nearest track position for the given coordinate.
			/// Logs any failure and returns null.
			/// </summary>
			public virtual NearestTrackPositionInfo calcCurrentNearestTrackPosition(Coordinate c, LocationSourceSlot desiredSlot)
			{
				NearestTrackPositionInfo result;

				try
				{
					result = updateNearestTrackPosition(c, desiredSlot);
				}
				catch (Exception x)
				{
					ValderenLogger.error("calcCurrentNearestTrackPosition '" + ExceptionEx.getMessage(x) + "'", x);
					result = null;
				}

				return result;
			}
			
			/// <summary>
			/// Currently, this simply references the last position calculated to be used again in the destination slot.
			/// It is the duty of the caller that the sourceslace is a position solution that is trusted.
			/// </summary>
			/// <param name="sourceSlot"></param>
			/// <param name="destinationSlot"></param>
			public virtual void transferNearestTrackPosition(LocationSourceSlot sourceSlot, LocationSourceSlot destinationSlot)
			{
				if (sourceSlot == destinationSlot)
					return;
				NearestTrackPositionInfo src = mLastTrackPosition[sourceSlot.getIndex()];
				NearestTrackPositionInfo dst = mLastTrackPosition[destinationSlot.getIndex()];
				// Copies into the existing destination object; nothing happens if the destination
				// slot has never been computed.
				if (src != null && dst != null)
		        {
					dst.fillFromOtherNearestTrackPosition(src);
		        }
			}
	}
}
