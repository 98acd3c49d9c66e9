using java.lang;

namespace java.util {
	/// <summary>
	/// Work a Timer runs once or again and again; cancel() stops it.
	/// </summary>
	public abstract class TimerTask : ObjectJava, Runnable {
		/// <summary>
		/// The Timer that scheduled this task and the .NET timer that runs it.
		/// </summary>
		internal Timer JavaTimer;
		internal System.Threading.Timer CsharpTimer;

		protected TimerTask() {
		}

		public abstract void run();

		/// <summary>
		/// Stops further runs; true if a run was still to come.
		/// </summary>
		public virtual bool cancel() {
			Timer timer = JavaTimer;
			bool pending = CsharpTimer != null;
			if (timer != null) timer.cancelTimerTask(this);
			return pending;
		}
	}
}
