/*
 * Decides whether a track gets start and end markers: AddIfNotEditable allows them for tracks that
 * are not dynamically changed, not editable, and have more than one point, Never refuses them, and
 * tours never get an end marker.
 */
using shared.valderen.location;
using TrackUtil = pelvabex.track.TrackUtil;

namespace shared.valderen.track
{
	public class TrackStartEndPoiMode : java.lang.ObjectJava
	{
		public bool ifNotEditable;
		
		internal TrackStartEndPoiMode(bool ifNotEditable)
		{
			this.ifNotEditable = ifNotEditable;
		}
		
		public virtual bool shouldAddStartPoint(Track track)
		{
			if (track.mDynamicallyChanged || track.mEditable || track.isSinglePoint() || track.isEmpty())
			{
				return false;
			}
			if (ifNotEditable)
			{
				return true;
			}
			return false;
		}
		
		public virtual bool shouldAddEndPoint(Track track)
		{
			// For a non-editable two-point tour under AddIfNotEditable, the start check would
			// pass, but this returns false.
			if (TrackUtil.isTour(track))
			{
				return false;
			}
			return shouldAddStartPoint(track);
		}
		
		public static TrackStartEndPoiMode AddIfNotEditable = new TrackStartEndPoiMode(true);
		
		public static TrackStartEndPoiMode Never = new TrackStartEndPoiMode(false);
	}
}
