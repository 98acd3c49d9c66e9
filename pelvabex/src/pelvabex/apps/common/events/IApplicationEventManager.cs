/*
 * Registers IApplicationCallback listeners, optionally bound to an ExecutorId, fires events with a
 * context object to them, and offers reset.
 */
namespace pelvabex.apps.common.events {
    public interface IApplicationEventManager {
        void addListener(IApplicationCallback callback);

        void addListener(IApplicationCallback callback, pelvabex.util.ExecutorId executorId);

        void removeListener(IApplicationCallback callback);

        void fireEvent(ApplicationEvent event2, object context);

        void reset();
    }
}
