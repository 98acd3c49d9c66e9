/*
 * Holds the fixed catalogue of map-object categories as a lazily created singleton. initCategories
 * constructs each OsmCategory, and every constructor appends the category to allCategories and,
 * when given one, to poiCategories or tourCategories, recording its position in each. Lookups then
 * go by that position, by numeric value through a map built on first use, or by track-type index
 * into tourCategories. getCategoriesBlockedForDynamicClustering caches the numbers of categories
 * exempt from dynamic clustering. A StringHelper subclass turns category placeholders into
 * category names.
 */
using java.util;
using shared.valderen.util;
using shared.valderen.langjava;
namespace shared.valderen.mapobject.importer
{ 
public class OsmCategories : java.lang.ObjectJava
{

  internal OsmCategories() { initCategories(); placeHolderReplacer = new CategoryPlaceholderReplacer(this); }
  
  /// <summary>
  /// Read when initCategories runs, so changing it afterwards does not affect categories already
  /// built; it is passed for peaks, huts, places and hospitals.
  /// </summary>
  public static bool DontClusterDynamically = true;
  
  public static OsmCategories mInstance;
  
  public static OsmCategories getInstance()
  {
    // Created on the first call; later calls return the same instance.
    if (mInstance == null)
      mInstance = new OsmCategories();
    return mInstance;
  }

  /// <summary>
  /// Every category in construction order; getIndex is the position in this list.
  /// </summary>
  public VectorNS<OsmCategory> allCategories;

  /// <summary>
  /// Categories listed by getPoiCategories; GENERAL_DESTPOINT and the tour categories are not in
  /// it.
  /// </summary>
  public VectorNS<OsmCategory> poiCategories;

  /// <summary>
  /// Tour sports in construction order; the position here is the track-type index used by
  /// getCategoryForTrackTypeIndex.
  /// </summary>
  public VectorNS<OsmCategory> tourCategories;

  /// <summary>
  /// Null until the first getCategoryByNumeric call.
  /// </summary>
  public HashMap<java.lang.Integer, OsmCategory> allCategoriesByNumeric;

  /// <summary>
  /// Cache for getCategoriesBlockedForDynamicClustering; it stays null until the first call.
  /// </summary>
  public int[] NotClusteredCategories;
  public virtual int[] getCategoriesBlockedForDynamicClustering()
  {
    // Built once and then reused, since initCategories does not clear it. With
    // DontClusterDynamically true the result is {10001, 10002, 10100, 10101, 10102, 10103, 10206},
    // in allCategories order.
    if (NotClusteredCategories == null)
    {
      VectorNS<java.lang.Integer> list = new VectorNS<java.lang.Integer>();
      for (int i = 0; i < allCategories.size(); i++)
      {
        OsmCategory category = allCategories.elementAt(i);
        if (category.dontClusterDynamically)
          list.addElement(new java.lang.Integer(category.getCategory()));
      }
      int[] notClusteredCategories = new int[list.size()];
      for (int i = 0; i < notClusteredCategories.Length; i++)
        notClusteredCategories[i] = list.elementAt(i).intValue();
      NotClusteredCategories = notClusteredCategories;
    }
    return NotClusteredCategories;
  }
  
  public StringHelper placeHolderReplacer;

