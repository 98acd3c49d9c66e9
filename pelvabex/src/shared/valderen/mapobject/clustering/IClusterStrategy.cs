/*
 * Strategy that clusters a POI list using a threshold, optionally only among POIs of the same
 * category, and returns a POI list.
 */
using shared.valderen.util;

namespace shared.valderen.mapobject.clustering {
    public interface IClusterStrategy {

        VectorNS<Poi> clusterPois(VectorNS<Poi> pois, double clusterThreshold, bool clusterSameCategoryOnly);

    }
}
