/*
 * Groups map points greedily, with each incoming point checked against a spatial grid (PoiGrid)
 * for its nearest neighbour within the cluster threshold. The point then stays alone, joins a
 * cluster already built or preloaded in this run, or is paired with that neighbour in a new
 * PoiCluster that takes the neighbour's place in the grid. startClusteringWith has to run first,
 * because it creates both grids and resets the change records. Points of categories with a
 * keep-unclustered factor are queued per category and only clustered in processLazyPois, which
 * every result getter runs before answering. While tracking is on, maps keyed by UUID collect
 * added or updated, merged and removed points for the caller.
 */
using System;
using java.lang;
using java.util;
using valderen.mapobject;
using shared.valderen.mapobject;
using shared.valderen.mapobject.clustering;
using shared.valderen.mapobject.importer;
using shared.valderen.mapobject.store;
using shared.valderen.util;
using valderen.mapobject.store;
using pelvabex.util;
using SystemJava = System.SystemJava;

namespace valderen.mapobject.clustering {

public class ClusterStrategyGreedy : ObjectJava , IClusterStrategy {
  private void initMembers() {
    mDebugChanges = false;
    mGenerateClusterNames = true;
    mCheckForDuplicates = false;
  }

  public ClusterStrategyGreedy() {
    initMembers();

    mAddedOrUpdatedPois = new HashMap<UUID, Poi>();
    mMergedPois = new HashMap<UUID, Poi>();
    mMergedPoisWidthClusterCheck = new HashMap<UUID, Poi>();
    
    mCreatedClusters = new HashSet<UUID>();
    mPrefilledClusters = new HashSet<UUID>();
    mRemovedPoisFromClusters = new VectorNS<Poi>();
    
    mLazyClusterCategories = new HashMap<Integer, VectorNS<Poi>>();
    
    // The last assignments win, so a new instance records changes and prints nothing until
    // setTrackingChanges or setDebugChanges says otherwise.
    mIsTrackingChanges = false;
    mDebugChanges = false;
    mIsTrackingChanges = true;
    mDebugChanges = false;
  }
  
  /// <summary>
  /// Holds the current result, single points and clusters alike, each in the cell of its own
  /// position; it stays null until startClusteringWith creates it.
  /// </summary>
  public PoiGrid mPoiGrid;
  /// <summary>
  /// Holds only plain points seen while the duplicate check is on and is never pruned on merges, so
  /// a point already absorbed into a cluster can still be matched as a duplicate later.
  /// </summary>
  public PoiGrid mPoiGridForDuplicateCheck;
  /// <summary>
  /// Serves both as grid spacing and as the largest sum of latitude and longitude differences for a
  /// merge; a span of 2 thresholds over a spacing of 1 threshold gives ceil(2)+1 = 3, so each
  /// neighbour search scans 3 by 3 cells.
  /// </summary>
  public double mClusterThreshold;
  
  public bool mIsTrackingChanges; 
  /// <summary>
  /// Only clusters listed here or in mPrefilledClusters take a new point as a direct child; any
  /// other nearest entry, even a cluster, is wrapped together with the new point in a fresh
  /// cluster.
  /// </summary>
  public HashSet<UUID> mCreatedClusters;
  public HashSet<UUID> mPrefilledClusters;
    
  /// <summary>
  /// Keyed by UUID, so an entry that changes several times is reported once, in its latest state.
  /// </summary>
  public HashMap<UUID, Poi> mAddedOrUpdatedPois;
  /// <summary>
  /// Receives entries that left the grid while they were not listed in mAddedOrUpdatedPois, that
  /// is, entries the caller never got as added in this tracking period.
  /// </summary>
  public HashMap<UUID, Poi> mMergedPois;
  /// <summary>
  /// Receives every point merged through addPoiWithClusterCheck, plus grid points that had been
  /// reported as added in this period before they were absorbed.
  /// </summary>
  public HashMap<UUID, Poi> mMergedPoisWidthClusterCheck;
  public VectorNS<Poi> mRemovedPoisFromClusters;
  
  public bool mDebugChanges;
  public bool mGenerateClusterNames;
  public bool mCheckForDuplicates;
  
