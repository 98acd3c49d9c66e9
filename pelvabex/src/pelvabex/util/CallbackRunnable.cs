/*
 * A Runnable that also has a finish method.
 */
using java.lang;


namespace pelvabex.util {

	public interface CallbackRunnable : Runnable {
		void finish();
	}
}
