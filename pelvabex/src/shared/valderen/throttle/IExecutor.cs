/*
 * Runs a Runnable; when, and on which thread, is left to each implementation.
 */
using java.lang;

namespace shared.valderen.throttle {
    public interface IExecutor {

        void execute(Runnable runnable);
    }
}