  /// <summary>
  /// Deferred points, keyed by their numeric category, waiting for processLazyPois.
  /// </summary>
  public HashMap<Integer, VectorNS<Poi>> mLazyClusterCategories;
  
  public virtual bool getCheckForDuplicates() {
	return mCheckForDuplicates;
}

public virtual void setCheckForDuplicates(bool checkForDuplicates) {
	mCheckForDuplicates = checkForDuplicates;
}

public virtual bool isTrackingChanges() {
    return mIsTrackingChanges;
  }
  
  /// <summary>
  /// Existing grids are emptied and given the new spacing rather than rebuilt; emptying comes first
  /// because entries keep the cells of the old spacing. mLazyClusterCategories and
  /// mIsTrackingChanges are left as they are, so queued points from before still get processed.
  /// </summary>
  public virtual void startClusteringWith(double clusterThreshold) {
    if (mPoiGrid != null) {
        mPoiGrid.removeAllElements();
        mPoiGrid.setGridSpacing(clusterThreshold);
        mClusterThreshold = clusterThreshold; 
    } else {
        mClusterThreshold = clusterThreshold;
        mPoiGrid = new PoiGrid(clusterThreshold);
    }
    
    if (mPoiGridForDuplicateCheck != null) {
        mPoiGridForDuplicateCheck.removeAllElements();
        mPoiGridForDuplicateCheck.setGridSpacing(clusterThreshold); 
    } else {
        mPoiGridForDuplicateCheck = new PoiGrid(clusterThreshold);
    }
    
    // initialize changed pois
    mAddedOrUpdatedPois.clear();    
    mMergedPois.clear();
    mMergedPoisWidthClusterCheck.clear();
    
    mCreatedClusters.clear();    
    mPrefilledClusters.clear();    
    mRemovedPoisFromClusters.removeAllElements();    
  }
  
  /// <summary>
  /// A null iterable is ignored.
  /// </summary>
  public virtual void removePoisFromClusters(Iterable<Poi> poisToRemove) {
    if (poisToRemove != null) {
      foreach (var poiToRemove in poisToRemove) {
        removePoiFromClusters(poiToRemove);
      }
    }
  }
  
  /// <summary>
  /// Searches mPoiGrid within the threshold around the point's position and stops at the first
  /// match: a plain entry with the same UUID is taken out of the grid, or a cluster listing the
  /// UUID among its direct children loses that child. Points nested deeper inside a sub-cluster are
  /// not looked for.
  /// </summary>
  public virtual void removePoiFromClusters(Poi poiToRemove) {
    VectorNS<Poi> poisAtDeletePos = mPoiGrid.getPoisWithinRange(poiToRemove, mClusterThreshold);
    PoiCluster existingCluster;
    foreach (var poiAtDeletePos in poisAtDeletePos) {
      // Plain entries with another UUID are skipped; the matching one leaves the grid and counts
      // as merged.
      if (poiAtDeletePos.getType() == shared.valderen.mapobject.MapObject.MetaType.POI) {
        if (!poiAtDeletePos.getUuid().Equals(poiToRemove.getUuid())) {
          continue;
        }
        mPoiGrid.removePoi(poiAtDeletePos);
        // track changes
        if (mIsTrackingChanges) {
          mMergedPois.put(poiAtDeletePos.getUuid(), poiAtDeletePos);
          if (mDebugChanges) {
            SystemJava.out2.println("> remove existing poi "+ poiAtDeletePos+"\n"+
              "  from poi grid");
            SystemJava.out2.println("  because it matches poi to remove "+poiToRemove);
          }
        }
        break;
      }
      // Any entry that is not a plain point is handled as a PoiCluster.
      existingCluster = (PoiCluster)poiAtDeletePos;
      if (existingCluster.getDirectChildIds().contains(poiToRemove.getUuid())) {
        existingCluster.removeDirectChild(poiToRemove);
        // track changes
        if (mIsTrackingChanges) {
          mAddedOrUpdatedPois.put(existingCluster.getUuid(), existingCluster);
          mRemovedPoisFromClusters.addElement(poiToRemove);
          if (mDebugChanges) {
            SystemJava.out2.println("> remove poi "+poiToRemove+"\n"+
                    "  from grid cluster "+existingCluster);
            SystemJava.out2.println("  - added grid cluster to changed pois");
          }
        }
        // With tracking on, a cluster left with at most one direct child gives up its last child,
        // which is reported as updated; the grid itself is left as it is. With tracking off, the
        // cluster keeps that child.
        if (existingCluster.getDirectChildCount() <= 1) {
          if (mIsTrackingChanges) {
            existingCluster.loadChildren(false);
            Poi remainingPoi = existingCluster.getDirectChilds().iterator().next();
            mAddedOrUpdatedPois.put(remainingPoi.getUuid(), remainingPoi);
            if (mDebugChanges) {
              SystemJava.out2.println("  - dissolved grid cluster, because there is only one child left");
              SystemJava.out2.println("  - added single child "+remainingPoi+" to changed pois");
            }
            existingCluster.removeDirectChild(remainingPoi);
          }
        }
        break;
      }
    }
  }
  
