/*
 * Receives one application event plus an untyped context object per call.
 */
namespace pelvabex.apps.common {
    public interface IApplicationCallback {
        void onApplicationEvent(ApplicationEvent appEvent, object context);
    }
}
