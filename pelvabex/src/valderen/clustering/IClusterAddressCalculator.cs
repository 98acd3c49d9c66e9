namespace valderen.clustering
{
    /// <summary>
    /// Maps a position to the address of the grid cell (cluster) that holds it, and a range or an
    /// n x n block of cells to their addresses.
    /// </summary>
    public interface IClusterAddressCalculator
    {
        long calculateClusterAddress(double latOrY, double lonOrX);

        void calculateClusterAddressesForRange(double latStart, double latEnd, double lonStart, double lonEnd, shared.valderen.location.ClusterAddressSet ret_clusterAddresses);

        shared.valderen.location.ClusterAddressSet calculateClusterAddressesNxN(int n, double latOrY, double lonOrX);
    }
}
