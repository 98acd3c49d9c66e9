using java.lang;

namespace shared.valderen.util {
    /** invoked ValderenUtil.synchronousRunOnNonUiThread() , this finish method called, once the task was run
    * */
    public interface CallbackRunnable : Runnable {
       /// <summary>
       /// Called after run has finished.
       /// </summary>
       void finish();
    }
}