  public virtual void addPoiWithClusterCheck(Poi newPoi, bool clusterSameCategoryOnly) {
    addPoiWithClusterCheck(newPoi, clusterSameCategoryOnly, false);
  }
  
  /// <summary>
  /// Example: "Bakery" and "Cafe" give "Bakery, Cafe"; equal names give name1 unchanged; a null
  /// name1 gives name2. When one name starts with "{" and the other contains it, nothing is
  /// appended. A name1 of 50 characters or more is returned as it is.
  /// </summary>
  public virtual String createAggregateName(String name1, String name2) {
    String newName = null;

    
    if (name1 != null && name1.Length > 0) {
      newName = name1;
    }

    // && binds tighter than ||, so a null name1 always takes the appending path, and the brace
    // tests only run for non-null names.
    if (  name1 == null || !name1.Equals(name2) &&
            !(name2 != null && name2.startsWith("{") &&
            name1.indexOf(name2) >= 0) &&  // some os categories are deduced from first tag. so if the name begins with "{": concat.only if different OS categories
            !(name1.startsWith("{") && name2 != null &&
            name2.indexOf(name1) >= 0)) {
    
    if (newName == null || newName.Length < 50) {
      if (name2 != null && name2.Length > 0) {
        if (newName != null && newName.Length > 0) {
          newName += ", "+name2;
        } else {
          newName = name2;
        }
        // An overlong result is cut to 47 characters plus "...", 50 in all. If a "}" comes after
        // position 47 before any later "{o", the cut moves just past that "}" so the open brace
        // group stays whole.
        if (newName != null && newName.Length > 50) {
          int cutIndex = 47;
          int indexOfOpenningBracket = newName.indexOf("{o", cutIndex);
          int indexOfClosingBracket = newName.indexOf("}", cutIndex);
          if ((indexOfOpenningBracket == -1 && indexOfClosingBracket >= 0) ||
              (indexOfOpenningBracket > -1 && indexOfClosingBracket < indexOfOpenningBracket)) {
            cutIndex = indexOfClosingBracket + 1;
          }
          
          newName = newName.substring(0, cutIndex) + "...";
        }
      }
    }
  }
    return newName;
  }

  
  /// <summary>
  /// When the category's minimum cluster level is above clusterLevel, the point goes straight into
  /// mPoiGrid with no neighbour search and no duplicate check. It can still become the nearest
  /// entry of a later point. Unknown categories take the full path, with the category's
  /// keep-unclustered handling on.
  /// </summary>
  public virtual void addPoiWithClusterCheck(Poi newPoi, bool clusterSameCategoryOnly, bool updateParentIds, int clusterLevel) {
    OsmCategories.OsmCategory catDevXml = OsmCategories.getInstance().getCategoryByNumeric(newPoi.getCategory());
    if (catDevXml != null) {
      if (clusterLevel < catDevXml.getMinClusterLevel()) {
        mPoiGrid.addPoi(newPoi);
        if (mIsTrackingChanges) {
          mAddedOrUpdatedPois.put(newPoi.getUuid(), newPoi);
          if (mDebugChanges) {
            SystemJava.out2.println("> add poi "+ newPoi);
          }
        }
        return;
      }
    }
    addPoiWithClusterCheck(newPoi, clusterSameCategoryOnly, updateParentIds);
  }

