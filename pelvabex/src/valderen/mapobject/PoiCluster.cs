using java.lang;
using java.util;
using pelvabex.util;
using shared.valderen.location;
using shared.valderen.mapobject;
using shared.valderen.util;

namespace valderen.mapobject
{
/// <summary>
/// This class represents a cluster made up of multiple pois or poi clusters. The poi clusters and poi don't have to be of the
/// same type, but they must have the same position.
/// </summary>
public class PoiCluster : Poi
{
  /// <summary>
  /// Maximum recursion count to prevent infinite recursions from getting all the pois of this cluster.
  /// </summary>
  public int MAX_RECURSION_COUNT = 20;

  /// <summary>
  /// Upper bound for the built cluster name; longer names are cut to 46 characters plus "...",
  /// giving 49.
  /// </summary>
  public const int NAME_MAX_LENGTH = 50;

  /// <summary>
  /// A list containing the direct child elements of this poi cluster. The mChildCount can differ from the size of this list,
  /// if the children of the children are loaded too which is the case when this PoiCluster is used with map object synchronization.
  /// </summary>
  public HashMap<UUID, Poi> mChildPois;

  /// <summary>
  /// Temporary cache of this Poi-Cluster name, to prevent recalculation every time the name is requested.
  /// </summary>
  public string mTemporaryNameCache;

  /// <summary>
  /// The change in overall child count for this POI, due to attached poi updates
  /// </summary>
  public int mChildCountChange;

  public PoiCluster()
  {
    // The map must exist before any child is added, since addDirectChild writes to it without a
    // null check.
    mChildPois = new HashMap<UUID, Poi>();
    setType(MapObject.MetaType.POICLUSTER);
    // A new cluster starts empty, so the first added child sets its category and position.
    setOverallChildCount(0);
  }

  /// <summary>
  /// Constructor that creates a POICLUSTER with all available attributes.
  /// </summary>
  /// <param name="uuid"> the UUID of this POICLUSTER </param>
  /// <param name="parentId"> the UUID of the parent cluster </param>
  /// <param name="clusterIndices"> the cluster indices of this POICLUSTER </param>
  /// <param name="type"> the type, should always be POICLUSTER in this case </param>
  /// <param name="category"> two to the power of this number is the category of this POICLUSTER </param>
  /// <param name="name"> the name of this POICLUSTER </param>
  /// <param name="propertiesAsJsonString"> the properties of this POICLUSTER as a JSON string </param>
  /// <param name="overallChildCount"> the count of all POIs that are represented by this cluster (recursively) </param>
  /// <param name="childIds"> the direct child ids of this POICLUSTER </param>
  /// <param name="position"> the position </param>
  public PoiCluster(UUID uuid, UUID parentId, long[] clusterIndices, MapObject.MetaType type, int category, string name, string propertiesAsJsonString, int overallChildCount, HashSet<UUID> childIds, GeoPoint position) : base(uuid, parentId, clusterIndices, type, category, name, propertiesAsJsonString, overallChildCount, childIds, position, MapObject.DataSource.UNKNOWN, null)
  {
    mChildPois = new HashMap<UUID, Poi>();
  }

  /// <summary>
  /// The child map is shared with the source cluster, not copied, so adding or removing children on
  /// either changes both.
  /// </summary>
  public PoiCluster(PoiCluster poiCluster) : base(poiCluster)
  {
    mChildPois = poiCluster.mChildPois;
  }

  public override bool isUserPoi()
  {
    return false;
  }

  /// <summary>
  /// Changing direct children can lead to not synchronous behaviour (call of {@link #getDirectChilds()}          
  /// only gets active childs, when relations are already written to mdb-db (asynchronous behaviour))
  /// </summary>
  /// <returns> Iterable containing the direct child elements. </returns>
  public virtual Iterable<Poi> getDirectChilds()
  {
    if (mChildPois == null)
    {
      return null;
    }
    return mChildPois.values();
  }

  /// <summary>
  /// Changing direct children can lead to not synchronous behaviour (call of {@link #getDirectChilds()}          
  /// only return active childs, when relations are already written to mdb-db (asynchronous behaviour)) 
  /// </summary>
  /// <returns> set containing the cluster's direct children's uuids </returns>
  public override HashSet<UUID> getDirectChildIds()
  {
    // An empty id set is treated like a missing one and reloaded from the store, so a cluster with
    // truly no children queries the reader on every call.
    if (mDirectChildIds == null || mDirectChildIds.size() == 0)
    {
      if (getSourceMapObjectStore() != null)
      {
        mDirectChildIds = getSourceMapObjectStore().getMapObjectReader().getDirectChildIds(getUuid());
      }
    }
    return mDirectChildIds;
  }

  public virtual int getChildCountChange()
  {
    return mChildCountChange;
  }

  public virtual void addDirectChild(Poi poi)
  {
    addDirectChild(poi, false);
  }