  public virtual void initCategories()
  {
    allCategories = new VectorNS<OsmCategory>();
    poiCategories = new VectorNS<OsmCategory>();
    tourCategories = new VectorNS<OsmCategory>();
    
    // Construction order sets the indices: the waypoint is 0 in both allCategories and
    // poiCategories, the navpoint is 1 and the camera is 2.
    GENERAL_WAYPOINT = new OsmCategory(allCategories, poiCategories, 4, StringTable.mPoiCategory_Waypoint, "poi_wp.svg");
    GENERAL_NAVPOINT = new OsmCategory(allCategories, poiCategories, 5, StringTable.mPoiCategory_Navpoint, "poi_wp.svg");
    GENERAL_CAMERA = new OsmCategory(allCategories, poiCategories, 3, StringTable.mPoiCategory_Camera, "poi_cam.svg");
    // A null detail list keeps this category out of poiCategories, so its detailIndex stays -1
    // while its index is 3.
    GENERAL_DESTPOINT = new OsmCategory(allCategories, null, 6, StringTable.mPoiCategory_DestinationPt, "poi_wp.svg");
    // Peak: minimum cluster level 1, not imported without a name, and keep factor 2.
    NATURAL_PEAK = new OsmCategory(allCategories, poiCategories, 10001, StringTable.mPoiCategory_Peak, "poi_peak.svg", DontClusterDynamically, 1, false, 2);
    TOURISM_ALPINE_HUT = new OsmCategory(allCategories, poiCategories, 10002, StringTable.mPoiCategory_AlpineHut, "poi_hut.svg", DontClusterDynamically);
    
    // The capital gets int.MaxValue as its minimum cluster level and the city gets 5; the other
    // categories use the default of 1.
    PLACE_CAPITAL = new OsmCategory(allCategories, poiCategories, 10100, StringTable.mPoiCategory_Capital, "poi_city.svg", DontClusterDynamically, int.MaxValue);
    PLACE_CITY = new OsmCategory(allCategories, poiCategories, 10101, StringTable.mPoiCategory_City, "poi_city.svg", DontClusterDynamically, 5);
    PLACE_TOWN = new OsmCategory(allCategories, poiCategories, 10102, StringTable.mPoiCategory_Town, "poi_village.svg", DontClusterDynamically);
    PLACE_VILLAGE = new OsmCategory(allCategories, poiCategories, 10103, StringTable.mPoiCategory_Village, "poi_village.svg", DontClusterDynamically);
    
    // Amenities other than the hospital take every default: dynamic clustering allowed, level 1,
    // imported without a name, and keep factor 0.
    AMENITY_RESTAURANT = new OsmCategory(allCategories, poiCategories, 10202, StringTable.mPoiCategory_Restaurant, "poi_restaurant.svg");
    AMENITY_FUEL = new OsmCategory(allCategories, poiCategories, 10203, StringTable.mPoiCategory_Fuel, "poi_fuel.svg");
    AMENITY_FAST_FOOD = new OsmCategory(allCategories, poiCategories, 10204, StringTable.mPoiCategory_Fastfood, "poi_fastfood.svg");
    AMENITY_CAFE = new OsmCategory(allCategories, poiCategories, 10205, StringTable.mPoiCategory_Cafe, "poi_cafe.svg");
    AMENITY_HOSPITAL = new OsmCategory(allCategories, poiCategories, 10206, StringTable.mPoiCategory_Hospital, "poi_hospital.svg", DontClusterDynamically);
    AMENITY_PUB_BAR = new OsmCategory(allCategories, poiCategories, 10207, StringTable.mPoiCategory_Pub, "poi_pub.svg");
    AMENITY_TOILETS = new OsmCategory(allCategories, poiCategories, 10208, StringTable.mPoiCategory_Toilets, "poi_toilet.svg");
    AMENITY_ATM = new OsmCategory(allCategories, poiCategories, 10209, StringTable.mPoiCategory_Atm, "poi_atm.svg");
    AMENITY_BAR = new OsmCategory(allCategories, poiCategories, 10210, StringTable.mPoiCategory_Bar, "poi_pub.svg");
    AMENITY_BUS_STATION = new OsmCategory(allCategories, poiCategories, 10211, StringTable.mPoiCategory_BusStation, "poi_bus.svg");
    AMENITY_THEATER = new OsmCategory(allCategories, poiCategories, 10212, StringTable.mPoiCategory_Theater, "poi_theater.svg");
    AMENITY_CINEMA = new OsmCategory(allCategories, poiCategories, 10213, StringTable.mPoiCategory_Cinema, "poi_cinema.svg");
    AMENITY_NIGHTCLUB = new OsmCategory(allCategories, poiCategories, 10214, StringTable.mPoiCategory_Nightclub, "poi_nightclub.svg");
    AMENITY_BIERGARTEN = new OsmCategory(allCategories, poiCategories, 10215, StringTable.mPoiCategory_Biergarten, "poi_beergarden.svg");
    AMENITY_ICE_CREAM = new OsmCategory(allCategories, poiCategories, 10216, StringTable.mPoiCategory_IceCream, "poi_icecream.svg");
    AMENITY_TAXI = new OsmCategory(allCategories, poiCategories, 10217, StringTable.mPoiCategory_Taxi, "poi_taxi.svg");

    // Tour order fixes the track-type indices: 0 is hiking, 1 mountain biking, 2 cycling, and so
    // on up to 10 for via ferrata.
    TOUR_HIKING = new OsmCategory(allCategories, tourCategories, 1301, StringTable.mSportsWandern, "wandern.svg");
    TOUR_MOUNTAINBIKING = new OsmCategory(allCategories, tourCategories, 1302, StringTable.mSportsMountainbiken, "mtb.svg");
    TOUR_CYCLING = new OsmCategory(allCategories, tourCategories, 1303, StringTable.mSportsRadfahren, "rad.svg");
    TOUR_SKITOURING = new OsmCategory(allCategories, tourCategories, 1304, StringTable.mSportsSkitouren, "ski.svg");
    TOUR_NORDICWALKING = new OsmCategory(allCategories, tourCategories, 1305, StringTable.mSportsNordicWalking, "walking.svg");
    TOUR_HORSERIDING = new OsmCategory(allCategories, tourCategories, 1306, StringTable.mSportsReiten, "reiten.svg");
    TOUR_SLEDGING = new OsmCategory(allCategories, tourCategories, 1307, StringTable.mSportsRodeln, "rodeln.svg");
    TOUR_SNOWSHOE = new OsmCategory(allCategories, tourCategories, 1308, StringTable.mSportsSchneeschuh, "sschuh.svg");
    TOUR_SNOWBOARD = new OsmCategory(allCategories, tourCategories, 1309, StringTable.mSportsSnowboard, "board.svg");
    TOUR_CLIMBING = new OsmCategory(allCategories, tourCategories, 1310, StringTable.mSportsKlettern, "klettern.svg");
    TOUR_VIAFERRATA = new OsmCategory(allCategories, tourCategories, 1311, StringTable.mSportsKlettersteig, "klettersteig.svg");

    
    
  }
  
