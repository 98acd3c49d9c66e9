/*
 * Shared tokens naming why a track is opened; each carries whether the map should also be moved to
 * the track's location.
 */
namespace pelvabex.apps.common {
public class OpenTrackReason : java.lang.ObjectJava{
	    public static OpenTrackReason ByUserDirectly = new OpenTrackReason(true);
	    public static OpenTrackReason UserClickedOnTourPoi = new OpenTrackReason(false);
	    public static OpenTrackReason StopRecordTrack = new OpenTrackReason(false);
	    public static OpenTrackReason ReopenTrackInternal = new OpenTrackReason(true);    

	
		public bool mShouldCallSetLocation;
	
		internal  OpenTrackReason(bool shouldCallSetLocation){
				mShouldCallSetLocation = shouldCallSetLocation;
		}
		
		public virtual  bool shouldCallSetLocation(){
				return mShouldCallSetLocation;
		}
}
}
