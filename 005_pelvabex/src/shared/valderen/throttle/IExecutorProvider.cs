using shared.valderen.util;

namespace shared.valderen.throttle {
  public interface IExecutorProvider {
    IExecutor getExecutor(ExecutorId executorId);
  }
}
