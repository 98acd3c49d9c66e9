/*
 * Filters and orders tour search results held as TrackItem lists. doesMatch applies the filters of
 * a TrackSearchRequest to one item. applySort orders a list in place by the request's sort key,
 * using the shared static comparators. Each comparator casts both arguments to TrackItem.
 * getTrackById builds a one-item request for a tour id and asks a provider for it.
 */
using System;
using java.lang;
using shared.valderen.util;
using shared.valderen.track.tour;
using shared.valderen.track.tour.searchtypes;
using shared.valderen.location;
using pelvabex.track.tour.searchtypes;
using java.io;
using org.xml.sax.helpers;
using org.xml.sax;
using pelvabex.xml;

namespace pelvabex.track.tour.provider {
public class TourProviderUtil : ObjectJava {
  /// <summary>
  /// Ascending by mDistance, which applySort refreshes from the search location before using this
  /// comparator.
  /// </summary>
  public static IComparator sortByDistance = new DistanceComparator();

public class DistanceComparator : IComparator {
  public virtual int compare(object o1, object o2) { 
      TrackItem ti1 = (TrackItem)o1;
      TrackItem ti2 = (TrackItem)o2;
      return DoubleJava.compare(ti1.mDistance, ti2.mDistance);
    }
}

  public static IComparator sortByName = new NameComparator();

public class NameComparator : IComparator {
  public virtual int compare(object o1, object o2) { 
      TrackItem ti1 = (TrackItem)o1;
      TrackItem ti2 = (TrackItem)o2;
      // Ascending by mName.
      return System.StringEx.compareTo(ti1.mName, ti2.mName);
    }
}

  public static IComparator sortByDifficulty = new DifficultyComparator();

public class DifficultyComparator : IComparator {
  public virtual int compare(object o1, object o2) { 
      TrackItem ti1 = (TrackItem)o1;
      TrackItem ti2 = (TrackItem)o2;
      // Ascending by difficulty: values 2 and 5 give -3, so the item with difficulty 2 comes
      // first.
      return ti1.mDifficulty - ti2.mDifficulty;
    }
}

  public static IComparator sortByHeightMeters = new HeightMetersComparator();

public class HeightMetersComparator : IComparator {
  public virtual int compare(object o1, object o2) { 
      TrackItem ti1 = (TrackItem)o1;
      TrackItem ti2 = (TrackItem)o2;
      // Ascending by mAlt.
      return ti1.mAlt - ti2.mAlt;
    }
}

  public static IComparator sortByExperience = new ExperienceComparator();

public class ExperienceComparator : IComparator {
  public virtual int compare(object o1, object o2) { 
      TrackItem ti1 = (TrackItem)o1;
      TrackItem ti2 = (TrackItem)o2;
      // The operands are swapped, so higher mExperience comes first: values 8 and 3 give 3 - 8 =
      // -5, and the item with 8 leads.
      return ti2.mExperience - ti1.mExperience;
    }
}

    
    
  /// <summary>
  /// Only the static members are used; the constructor is internal.
  /// </summary>
  internal TourProviderUtil() {}    

  //sorts in place  
    public static VectorNS<TrackItem> applySort(VectorNS<TrackItem> input,
                                               TrackSearchRequest trackSearchRequest) {
        // A null list returns null; otherwise the same list object is returned after sorting.
        if (input == null) {
              return null;
          }
        
        if (trackSearchRequest.mSearchSort == SearchSort.SORT_BY_NAME) {
          input.sort(sortByName);
        } else if (trackSearchRequest.mSearchSort == SearchSort.SORT_BY_SCHWIERIGKEIT) {
          input.sort(sortByDifficulty);
        } else if (trackSearchRequest.mSearchSort == SearchSort.SORT_BY_HOEHENMETER) {
          input.sort(sortByHeightMeters);
        } else if (trackSearchRequest.mSearchSort == SearchSort.SORT_BY_ERLEBNIS) {
          input.sort(sortByExperience);
        } else  {
            // Any other sort value, including distance, sorts by distance. The distances are
            // updated first because DistanceComparator only reads the stored mDistance.
            Coordinate currentpos = trackSearchRequest.getSearchLocation();
            foreach (TrackItem sti in input) {
              sti.updateDistanceFrom(currentpos);
            }
          input.sort(sortByDistance);
        }
        return input;
    }
    
    
    public static bool doesMatch(TrackItem trackItem, TrackSearchRequest searchRequest) {
        if (searchRequest.mSearchMode == SearchMode.SEARCH_MODE_TOUR_NAME) {
            // Name mode is a case-insensitive substring test: a search for "alp" matches "Alpine
            // Loop". In this mode the distance filter is skipped.
            if (System.StringEx.indexOf(System.StringEx.toLowerCase(trackItem.mName), System.StringEx.toLowerCase(searchRequest.getSearchName())) == -1) {
                return false;
            }
        } else {
            // Items without a location, and requests without a search location, pass the distance
            // filter.
            if (SearchDistance.DISTANCE_NO != searchRequest.mSearchDistance) {
              if (trackItem.mLocation != null) {
                Coordinate location = searchRequest.getSearchLocation();
                if (location != null) {
                  // Meters are turned into whole kilometers by truncation: 20,900 m becomes 20 and
                  // passes a limit value of 20.
                  if ((int) (location.distance(trackItem.mLocation) / 1000) >  searchRequest.mSearchDistance.getValue()) { 
                    return false;
                  }  
                }
              }
            }
        }
        // Types form a bit mask. With selected 0b0101, an item of type 0b0010 gives 0 and is
        // rejected, and a mask of 0 turns the type filter off. This filter and the ones after it
        // apply in both search modes.
        int selectedTypes = TourType.toInt(searchRequest.mSearchTypes);
        if (selectedTypes != 0) {
            if ((selectedTypes & trackItem.mType) == 0) {
                return false;
            }
        }
            
        if (SearchDifficulty.DIFFICULTY_NO != searchRequest.mSearchDifficulty) {
            // Difficulty and duration are upper bounds, and an item equal to the limit passes.
            if (trackItem.mDifficulty > searchRequest.mSearchDifficulty.getValue()) {
                return false;
            }
        }

        if (SearchDuration.DURATION_NO != searchRequest.mSearchDuration) {
            if (trackItem.mDuration > searchRequest.mSearchDuration.getValue()) {
                return false;
            }
        }
        
        if (searchRequest.getTourId() != null) {
          // When a tour id is set, only an item with that exact id matches.
          if (!searchRequest.getTourId().Equals(trackItem.mId)) {
            return false;
          }
        }
        
      return true;
    }

    public static TrackItem getTrackById(ITourProvider provider, string id, bool useNetwork) {
      TrackSearchRequest trackSearchRequest = new TrackSearchRequest();
      trackSearchRequest.setTourId(id);
      // Asks for at most one item, with the distance set to DISTANCE_20.
      trackSearchRequest.mSearchDistance = SearchDistance.DISTANCE_20;
      trackSearchRequest.mLimit = 1;

      trackSearchRequest.mSearchSource = new SearchSource(); 
      // Searches offline unless useNetwork is true, and pk2 search is turned off.
      trackSearchRequest.mSearchSource.setSearchOffline(!useNetwork);
      trackSearchRequest.mSearchSource.setSearchPk2(false);
      
      TourSearchResult result = provider.getTracks(trackSearchRequest);
      // Returns the first item, or null when the provider gives no result or an empty list.
      if (result != null && result.getTrackItems() != null && result.getTrackItems().size() > 0) {
        return result.getTrackItems().get(0);
      }
      return null;
    }
}
}
