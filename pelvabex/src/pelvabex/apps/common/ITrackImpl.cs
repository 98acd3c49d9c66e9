/*
 * Defines three integer codes for the stopped, paused and started recording states.
 */
namespace pelvabex.apps.common
{
	public class ITrackImpl
	{
		public const int RecordingStopped = 1;
		public const int RecordingPaused = 2;
		public const int RecordingStarted = 3;
	}
}
