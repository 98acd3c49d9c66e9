/*
 * Returns the executor that an implementation assigns to a given executor id.
 */
using shared.valderen.util;
using ExecutorId = pelvabex.util.ExecutorId;

namespace shared.valderen.throttle {
  public interface IExecutorProvider {
    IExecutor getExecutor(ExecutorId executorId);
  }
}