  public virtual void addDirectChild(Poi poi, bool updateParentId)
  {
    if (poi != null)
    {
      mTemporaryNameCache = null;
      bool alreadyAdded = false;
      // Checked before the id is added, so re-adding a known child does not count its members
      // twice.
      if (getDirectChildIds() != null && getDirectChildIds().contains(poi.getUuid()))
      {
        alreadyAdded = true;
      }

      mChildPois.put(poi.getUuid(), poi);
      addDirectChildId(poi.getUuid());
      // While the cluster holds no member yet it takes that child's category and position;
      // once children differ in category, the category falls back to 0.
      if (getOverallChildCount() < 1)
      {
        setCategory(poi.getCategory());
        setPosition(poi.getPosition());
      }
      else if (getCategory() != poi.getCategory())
      {
        setCategory(0);
      }
      if (!alreadyAdded)
      {
        // The overall count grows by the child's own overall count, so adding a nested cluster of
        // 5 adds 5, not 1.
        mChildCountChange += poi.getOverallChildCount();
        addOverallChildCount(poi.getOverallChildCount());
      }
      if (updateParentId)
      {
        poi.setParentId(this.getUuid());
      }
      setIsDirty(true);
    }
  }

  public virtual void removeDirectChild(MapObject poi)
  {
    removeDirectChild(poi, false);
  }

  public virtual void removeDirectChild(MapObject poi, bool updateParentId)
  {
    if (poi != null)
    {
      mTemporaryNameCache = null;
      mChildPois.remove(poi.getUuid());
      removeDirectChildId(poi.getUuid());
      // Unlike adding, removal does not check membership, so removing a child that was never added
      // still lowers both counts.
      mChildCountChange -= poi.getOverallChildCount();
      addOverallChildCount(-poi.getOverallChildCount());
      if (updateParentId)
      {
        poi.setParentId(null);
      }
      setIsDirty(true);
    }
  }

  public virtual int getChildCount()
  {
    return mChildPois.size();
  }

  /// <summary>
  /// Collects all of the children, including children of children and collects them.
  /// </summary>
  /// <param name="maxNumberToLoad"> maximum number to load </param>
  /// <param name="childPois"> the out param to collect the children </param>
  public virtual void getChildPois(int maxNumberToLoad, VectorNS<Poi> childPois)
  {
    getChildPoisInternal(this, maxNumberToLoad, childPois, 0);
  }

  /// <summary>
  /// Collects all of the children, including children of children and collects them.
  /// </summary>
  /// <param name="origin"> the origin cluster </param>
  /// <param name="maxNumberToLoad"> maximum number to load </param>
  /// <param name="childPois"> the out param to collect the children </param>
  public virtual void getChildPoisInternal(PoiCluster origin, int maxNumberToLoad, VectorNS<Poi> childPois, int cnt)
  {
    // Children known only by id are loaded first, so the iteration below also sees them.
    loadChildren(false);
    foreach (Poi child in getDirectChilds())
    {
      if (child != null)
      {
        if (child.getType() == MapObject.MetaType.POICLUSTER)
        {
          // Past this depth a cluster's members are skipped and only logged; this stops cycles
          // between clusters from recursing forever.
          if (cnt >= MAX_RECURSION_COUNT)
          {
            Log.logErrorNoUi("getChildPois MAX_RECURSION_COUNT reached, origin: " + origin.getUuid());
          }
          else
          {
            ((PoiCluster)child).getChildPoisInternal(origin, maxNumberToLoad, childPois, cnt + 1);
          }
        }
        else
        {
          // The limit is checked only before adding plain pois, so nested calls each stop at the
          // same shared total in childPois.
          if (childPois.size() >= maxNumberToLoad)
          {
            break;
          }
          childPois.addElement(child);
        }
      }
    }
  }

  public virtual VectorNS<Poi> getChildPois(int maxNumberToLoad)
  {
    VectorNS<Poi> childPois = new VectorNS<Poi>();
    getChildPois(maxNumberToLoad, childPois);
    return childPois;
  }

  public virtual void loadChildren(bool loadRecursively)
  {
    if (this.getSourceMapObjectStore() != null)
    {
      Poi childPoi;
      foreach (UUID childId in getDirectChildIds())
      {
        childPoi = mChildPois.get(childId);
        if (childPoi == null)
        {
          // A child missing from the store is logged and left out of the map, so getChildCount can
          // be lower than the id count.
          childPoi = (Poi)this.getSourceMapObjectStore().getMapObjectReader().getMapObject(childId);
          if (childPoi == null)
          {
            System.SystemJava.out2.println("Failed to load POI with ID " + childId);
          }
          else
          {
            mChildPois.put(childId, childPoi);
          }
        }
        if (loadRecursively && childPoi != null && childPoi.getType() == MapObject.MetaType.POICLUSTER)
        {
          ((PoiCluster)childPoi).loadChildren(loadRecursively);
        }
      }
    }
  }

  public virtual bool containsPoiId(UUID uuid)
  {
    return mChildPois.containsKey(uuid);
  }

  public virtual bool containsPoi(MapObject poi)
  {
    bool result = false;
    if (poi != null)
    {
      result = containsPoiId(poi.getUuid());
    }
    return result;
  }

