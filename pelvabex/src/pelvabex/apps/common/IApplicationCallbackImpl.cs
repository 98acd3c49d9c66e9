/*
 * Application events used as identity tokens: each is a separate ApplicationEvent instance with no
 * data, so listeners can only tell them apart by reference. Reassigning one of these static fields
 * would break comparisons against the old instance.
 */
namespace pelvabex.apps.common
{
	public class IApplicationCallbackImpl
	{
	public static ApplicationEvent EVENT_TRACK_OPENED = new ApplicationEvent();
	    public static ApplicationEvent EVENT_TRACK_CLOSED = new ApplicationEvent();
	    public static ApplicationEvent EVENT_TRACK_START = new ApplicationEvent();
	    public static ApplicationEvent EVENT_TRACK_STOP = new ApplicationEvent();	
	    public static ApplicationEvent EVENT_TRACK_EDIT_FINISHED = new ApplicationEvent();
	    public static ApplicationEvent EVENT_TRACK_PAUSE = new ApplicationEvent();	    
	    public static ApplicationEvent EVENT_TRACK_DIALOG_OPENED = new ApplicationEvent();
	    public static ApplicationEvent EVENT_MAP_OPENED = new ApplicationEvent();
	    public static ApplicationEvent EVENT_APP_STARTED = new ApplicationEvent();	    
	}
}
