namespace shared.valderen.mapobject
{
    /// <summary>
    /// Constants of the map object store.
    /// </summary>
    public class MapConstantsInterface
    {
        /// <summary>
        /// Cluster index (and category) of a row that belongs to no cluster of that level.
        /// </summary>
        public const int InvalidClusterAddress = -1;
    }
}
