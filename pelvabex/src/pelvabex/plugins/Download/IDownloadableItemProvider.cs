namespace pelvabex.plugins.Download {
    /**
     * An interface for plugins providing downloadable data. Plugin GFX DictionaryLeo.
     */
    public interface IDownloadableItemProvider {
        /// <summary>
        /// A provider exposes a name and its downloadable items.
        /// </summary>
        string getName();

        IDownloadableItem[] getDownloadableItems();
    }
}