  public virtual void addPoiWithClusterCheck(Poi newPoi, bool clusterSameCategoryOnly, bool updateParentIds) {
    addPoiWithClusterCheck(newPoi, clusterSameCategoryOnly, updateParentIds, true);
  }
  
  /// <summary>
  /// Counting null as 0 lets the property comparison work when either point has no properties
  /// string.
  /// </summary>
  public virtual int lengthOfString(String str) {
    if (str != null) {
      return str.Length;
    }
    return 0;
    
  }
  
  /// <summary>
  /// Stored on each call; processLazyPois reuses the values from the most recent call for all
  /// deferred points.
  /// </summary>
  public bool mClusterSameCategoryOnly;
  public bool mUpdateParentIds;
  
  public virtual void addPoiWithClusterCheck(Poi newPoi, bool clusterSameCategoryOnly, bool updateParentIds, bool respectCategoryKeepUnclusteredPois) {
    Poi nearestPoi = null;
    
    mClusterSameCategoryOnly = clusterSameCategoryOnly;
    mUpdateParentIds = updateParentIds;
    
    // Plain points of a category with a positive keep factor are queued and enter no grid yet.
    // processLazyPois passes false here, so those points are not queued again.
    if (respectCategoryKeepUnclusteredPois && newPoi.getType() != shared.valderen.mapobject.MapObject.MetaType.POICLUSTER) {
      OsmCategories.OsmCategory cat = OsmCategories.getInstance().getCategoryByNumeric(newPoi.getCategory());
      if (cat != null && cat.getKeepHighPriorityPoisUnclusteredThresholdFactor() > 0) {
        VectorNS<Poi> lazyCatPois = mLazyClusterCategories.get(newPoi.getCategory());
        if (lazyCatPois == null) {
          lazyCatPois = new VectorNS<Poi>();
          mLazyClusterCategories.put(newPoi.getCategory(), lazyCatPois);
        }
        lazyCatPois.add(newPoi);    
        return;
      }
    }
    
    // The duplicate search ignores category. A similar point is dropped: the kept one takes the
    // longer properties string, and a positive altitude if its own is at most 0 (0 and a new 312.5
    // give 312.5). The dropped point is deleted from its source store, with any exception ignored,
    // and mPoiGrid is never touched.
    if (getCheckForDuplicates() && newPoi.getType() == shared.valderen.mapobject.MapObject.MetaType.POI) {
      nearestPoi = mPoiGridForDuplicateCheck.getNearestPoiWithinRange(newPoi, mClusterThreshold, false);

      bool addDuplicatePoi = false;
      if (nearestPoi != null) {
        if (nearestPoi.isSimilarTo(newPoi)) {
          bool nearestPoiChanged = false;
          if (lengthOfString(newPoi.getPropertiesAsJsonString()) >
                lengthOfString(nearestPoi.getPropertiesAsJsonString())) {
            nearestPoi.setPropertiesAsJsonString(newPoi.getPropertiesAsJsonString());
            nearestPoiChanged = true;
          }
          if (nearestPoi.getPosition().getCoordinate().getAltitude() <= 0d &&
              newPoi.getPosition().getCoordinate().getAltitude() > 0d) {
            nearestPoi.getPosition().getCoordinate().setAltitude(newPoi.getPosition().getCoordinate().getAltitude());
            nearestPoiChanged = true;
          }
          // track changes
          if (nearestPoiChanged && !mAddedOrUpdatedPois.containsKey(nearestPoi.getUuid())) {
            mAddedOrUpdatedPois.put(nearestPoi.getUuid(), nearestPoi);
          }
          try {
            newPoi.getSourceMapObjectStore().getMapObjectWriter().deleteMapObject(newPoi);
          } catch (System.Exception) {
          }
          return;      
        } else {
          addDuplicatePoi = false;
        }
      }
      if (!addDuplicatePoi) {
        mPoiGridForDuplicateCheck.addPoi(newPoi); 
      }
    }
    
    // This search decides between three outcomes: stand alone, join a known cluster, or form a new
    // cluster with the neighbour.
    nearestPoi = mPoiGrid.getNearestPoiWithinRange(newPoi, mClusterThreshold, clusterSameCategoryOnly);

   	if (nearestPoi == null) {

		mPoiGrid.addPoi(newPoi);

		// track changes
		if (mIsTrackingChanges) {
		  mAddedOrUpdatedPois.put(newPoi.getUuid(), newPoi);
		  if (mDebugChanges) {
	            SystemJava.out2.println("> add poi "+ newPoi);
		  }
		}

	} else if (mCreatedClusters.contains(nearestPoi.getUuid()) || mPrefilledClusters.contains(nearestPoi.getUuid())) {

       PoiCluster nearestCluster = (PoiCluster)nearestPoi;
       // if the uuid already exists, update the child count of the corresponding cluster
       if (nearestCluster.getDirectChildIds().contains(newPoi.getUuid())) {
       if (newPoi.getType() == shared.valderen.mapobject.MapObject.MetaType.POICLUSTER) {
         PoiCluster newCluster = (PoiCluster)newPoi;
         // weiterschreiben von vorher kommenden Änderungen in diesen Cluster hinein      
         nearestCluster.addOverallChildCount(newCluster.getChildCountChange());
         // track changes
         if (mIsTrackingChanges) {
           if (!mAddedOrUpdatedPois.containsKey(nearestCluster.getUuid())) {
             mAddedOrUpdatedPois.put(nearestCluster.getUuid(), nearestCluster);
           }
           if (mDebugChanges) {
             SystemJava.out2.println("> update child count of existing grid cluster "+nearestCluster);
             SystemJava.out2.println("  - added grid cluster to changed pois");
             nearestCluster.printTree();
             SystemJava.out2.println();
           }
         }
       }
       } else {
         // The name only grows while the cluster name is non-null and shorter than 50 characters.
         if (mGenerateClusterNames && nearestCluster.getName() != null && nearestCluster.getName().Length < 50) {
           var newName = createAggregateName(nearestCluster.getName(), newPoi.getName());
           nearestCluster.setName(newName);
         }
         nearestCluster.addDirectChild(newPoi, updateParentIds);
         // track changes
         if (mIsTrackingChanges) {
           mAddedOrUpdatedPois.put(nearestCluster.getUuid(), nearestCluster);
           mMergedPoisWidthClusterCheck.put(newPoi.getUuid(), newPoi);
           if (mDebugChanges) {
             SystemJava.out2.println("> merge into existing cluster: new poi "+newPoi+"\n"+
                     "  into existing grid cluster "+nearestCluster);
             SystemJava.out2.println("  - added grid cluster to changed pois");
             nearestCluster.printTree();
             SystemJava.out2.println();
           }
         }
       }
    } else {
      
      // When the nearest entry carries the new point's own UUID, nothing changes. Otherwise the
      // neighbour is taken out of the grid at its own position, and the new cluster is added at
      // the cluster's position.
      if (!newPoi.getUuid().Equals(nearestPoi.getUuid())) {

        PoiCluster newPoiCluster = new PoiCluster();
        newPoiCluster.addDirectChild(nearestPoi, updateParentIds);
        newPoiCluster.addDirectChild(newPoi, updateParentIds);

        mPoiGrid.removePoi(nearestPoi);
        mPoiGrid.addPoi(newPoiCluster);

        if (mGenerateClusterNames) {
            var newName = createAggregateName(nearestPoi.getName(), newPoi.getName());
            newPoiCluster.setName(newName);
        }
        
        // track newly created clusters
        mCreatedClusters.add(newPoiCluster.getUuid());

        // track changes
        if (mIsTrackingChanges) {
          mAddedOrUpdatedPois.put(newPoiCluster.getUuid(), newPoiCluster);
          // A neighbour reported as added in this period is withdrawn from that report and listed
          // among the merged-with-check points. Otherwise it goes to mMergedPois, telling the
          // caller that an entry it already knew was absorbed.
          bool rmNotNull = !(mAddedOrUpdatedPois.remove(nearestPoi.getUuid()) == null);
          if (!rmNotNull) {
            mMergedPois.put(nearestPoi.getUuid(), nearestPoi);
          } else {
            mMergedPoisWidthClusterCheck.put(nearestPoi.getUuid(), nearestPoi);
          }
          mMergedPoisWidthClusterCheck.put(newPoi.getUuid(), newPoi);
          if (mDebugChanges) {
            SystemJava.out2.println("> create new poi cluster: new poi "+newPoi+"\n"+
                    "  with existing grid poi "+nearestPoi);
            SystemJava.out2.println("  - added poi cluster to changed pois");
            SystemJava.out2.println("  - added grid poi to merged pois");
            newPoiCluster.printTree();
            SystemJava.out2.println();
          }
        }
      }
    }
  }
  
