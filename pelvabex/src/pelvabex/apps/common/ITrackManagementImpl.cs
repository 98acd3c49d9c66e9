/*
 * Integer codes for the recording states: stopped, paused, started.
 */
namespace pelvabex.apps.common
{
	public class ITrackManagementImpl
	{
		public const int RecordingStopped  = 1;
	    public const int RecordingPaused   = 2;
	    public const int RecordingStarted  = 3;
	}
}
