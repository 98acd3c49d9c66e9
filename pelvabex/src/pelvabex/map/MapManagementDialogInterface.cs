/*
 * Deletes a map's cache or opens a map asynchronously, each call taking a finished Runnable.
 */
using java.lang;
using pelvabex.map.descriptor;

namespace pelvabex.map {
    public interface MapManagementDialogInterface {
        void deleteCache(MapDescriptorBase map, Runnable finished);

        void openMapAsync(MapDescriptorBase map, Runnable finished);
    }
}
