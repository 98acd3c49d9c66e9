/*
 * Wraps a .NET background thread in Java's Thread API: start() creates the .NET thread once, and
 * body() records the wrapper in the thread-static current before running run(), which calls the
 * target Runnable if one was given. interrupted(), sleep() and currentThread() reach the caller's
 * wrapper through current, while interrupt() from another thread sets the wrapper's volatile flag
 * and wakes the .NET thread.
 */
using System;

namespace java.lang {
	/// <summary>
	/// Java's Thread over a .NET background thread: start() runs the Runnable handed in, or the
	/// subclass's own run().
	/// </summary>
	public class Thread : ObjectJava, Runnable {
		public const int MIN_PRIORITY = 1;
		public const int NORM_PRIORITY = 5;
		public const int MAX_PRIORITY = 10;

		[ThreadStatic]
		private static Thread current;

		private readonly Runnable mTarget;
		private string mName;
		private int mPriority = NORM_PRIORITY;
		private volatile bool mInterrupted;
		private System.Threading.Thread mThread;

		public Thread() : this(null, null) { }
		public Thread(Runnable target) : this(target, null) { }
		public Thread(string name) : this(null, name) { }

		public Thread(Runnable target, string name) {
			mTarget = target;
			mName = name ?? "Thread-" + GetHashCode();
		}

		public virtual void run() {
			if (mTarget != null) mTarget.run();
		}

		public virtual void start() {
			lock (this) {
				// mThread is set once a .NET thread stands behind this object, so a second start()
				// throws.
				if (mThread != null) throw new IllegalStateException("Thread already started");
				mThread = new System.Threading.Thread(body);
				// A background thread does not keep the process alive after the foreground threads
				// end.
				mThread.IsBackground = true;
				mThread.Name = mName;
				mThread.Priority = toNative(mPriority);
				mThread.Start();
			}
		}

		private void body() {
			current = this;
			// An interrupt escaping run() ends the thread silently; any other exception is printed
			// to the console and not rethrown.
			try {
				run();
			} catch (System.Threading.ThreadInterruptedException) {
			} catch (Exception e) {
				Console.WriteLine(e.ToString());
			}
		}

		public virtual bool isAlive() {
			System.Threading.Thread t = mThread;
			return t != null && t.IsAlive;
		}

		public virtual void join() {
			System.Threading.Thread t = mThread;
			if (t != null) t.Join();
		}

		public virtual void join(long millis) {
			System.Threading.Thread t = mThread;
			if (t != null) {
				// As in Java, zero means wait with no time limit.
				if (millis == 0) t.Join();
				else t.Join(TimeSpan.FromMilliseconds(millis));
			}
		}

		/// <summary>
		/// Sets the interrupt flag and wakes the thread out of sleep, wait or join, where it gets
		/// an InterruptedException.
		/// </summary>
		public virtual void interrupt() {
			mInterrupted = true;
			System.Threading.Thread t = mThread;
			if (t != null) t.Interrupt();
		}

		public virtual bool isInterrupted() {
			return mInterrupted;
		}

		public static bool interrupted() {
			Thread t = current;
			// A thread that never went through body() or currentThread() has no wrapper and reads
			// as not interrupted.
			if (t == null) return false;
			bool ret = t.mInterrupted;
			t.mInterrupted = false;
			return ret;
		}

		public static void sleep(long millis) {
			try {
				System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(millis));
			} catch (System.Threading.ThreadInterruptedException) {
				Thread t = current;
				// The interrupt is used up by this exception, so the flag is cleared before
				// InterruptedException is thrown.
				if (t != null) t.mInterrupted = false;
				throw new InterruptedException();
			}
		}

		public static void yield() {
			System.Threading.Thread.Sleep(0);
		}

		/// <summary>
		/// The Thread object that runs the caller; a thread not started through this class gets a
		/// Thread of its own on first call.
		/// </summary>
		public static Thread currentThread() {
			if (current == null) {
				Thread t = new Thread(null, System.Threading.Thread.CurrentThread.Name);
				t.mThread = System.Threading.Thread.CurrentThread;
				current = t;
			}
			return current;
		}

		public virtual string getName() {
			return mName;
		}

		public virtual void setName(string name) {
			mName = name;
		}

		public virtual int getPriority() {
			return mPriority;
		}

		public virtual void setPriority(int priority) {
			mPriority = priority;
			System.Threading.Thread t = mThread;
			// The value is kept either way; a thread not yet started gets it from start().
			if (t != null && t.IsAlive) t.Priority = toNative(priority);
		}

		private static System.Threading.ThreadPriority toNative(int priority) {
			// Java's 1 to 10 fold to three levels: 1-4 BelowNormal, 5 Normal, 6-10 AboveNormal, so
			// MAX_PRIORITY 10 gives AboveNormal.
			if (priority < NORM_PRIORITY) return System.Threading.ThreadPriority.BelowNormal;
			if (priority > NORM_PRIORITY) return System.Threading.ThreadPriority.AboveNormal;
			return System.Threading.ThreadPriority.Normal;
		}

		public override string ToString() {
			return "Thread[" + mName + "," + mPriority + "]";
		}
	}
}