  public virtual void addPoisWithClusterCheck(Iterable<Poi> pois, bool clusterSameCategoryOnly) {
    addPoisWithClusterCheck(pois, clusterSameCategoryOnly, false);
  }
  
  /// <summary>
  /// Only points of the given meta type are added, always with parent-id updates off and with
  /// category deferral on.
  /// </summary>
  public virtual void addPoisWithClusterCheck(Iterable<Poi> pois, bool clusterSameCategoryOnly, shared.valderen.mapobject.MapObject.MetaType metaType) {
    if (pois != null) {
      foreach (var poi in pois) {
        if (poi.getType() == metaType) {
          addPoiWithClusterCheck(poi, clusterSameCategoryOnly, false);
        }
      }
    }
  }
  
  public virtual void addPoisWithClusterCheck(Iterable<Poi> pois, bool clusterSameCategoryOnly, bool updateParentIds, int clusterLevel) {
    if (pois != null) {
      foreach (var poi in pois) {
        addPoiWithClusterCheck(poi, clusterSameCategoryOnly, updateParentIds, clusterLevel);
      }
    }
  }

  public virtual void addPoisWithClusterCheck(Iterable<Poi> pois, bool clusterSameCategoryOnly, bool updateParentIds) {
    if (pois != null) {
      foreach (var poi in pois) {
        addPoiWithClusterCheck(poi, clusterSameCategoryOnly, updateParentIds);
      }
    }
  }

