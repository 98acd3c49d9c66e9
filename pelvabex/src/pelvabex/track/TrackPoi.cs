/*
 * Presents a track point as a user poi, taking its title, category and JSON properties from the
 * point's meta info. convertTrackpoint2Poi caches one wrapper on that meta info, so repeated calls
 * return the same object. delete removes the point from the track's waypoints.
 */
using java.lang;
using valderen.mapobject;

namespace pelvabex.track {
	public class TrackPoi : Poi {
		public Track mTrack;
		public TrackPoint mTrackPoint;

		public TrackPoi(Track track, TrackPoint pt) : base(pt.getMetaInfo().getTitle(), pt.getMetaInfo().getCategory(), pt )     {
			this.mTrack = track;
			this.mTrackPoint = pt;
			string json = pt.getMetaInfo().getPropertiesAsJsonString();
			// Copies properties only when the meta info holds non-empty JSON.
			if (json != null && StringEx.Length(json) > 0) {
				setPropertiesAsJsonString(json);
			}
		}

		public static Poi convertTrackpoint2Poi(Track track, TrackPoint pt) {
			TrackPointMetaInfo mi = pt.getMetaInfo();
			if (mi != null) {
				// Builds the wrapper on first request only; points without meta info yield null.
				if (mi.mTrackPoi == null) {
					mi.mTrackPoi = new TrackPoi(track, pt);
				}
				return mi.mTrackPoi;
			} else {
				return null;
			}
		}

		public virtual Track getTrack() {
			return mTrack;
		}

		public override bool isUserPoi() {
			return true;
		}

		/// <summary>
		/// deletes this poi
		/// </summary>
		public virtual void delete() {
			mTrack.getWayPoints().removeElement(mTrackPoint);
		}
	}
}
