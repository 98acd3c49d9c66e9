using System;
using System.Threading;

namespace amgui.map.Gui
{
	/// <summary> 
	/// Implements interpolation with natural sinusoidal acceleration.
	/// 
	/// The animation frames are dispatched from a timer in roughly uniform time
	/// steps.
	/// 
	/// No synchronization is performed; the time-difference argument of the
	/// frame callback reflects the actual time between subsequent invocations.
	/// </summary>
	public class ActiveNaturalInterpolatorNd : IAnimation
	{
		private readonly int mMinFrameDurationMs;
		private readonly int mAnimationDurationMs;
		private DateTime mStartTime;
		private DateTime mLastFrameTime;
		private Timer mTimer;
		private readonly double[] mStartValue;
		private readonly double[] mEndValue;
		private readonly double[] mCurrentValue;
		private readonly Func<double[], int, bool> mFrameAction;
		
		/// <param name="animationDurationMs">Duration of animation in roughly uniform time steps.</param>
		/// <param name="minFrameDurationMs">Duration of a single frame, resolution of time steps.</param>
		/// <param name="startValue">The startValue of this animation.</param>
		/// <param name="endValue">The endValue of this animation.</param>
		/// <param name="animateFrameAction">Anything you want to do with the current value. Called with the
		/// endValue after animation duration to produce the final animation step. Called with
		/// time-differences in ms as second argument.
		/// If the delegate returns false animation will be halted.</param>
		public ActiveNaturalInterpolatorNd(int animationDurationMs, int minFrameDurationMs,
				double[] startValue, double[] endValue, Func<double[], int, Boolean> animateFrameAction)
		{
			mMinFrameDurationMs = minFrameDurationMs;
			mAnimationDurationMs = animationDurationMs;
			
			mStartValue = startValue;
			mEndValue = endValue;
			
			mFrameAction = animateFrameAction;
			
			mStartTime = DateTime.UtcNow;
			mLastFrameTime = mStartTime;
			
			if (mStartValue.Length != mEndValue.Length) {
				throw new System.Exception(string.Format("mStartValue.Length({0})!=mEndValue.Length({1})",mStartValue.Length, mEndValue.Length));
			}

			mCurrentValue = new double[mStartValue.Length];
		}
		
		public void start()
		{
			stop();
			mStartTime = DateTime.UtcNow;
			mLastFrameTime = mStartTime;
			// Timer callbacks run on thread-pool threads, so the frame action is not called on the
			// UI thread.
			mTimer = new Timer(state => {
				if (!updateAnimation()) {
					stop();
				}
			}, null, mMinFrameDurationMs, mMinFrameDurationMs);
		}
		
		public void stop()
		{
			// Pushing the start time two durations back makes getProgress report the end, so a
			// callback still running finishes immediately.
			mStartTime -= TimeSpan.FromMilliseconds(2 * mAnimationDurationMs);
			var currentTimer = mTimer;
			if (currentTimer != null) {
				currentTimer.Dispose();
			}
		}

		/// <summary>
		/// Scales all values by one common ratio so every |value[i]| fits its limit while direction
		/// is kept; e.g. values {4,1}, limits {2,2} gives ratio 0.5 and {2,0.5}. Limits and values
		/// must have equal length.
		/// </summary>
		public static void limitValues(double[] values, double[] limits) {
			double smallestRatio = 1;
			for (int i=0; i<values.Length; ++i) {
				double absValue = Math.Abs(values[i]);
				if (absValue > limits[i]) {
					double ratio = limits[i]/absValue;
					if (ratio < smallestRatio) {
						smallestRatio = ratio;
					}
				}
			}
			for (int i=0; i<values.Length; ++i) {
				values[i]*=smallestRatio; 
			}
		}
		private bool updateAnimation()
		{
			double progress = getProgress();
			DateTime currentFrameTime = DateTime.UtcNow;
			
			if (progress > 1) {
				// The final frame always delivers the exact end value, whatever the callback
				// returns.
				mFrameAction(mEndValue, (int)(currentFrameTime - mLastFrameTime).TotalMilliseconds);
				mLastFrameTime = currentFrameTime;
				return false;
			}
			bool result = mFrameAction(getCurrentValue(), (int)(currentFrameTime - mLastFrameTime).TotalMilliseconds);
			mLastFrameTime = currentFrameTime;
			if (!result) {
				stop();
			}
			return result;
		}
		
		private double getProgress()
		{
			double time = (DateTime.UtcNow - mStartTime).TotalMilliseconds;
			double progress = time / mAnimationDurationMs;
			if (progress > 1 || progress < 0) {
				// Negative progress, e.g. after a clock step backwards, is also treated as
				// finished.
				progress = 1.0000001; // animation is over
			}
			return progress;
		}

		private double[] getCurrentValue()
		{
			double progress = getProgress();
			
			double acceleratedProgress = cosAcceleration(progress);
			for(int i=0; i<mCurrentValue.Length; ++i) {
				// The same array is reused each frame, so the callback must copy it if it keeps
				// the values.
				mCurrentValue[i] = mStartValue[i] + (mEndValue[i] - mStartValue[i]) * acceleratedProgress;
			}

			return mCurrentValue;
		}

		/// <summary>
		/// Maps t in [0,1] to a smooth ease-in-out curve: t=0 gives 0, t=0.5 gives 0.5, t=1 gives
		/// 1.
		/// </summary>
		private static double cosAcceleration(double t)
		{
			double s = -Math.PI + Math.PI * t * 1;
			return (Math.Cos(s) + 1) / 2;
		}
	}
}