  public virtual int getMinimalPoiCategory()
  {
    // The camera's number 3 is the smallest in poiCategories, below the waypoint's 4 and the
    // navpoint's 5.
    return GENERAL_CAMERA.getCategory();
  }
  
  public OsmCategory GENERAL_WAYPOINT;
  public OsmCategory GENERAL_NAVPOINT;
  public OsmCategory GENERAL_CAMERA;
  public OsmCategory GENERAL_DESTPOINT;

  public OsmCategory NATURAL_PEAK;
  public OsmCategory TOURISM_ALPINE_HUT;
  
  public OsmCategory PLACE_CAPITAL;
  public OsmCategory PLACE_CITY;
  public OsmCategory PLACE_TOWN;
  public OsmCategory PLACE_VILLAGE;
  
  public OsmCategory AMENITY_RESTAURANT;
  public OsmCategory AMENITY_FUEL;
  public OsmCategory AMENITY_FAST_FOOD;
  public OsmCategory AMENITY_CAFE;
  public OsmCategory AMENITY_HOSPITAL;
  public OsmCategory AMENITY_PUB_BAR;
  public OsmCategory AMENITY_TOILETS;
  public OsmCategory AMENITY_ATM;
  public OsmCategory AMENITY_BAR;
  public OsmCategory AMENITY_BUS_STATION;
  public OsmCategory AMENITY_THEATER;
  public OsmCategory AMENITY_CINEMA;
  public OsmCategory AMENITY_NIGHTCLUB;
  public OsmCategory AMENITY_BIERGARTEN;
  public OsmCategory AMENITY_ICE_CREAM;
  public OsmCategory AMENITY_TAXI;

  public OsmCategory TOUR_HIKING;
  public OsmCategory TOUR_MOUNTAINBIKING;
  public OsmCategory TOUR_CYCLING;
  public OsmCategory TOUR_SKITOURING;
  public OsmCategory TOUR_NORDICWALKING;
  public OsmCategory TOUR_HORSERIDING;
  public OsmCategory TOUR_SLEDGING;
  public OsmCategory TOUR_SNOWSHOE;
  public OsmCategory TOUR_SNOWBOARD;
  public OsmCategory TOUR_CLIMBING;
  public OsmCategory TOUR_VIAFERRATA;
  
