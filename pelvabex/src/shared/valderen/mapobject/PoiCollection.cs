using shared.valderen.util;

namespace shared.valderen.mapobject
{
    /// <summary>
    /// A list of POIs shown on one map: fillPixelPos puts a POI's screen position for the map set
    /// with setMapDescriptor.
    /// </summary>
    public class PoiCollection : java.lang.ObjectJava
    {
        public VectorNS<Poi> mPois = new VectorNS<Poi>();
        public pelvabex.map.descriptor.MapDescriptor mMapDescriptor;
        public int[] mPixelPos = new int[2];

        public PoiCollection()
        {
        }

        /// <summary>
        /// A collection over the given list (the clusterer's result, null when it holds none).
        /// </summary>
        public PoiCollection(VectorNS<Poi> pois)
        {
            if (pois != null)
                mPois = pois;
        }

        /// <summary>
        /// Puts the cluster POIs of this collection into clusters and all others into pois.
        /// </summary>
        public virtual void splitPoisAndClusters(PoiCollection pois, PoiCollection clusters)
        {
            for (int i = 0; i < mPois.size(); i++)
            {
                Poi poi = mPois.elementAt(i);
                if (poi.getType() == MapObject.MetaType.POICLUSTER)
                    clusters.addPoi(poi);
                else
                    pois.addPoi(poi);
            }
        }

        /// <summary>
        /// True when the POIs were placed for this very map (both none counts as a match).
        /// </summary>
        public virtual bool doesMapDescriptorMatch(shared.valderen.map.IMapDescriptor md)
        {
            return mMapDescriptor == md;
        }

        public virtual VectorNS<Poi> getPois()
        {
            return mPois;
        }

        public virtual void addPoi(Poi poi)
        {
            mPois.addElement(poi);
        }

        public virtual void addCollection(PoiCollection other)
        {
            for (int i = 0; i < other.mPois.size(); i++)
                mPois.addElement(other.mPois.elementAt(i));
        }

        /// <summary>
        /// A new collection with the same map and the same POI objects in a list of its own.
        /// </summary>
        public virtual PoiCollection clonePoiCollection()
        {
            PoiCollection copy = new PoiCollection();
            copy.mMapDescriptor = mMapDescriptor;
            copy.addCollection(this);
            return copy;
        }

        public virtual void setMapDescriptor(pelvabex.map.descriptor.MapDescriptor md)
        {
            mMapDescriptor = md;
        }

        public virtual void fillPixelPos(Poi poi)
        {
            pelvabex.track.TrackUtil.fillPixelPos(poi, mMapDescriptor, mPixelPos);
        }
    }
}
