namespace pelvabex.gui
{
	/// <summary>
	/// An animation drawn by a native painter (Painter) instead of by the layer canvas.
	/// </summary>
	public class AnimationPainter : Animation
	{
		public AnimationPainter(int x, int y, int width, int height, int delay) : base(x, y, width, height, delay)
		{
		}

		public AnimationPainter(int x, int y, int width, int height, int delay, int duration_frames_seconds, int duration_mode, bool single_time_execution)
			: base(x, y, width, height, delay, duration_frames_seconds, duration_mode, single_time_execution)
		{
		}
	}
}