  public class OsmCategory : java.lang.ObjectJava, INamed
  {
    /// <summary>
    /// Returned by getCategory and used as the key in allCategoriesByNumeric and in placeholders.
    /// </summary>
    public  int numericRepresentation;
    public string name;
    /// <summary>
    /// -1 until the category is added to a collection; after that, its position in allCategories.
    /// </summary>
    public int index;
    /// <summary>
    /// Position in the detail list (poiCategories or tourCategories), or -1 when none was given.
    /// </summary>
    public int detailIndex;
    public string iconName;
    public bool dontClusterDynamically;
    public int mMinClusterLevel;
    public bool mImportWithoutName;
    /**
     *  Determines, HOW HIGH the factor has to be to allow keeping the poi on soft clustering
     * -1 -> dont keep
     * 0 -> always keep
     * 1 -> moderate keep
     * 2 -> aggressive keep
     * 
     */
    public int keepHighPriorityPoisUnclusteredThresholdFactor;
    
    void initMembers()
    {
      index = -1;
      detailIndex = -1;
    }
    
    /// <summary>
    /// The overloads chain to the full constructor with these defaults: no icon, dynamic clustering
    /// allowed, minimum cluster level 1, imported without a name, and keep factor 0.
    /// </summary>
    internal OsmCategory(VectorNS<OsmCategory> collection, VectorNS<OsmCategory> detailCollection, int value, string name)
      : this( collection,  detailCollection,  value,  name, null)
      {}
    
    internal OsmCategory(VectorNS<OsmCategory> collection, VectorNS<OsmCategory> detailCollection, int value, string name, string iconName)
      : this( collection,  detailCollection,  value,  name,  iconName, false)
      {}
    
    internal OsmCategory(VectorNS<OsmCategory> collection, VectorNS<OsmCategory> detailCollection, int value, string name, string iconName, bool dontClusterDynamically)
      : this( collection,  detailCollection,  value,  name,  iconName, dontClusterDynamically, 1)
      {}

    internal OsmCategory(VectorNS<OsmCategory> collection, VectorNS<OsmCategory> detailCollection, int value, string name, string iconName, bool dontClusterDynamically, int minClusterLevel)
      : this( collection,  detailCollection,  value,  name,  iconName, dontClusterDynamically, minClusterLevel, true)
      {}

    
    internal OsmCategory(VectorNS<OsmCategory> collection, VectorNS<OsmCategory> detailCollection, int value, string name, string iconName, bool dontClusterDynamically, int minClusterLevel, bool importWithoutName)
      : this( collection,  detailCollection,  value, name, iconName, dontClusterDynamically, minClusterLevel, importWithoutName, 0)
      {}
    
    internal OsmCategory(VectorNS<OsmCategory> collection, VectorNS<OsmCategory> detailCollection, int value, string name, string iconName, bool dontClusterDynamically, int minClusterLevel, bool importWithoutName, int keepHighPriorityPoiUnClusteredFactor)
    {
      // initMembers runs first, so both indices start at -1 and only a non-null list overwrites
      // them.
      initMembers();
      numericRepresentation = value;
      this.name = name;
      this.iconName = iconName;
      this.dontClusterDynamically = dontClusterDynamically;
      this.mMinClusterLevel = minClusterLevel;
      this.mImportWithoutName = importWithoutName;
      this.keepHighPriorityPoisUnclusteredThresholdFactor = keepHighPriorityPoiUnClusteredFactor;
      if(collection != null)
      {
        collection.addElement(this);
        // The index is taken right after appending, so it matches the element's position as long
        // as the list is only appended to.
        index = collection.size() - 1;
      }
      if(detailCollection != null)
      {
        detailCollection.addElement(this);
        detailIndex = detailCollection.size() - 1;
      }
    }

    public virtual string getName()
    {
      return name;
    }

    public virtual int getKeepHighPriorityPoisUnclusteredThresholdFactor()
    {
      return keepHighPriorityPoisUnclusteredThresholdFactor;
    }
    
    public virtual int getCategory()
    {
      return numericRepresentation;
    }

    public virtual string getIconName()
    {
      return iconName;
    }

