namespace java.lang {
	/// <summary>
	/// Work handed to a Thread, a Timer or an executor: run() does it.
	/// </summary>
	public interface Runnable {
		void run();
	}
}