  /// <summary>
  /// gets called with every update (tiles loaded/poi's changed...)
  /// </summary>
  /// <param name="position"> the new position of this cluster </param>
  public override void setPosition(GeoPoint position)
  {
    //compute and cache the cluster index
    //very important to be done here, since this method might be called
    //when children have been added.
    mPosition = position;
    if (mPosition != null)
    {
      // Only levels that already hold a non-negative index are recomputed; the first negative
      // index ends the loop.
      for (int i = 0; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
      {
        if (getClusterIndexForLevel(i) < 0)
        {
          break;
        }
        updateClusterIndexForLevelWithPosition(i, mPosition.getCoordinate());
      }
    }
    mIsPositionDirty = true;
  }

  /// <summary>
  /// Builds the name of this cluster, which is built from the child names (e.g. "Pizzeria, Eiscafe, Restaurant")
  /// </summary>
  /// <param name="origin"> the origin cluster </param>
  /// <param name="name"> the out param to collect the name </param>
  /// <param name="cnt"> the current recursion count, check MAX_RECURSION_COUNT </param>
  public virtual void buildName(PoiCluster origin, StringBuilder name, int cnt)
  {
    // Nothing is added once the name already reaches the limit, which ends recursion through
    // nested cluster names.
    if (name.Length() < NAME_MAX_LENGTH)
    {
      int num = 0;
      Hashtable<UUID, Poi> tempList = new Hashtable<UUID, Poi>();

      //add up to 3 direct children (only if they are already accessible!)
      for (Iterator<Poi> iter = getDirectChilds().iterator(); iter.hasNext() && num < 3; num++)
      {
        Poi child = iter.next();
        tempList.put(child.getUuid(), child);
      }

      //if the children are not already accessible, try to get them by ID
      if (num < 3)
      {
        foreach (UUID directChildId in getDirectChildIds())
        {
          if (!tempList.containsKey(directChildId))
          {
            Poi child = (Poi)getSourceMapObjectStore().getMapObjectReader().getMapObject(directChildId);
            if (child == null)
            {
              continue;
            }
            tempList.put(child.getUuid(), child);
            ++num;
            if (num > 3)
            {
              break;
            }
          }
        }
      }

      foreach (MapObject child in tempList.values())
      {
        // A nested cluster without a name gets its own name built first so its name can be appended here.
        if (child.getType() == MapObject.MetaType.POICLUSTER && child.getName() == null && cnt < MAX_RECURSION_COUNT)
        {
          StringBuilder childName = new StringBuilder();
          ((PoiCluster)child).buildName(origin, childName, cnt + 1);
          ((PoiCluster)child).setName(childName.ToString());
        }
        if (name.Length() > 0)
        {
          name.append(", ");
        }
        name.append(child.getName());
        if (name.Length() > PoiCluster.NAME_MAX_LENGTH)
        {
          // Keeps 46 characters so that the three dots make 49, under the limit of 50.
          name.delete(PoiCluster.NAME_MAX_LENGTH - 4, name.Length());
          name.append("...");
          break;
        }
      }
    }
  }

  public virtual void updateName()
  {
    updateName(false);
  }

  /// <param name="forceUpdate"> return a name which is always computed, and then set via setName </param>
  public virtual void updateName(bool forceUpdate)
  {
    // Without forceUpdate, an existing name is kept, so child changes do not rename the cluster
    // until it is forced.
    if (forceUpdate || getName() == null)
    {
      StringBuilder name = new StringBuilder();
      buildName(this, name, 0);
      setName(name.ToString());
    }
  }

  public override string ToString()
  {
    return "POICLUSTER [" + "name:" + getName() + ", " + "position:" + mPosition.getCoordinate().getLatitude() + ", " + mPosition.getCoordinate().getLongitude() + ", " + "cluster level visibility: " + (getClusterIndexForLevel(0) >= 0 ? "0 " : "") + (getClusterIndexForLevel(1) >= 0 ? "1 " : "") + (getClusterIndexForLevel(2) >= 0 ? "2 " : "") + (getClusterIndexForLevel(3) >= 0 ? "3 " : "") + (getClusterIndexForLevel(4) >= 0 ? "4 " : "") + (getClusterIndexForLevel(5) >= 0 ? "5 " : "") + (getClusterIndexForLevel(6) >= 0 ? "6 " : "") + (getClusterIndexForLevel(7) >= 0 ? "7 " : "") + (getClusterIndexForLevel(8) >= 0 ? "8 " : "") + ", " + "direct children: " + getDirectChildIds().size() + ", " + "overall children: " + getOverallChildCount() + ", " + "UUID: " + getUuid() + ", parentId: " + getParentId() + "]";
  }

  public override void printTree(int level)
  {
    base.printTree(level);
    // Loads children known only by id so they print as entries instead of bare ids.
    this.loadChildren(false);
    Poi childPoi;
    foreach (MapImpl.Entry<UUID, Poi> entry in mChildPois.entrySet())
    {
      childPoi = entry.getValue();
      if (childPoi != null)
      {
        childPoi.printTree(level + 1);
      }
      else
      {
        System.SystemJava.out2.println(Poi.indentedString("POI " + entry.getKey(), level + 1));
      }
    }
  }
}

}
