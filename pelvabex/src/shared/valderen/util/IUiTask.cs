/*
 * Runnable that decides, per ExecutorId, whether it should execute.
 */
using java.lang;
using ExecutorId = pelvabex.util.ExecutorId;

namespace shared.valderen.util {
    public interface IUiTask : Runnable {
        bool shouldExecute(ExecutorId executorId);
    }
}