    public virtual int getIndex()
    {
      return index;
    }

    

    public virtual int getDetailIndex()
    {
      return detailIndex;
    }
    /**
     * 
     * @return the {@link Poi.clusterLevel} to this OsmCategory
     */
    public virtual int getMinClusterLevel()
    {
      return mMinClusterLevel;
    }

    public virtual bool getImportWithoutName()
    {
      return mImportWithoutName;
    }

  }

  public virtual string resolvePlaceHolders(string str)
  {
    // Delegates to the replacer created in the constructor.
    return placeHolderReplacer.replaceVariables(str);
  }
  

  /**
   * Returns the poi categories.
   * @return a vector of the poi categories.
   */
  public virtual IVectorNsRead<OsmCategory> getPoiCategories()
  {
    return poiCategories;
  }
  
  /**
   * get the names of all the poi categories.
   * @return an array which contains the names of all poi categories
   */
  
  public virtual string[] getPoiCategoryNames()
  {
        // Names follow poiCategories order, which matches each category's getDetailIndex.
        IVectorNsRead<OsmCategory> categories = getPoiCategories();
    string[] categoriesName = new string[categories.size()];
    
    for (int i = 0; i < categoriesName.Length; i++)
    {
      categoriesName[i] = categories.elementAt(i).getName();
    }
        
    return categoriesName;
  }
  
  /// <summary>
  /// Builds a token such as "{o10001}", which resolvePlaceHolders turns back into the category name
  /// through CategoryPlaceholderReplacer.
  /// </summary>
  public virtual string placeHolderForCategory(int category)
  {
    return "{o" + category + "}";
  }
  
  public virtual OsmCategory getCategoryByNumeric(int numericValue)
  {
      // Builds the map from allCategories on first use; a duplicate number would keep the later
      // category.
      if (allCategoriesByNumeric == null)
      {
      HashMap<java.lang.Integer, OsmCategory> hashMap = new HashMap<java.lang.Integer, OsmCategory>();
      for (int i = 0; i < allCategories.size(); i++)
      {
        OsmCategory category = allCategories.elementAt(i);
        hashMap.put(new java.lang.Integer(category.numericRepresentation), category);
      }
      allCategoriesByNumeric = hashMap;
      }
    // Unknown numbers return null.
    return allCategoriesByNumeric.get(new java.lang.Integer(numericValue));
  }
  
  /// <summary>
  /// Example: 10001 gives 4, because the peak is the fifth category built.
  /// </summary>
  public virtual int getIndexByCategory(int category)
  {
    OsmCategory osmCategory = getCategoryByNumeric(category);
    return allCategories.indexOf(osmCategory);
  }
  
  public virtual OsmCategory getByIndex(int index)
  {
    // Out-of-range indices, including -1, return null.
    if (index >= 0 && index < allCategories.size())
      return allCategories.elementAt(index);
    return null;
  }
  
  public virtual OsmCategory getCategoryForTrackTypeIndex(int trackTypeIndex)
  {
    OsmCategory ret = GENERAL_WAYPOINT;
    // Index 2 gives TOUR_CYCLING; negative or too-large indices fall back to GENERAL_WAYPOINT.
    if (trackTypeIndex >= 0 && trackTypeIndex < tourCategories.size())
    {
      ret = tourCategories.elementAt(trackTypeIndex);
    }
    return ret;
  }
  
  public class CategoryPlaceholderReplacer : StringHelper
  {
    public CategoryPlaceholderReplacer(OsmCategories param1)
    {
      This_xx_OsmCategories_0 = param1;
    }

    OsmCategories This_xx_OsmCategories_0;

    public override string getVariable(string name)
    {
      // Only names starting with "o" are treated as categories; "o10001" yields the peak's name.
      if (System.StringEx.startsWith(name, "o"))
      {
        int numeric = java.lang.IntegerJava.valueOf(System.StringEx.substring(name, 1)).intValue();
        OsmCategory category = This_xx_OsmCategories_0.getCategoryByNumeric(numeric);
        if (category != null)
          return category.getName();
      }
      // Any other name, or an unknown number, comes back wrapped in question marks, e.g. "?o99?".
      return "?" + name + "?";
    }
  }
}
}