  /// <summary>
  /// No neighbour search, duplicate check or change tracking takes place. Clusters loaded this way
  /// are registered as prefilled, so later points can join them directly. These entries never reach
  /// the duplicate grid.
  /// </summary>
  public virtual void addPoiWithoutClusterCheck(Poi poi) {
    mPoiGrid.addPoi(poi);
    
    if (poi.getType() == shared.valderen.mapobject.MapObject.MetaType.POICLUSTER) {
      mPrefilledClusters.add(poi.getUuid());
    }
    if (mDebugChanges) {
      SystemJava.out2.println("> adding poi without cluster check: "+ poi);
    }
  }
  
  public virtual void addPoisWithoutClusterCheck(Iterable<Poi> pois) {
    if (pois != null) {
      foreach (var poi in pois) {
        addPoiWithoutClusterCheck(poi);
      }
    }
  }
  
  /// <summary>
  /// Queued points are processed first so the result is complete; the result is null before
  /// startClusteringWith.
  /// </summary>
  public virtual VectorNS<Poi> getAllClusteredPois() {
    processLazyPois();
    VectorNS<Poi> allPois = null;
    if (mPoiGrid != null) {
      allPois = mPoiGrid.getAllPois();
    }
    return allPois;
  }
  
  /// <summary>
  /// Switching clears the added and merged maps, but not mRemovedPoisFromClusters or
  /// mCreatedClusters.
  /// </summary>
  public virtual void setTrackingChanges(bool isTrackingChanges) {
    mIsTrackingChanges = isTrackingChanges;
    // initialize changed pois
    mAddedOrUpdatedPois.clear();    
    mMergedPois.clear();
    mMergedPoisWidthClusterCheck.clear();
  }
  
