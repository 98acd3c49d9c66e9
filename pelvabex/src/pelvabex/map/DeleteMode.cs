/*
 * Two choices for deleting a map: Delete, or only ClearCache.
 */
namespace pelvabex.map {
    public enum DeleteMode {
        Delete,
        ClearCache
    }
}