  public virtual bool isDebugChanges() {
    return mDebugChanges;
  }
  
  public virtual void setDebugChanges(bool debugChanges) {
    mDebugChanges = debugChanges;
  }
  
  /// <summary>
  /// Per category, each point's score is set to its priority and the list is sorted by score.
  /// Points with a positive priority are then kept apart when no kept point of that category lies
  /// within threshold times factor in a private grid. With a factor of 3, the search spans
  /// ceil(6)+1 = 7 cells per axis. Points that are not kept are clustered normally.
  /// </summary>
  public virtual void processLazyPois() {
    if (mLazyClusterCategories.size() > 0) {
        foreach (var lazyCatPois in mLazyClusterCategories.values()) {
          if (lazyCatPois.size() > 0) {
            
            // Every point in one list shares a category, because the lists are keyed by category.
            var cat = OsmCategories.getInstance().getCategoryByNumeric(lazyCatPois.lastElement().getCategory());
            
            PoiGrid poiGrid = new PoiGrid(mClusterThreshold);
            
            
            foreach (var poi in lazyCatPois) {
                poi.setScore(poi.getPriority());
            }
            
            lazyCatPois.sort(new PoiSorter.PoiScoreSorter());
            VectorNS<Poi> lazyPoisForDelete = new VectorNS<Poi>();
            foreach (var lazyPoi in lazyCatPois) {
              var keepPoi = true;
              if (lazyPoi.getPriority() <= 0) {
                  // Points with a non-positive priority are never kept separate; they are
                  // clustered normally.
                  addPoiWithClusterCheck(lazyPoi, mClusterSameCategoryOnly, mUpdateParentIds, false);
                  continue;
              }
              var clusteredPoi =
                   (Poi)poiGrid.getNearestPoiWithinRange(
                         lazyPoi, 
                         mClusterThreshold*cat.getKeepHighPriorityPoisUnclusteredThresholdFactor());
              keepPoi = (clusteredPoi == null); 
              
              if (keepPoi) {
                lazyPoisForDelete.add(lazyPoi);
                
				// track changes
				mAddedOrUpdatedPois.put(lazyPoi.getUuid(), lazyPoi);

                poiGrid.addPoi(lazyPoi);
              } else {
                addPoiWithClusterCheck(lazyPoi, mClusterSameCategoryOnly, mUpdateParentIds, false);
              }
            }
            // The kept points join the result only now, so none of the category's other points
            // is clustered into them.
            foreach (var keptPoi in lazyPoisForDelete) {
              mPoiGrid.addPoi(keptPoi);
            }
          }
        }
              
      }
      // Clearing the queue makes later getter calls skip this work.
      mLazyClusterCategories.clear();      
  }
  
  public virtual Collection<Poi> getAddedOrUpdatedPois() {
    processLazyPois();
    return mAddedOrUpdatedPois.values();
  }
  
  public virtual Collection<Poi> getMergedPois() {
    processLazyPois();
    return mMergedPois.values();
  }
  
  public virtual Collection<Poi> getMergedPoisWithClusterCheck() {
    processLazyPois();
    return mMergedPoisWidthClusterCheck.values();
  }
  
  
  
  /// <summary>
  /// Runs a complete pass in one call and returns the grid's contents.
  /// </summary>
  public virtual VectorNS<Poi> clusterPois(VectorNS<Poi> pois, double clusterThreshold, bool clusterSameCategoryOnly) {
    startClusteringWith(clusterThreshold);
    addPoisWithClusterCheck((Iterable<Poi>)pois, clusterSameCategoryOnly, false);
    return getAllClusteredPois();
  }
  

  /// <summary>
  /// Returns the field's own vector, not a copy.
  /// </summary>
  public virtual Iterable<Poi> getRemovedPoisFromClusters() {
    processLazyPois();
    return mRemovedPoisFromClusters;
  }
  
  public virtual bool isGenerateClusterNames()
  {
    return mGenerateClusterNames;
  }

  public virtual void setGenerateClusterNames(bool mGenerateClusterNames)
  {
    this.mGenerateClusterNames = mGenerateClusterNames;
  }
}
}
