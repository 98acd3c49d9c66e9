using System;
using valderen.location;
using valderen.mapobject.importer;
using valderen.mapobject.nav;
using valderen.mapobject.nav.impl;
using valderen.util;
using pelvabex.location;

namespace valderen.mapobject
{


    /// <summary>
    /// 
    /// POI (Point of interest):
    /// 
    ///  Data Structure containing all information about a POI. Not all information that is related or found to
    /// this POI can be made persistently stored in this object. A POI has the following obligatory fields that
    /// are mutually independet to for simplicity reasons: POI-ID, Category, Name, GPS-Position
    /// 
    /// <h3>Terminology</h3>
    /// <ul>
    /// <li>
    /// POI
    /// <br>
    /// Data structure to store OSM / derived data
    /// </li>
    /// <li>
    /// Poi (this class!)
    /// <br>
    /// Main data structure that stores all(!) information that is related to a poi, like the position and all other fields
    /// from the POI, images associated with this poi and so on
    /// </li>
    /// </ul>
    /// </summary>
    public class Poi : MapObject
    {

	public GeoPoint mPosition;
	public string mDocumentUrl;

	public bool mIsPositionDirty;

	// caching some properties related to poi of defined category (i.e. as long as resource types won't change) since typecasting and parsing otherwise would be too slow
	public INavCommand mCachedNavCommand;

	/// <summary>
	/// Static counter shared by all pois.
	/// </summary>
	public static int duplicateCount = 0;

        public bool readOnly;

	// standard empty constructor
	public Poi()
	{
	    setType(MetaType.POI);
	}

	public Poi(java.util.UUID uuid, java.util.UUID parentId, long[] clusterIndices, MetaType type, int category, string name, string propertiesAsJsonString, int overallChildCount, java.util.HashSet<java.util.UUID> childIds, GeoPoint position, DataSource dataSource, string dataSourceId) : base(uuid, parentId, clusterIndices, type, category, name, propertiesAsJsonString, overallChildCount, childIds, dataSource, dataSourceId)
	{
	    mPosition = position;
	}

	public Poi(java.util.UUID uuid, java.util.UUID parentId, long[] clusterIndices, MetaType type, int category, string name, string propertiesAsJsonString, GeoPoint position, DataSource dataSource, string dataSourceId) : this(uuid, parentId, clusterIndices, type, category, name, propertiesAsJsonString, 1, null, position, dataSource, dataSourceId)
	{
	}

	/// <summary>
	/// Goes through the setters, so the cluster indices are computed and the position is marked
	/// dirty, unlike the field-assigning constructors.
	/// </summary>
	public Poi(string name, int category, GeoPoint position) : this()
	{
	    this.setPosition(position);
	    this.setName(name);
	    this.setCategory(category);
	}

	public Poi(string name, int category, Coordinate position) : this(name, category, new GeoPoint(position))
	{
	}

	// copy constructor
	public Poi(Poi poi) : base(poi)
	{
	    // The GeoPoint reference is shared with the source poi, not copied.
	    mPosition = poi.mPosition;
	    mIsPositionDirty = poi.mIsPositionDirty;
	}

        // getter and setter
        public virtual bool getReadOnly()
        {
            return readOnly;
        }

        public virtual bool isUserPoi()
        {
            return !(getReadOnly());
        }

        public virtual void setReadOnly(bool f)
        {
            readOnly = f;
        }

	/// <summary>
	/// Does nothing when the poi has no position.
	/// </summary>
	public virtual void updateClusterIndexForLevelWithPosition(int clusterLevel)
	{
	    if (this.getPosition() != null)
	    {
		updateClusterIndexForLevelWithPosition(clusterLevel, this.getPosition().getCoordinate());
	    }
	}

	public virtual GeoPoint getPosition()
	{
	    return mPosition;
	}

	public virtual void setPosition(GeoPoint position)
	{
	    this.mPosition = position;
	    if (this.mPosition != null)
	    {
		// The bound is inclusive, so levels 0 through getMaxClusterLevel() are all refreshed.
		for (int i = 0; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
		{
		    updateClusterIndexForLevelWithPosition(i, this.mPosition.getCoordinate());
		}
	    }
	    // Set even when the position is null.
	    this.mIsPositionDirty = true;
	}

	public virtual bool isPositionDirty()
	{
	    return mIsPositionDirty;
	}

	public override bool isDirty()
	{
	    return mIsPositionDirty || base.isDirty();
	}

	public override void setIsDirty(bool isDirty)
	{
	    base.setIsDirty(isDirty);
	    // Only a clean state clears the position flag. Setting dirty to true leaves
	    // mIsPositionDirty as it is.
	    if (!isDirty)
	    {
		mIsPositionDirty = isDirty;
	    }
	}

	public override string getResolvedName()
	{
	    // maybe we can extract some name from nav command properties, like "left"
	    string resolvedName = base.getResolvedName();
	    // An empty name falls back to the name of the nav command type, if there is one.
	    if (resolvedName == null || resolvedName.Length == 0)
	    {
		INavCommand navCommand = getNavCommand();
		if (navCommand != null)
		{
		    resolvedName = navCommand.getNavCommandType().getName();
		}
	    }
	    return resolvedName;
	}

	public override string getIconName()
	{
	    // Only navpoints take their icon from the nav command; every other category uses the base
	    // icon.
	    if (this.getCategory() == OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory())
	    {
		INavCommand navCommand = getNavCommand();
		if (navCommand != null && navCommand.getNavCommandType() != null)
		{
		    return navCommand.getNavCommandType().getNavImageName();
		}
	    }
	    return base.getIconName();
	}

	// toString()
	public override string ToString()
	{
	    // Throws if mPosition is null. The levels listed are those with a non-negative cluster
	    // index.
	    return "POI [name:" + this.getName() + ", position:" + this.mPosition.getCoordinate().getLatitude() + ", " + this.mPosition.getCoordinate().getLongitude() + ", " + this.mPosition.getCoordinate().getAltitude() + "m, cluster level visibility: " + (this.getClusterIndexForLevel(0) >= 0 ? "0 " : "") + (this.getClusterIndexForLevel(1) >= 0 ? "1 " : "") + (this.getClusterIndexForLevel(2) >= 0 ? "2 " : "") + (this.getClusterIndexForLevel(3) >= 0 ? "3 " : "") + (this.getClusterIndexForLevel(4) >= 0 ? "4 " : "") + (this.getClusterIndexForLevel(5) >= 0 ? "5 " : "") + (this.getClusterIndexForLevel(6) >= 0 ? "6 " : "") + (this.getClusterIndexForLevel(7) >= 0 ? "7 " : "") + (this.getClusterIndexForLevel(8) >= 0 ? "8 " : "") + ", UUID: " + this.getUuid() + ", parentId: " + this.getParentId() + "]";
	}

	public static string indentedString(string str, int indentationLevel)
	{
	    java.lang.StringBuilder s = new java.lang.StringBuilder();

	    for (int i = 0; i < indentationLevel; i++)
	    {
		s.append(' ');
	    }
	    s.append(str);

	    return s.ToString();
	}

	public virtual void printTree(int level)
	{
	    System.SystemJava.out2.println(indentedString(ToString(), level * 3));
	}

	public virtual void printTree()
	{
	    printTree(0);
	}

	public static BoundingBox boundingBoxFromPois(java.lang.Iterable<Poi> pois)
	{
	    // With a non-null but empty collection the extremes stay at MaxValue/MinValue, so the box
	    // is inverted rather than zero-sized.
	    double minLat = double.MaxValue;
            double maxLat = double.MinValue;
	    double minLon = double.MaxValue;
	    double maxLon = double.MinValue;

	    if (pois != null)
	    {
		foreach (Poi poi in pois)
		{
		    // Every poi must have a position, or this throws.
		    double latitude = poi.getPosition().getCoordinate().getLatitude();
		    double longitude = poi.getPosition().getCoordinate().getLongitude();

		    if (minLat > latitude)
		    {
			minLat = latitude;
		    }
		    if (maxLat < latitude)
		    {
			maxLat = latitude;
		    }
		    if (minLon > longitude)
		    {
			minLon = longitude;
		    }
		    if (maxLon < longitude)
		    {
			maxLon = longitude;
		    }
		}
	    }
	    else
	    {
		// A null collection gives a degenerate box at 0/0.
		minLat = maxLat = minLon = maxLon = 0.0;
	    }

	    return BoundingBox.withLatStartEndLonStartEnd(minLat, maxLat, minLon, maxLon);
	}

	// URL
	public virtual void setImagePath(string imagePath)
	{
	    this.getProperties().put(PROPERTY_IMAGE, imagePath);
	}

	public virtual string getImagePath()
	{
	    return this.getProperties().optString(PROPERTY_IMAGE);
	}

	public virtual string getUrl()
	{
	    string url = this.getProperties().optString(PROPERTY_URL);
	    if (url == null || url.Length == 0)
	    {
		// An empty URL property falls back to the web property.
		return this.getProperties().optString(PROPERTY_WEB);
	    }
	    return url;
	}

	public virtual string getPhone()
	{
	    return this.getProperties().optString(PROPERTY_PHONE);
	}

	public static void appendIfNotEmpty(java.lang.StringBuilder sb, string sep, string text)
	{
	    // Whitespace-only text is skipped, and the separator is added only between pieces. For
	    // example, country "AT", postcode "6020" and city "Innsbruck" give "AT-6020 Innsbruck".
	    if (!(text == null) && text.Trim().Length > 0)
	    {
		if (sb.Length() > 0)
		{
		    sb.append(sep);
		}
		sb.append(text);
	    }
	}

	public virtual string getAddress()
	{
	    java.lang.StringBuilder address = new java.lang.StringBuilder();
	    appendIfNotEmpty(address, " ", this.getProperties().optString(PROPERTY_ADDR_COUNTRY));
	    appendIfNotEmpty(address, "-", this.getProperties().optString(PROPERTY_ADDR_POSTCODE));
	    appendIfNotEmpty(address, " ", this.getProperties().optString(PROPERTY_ADDR_CITY));
	    appendIfNotEmpty(address, "\n", this.getProperties().optString(PROPERTY_ADDR_STREET));
	    appendIfNotEmpty(address, " ", this.getProperties().optString(PROPERTY_ADDR_HOUSENUMBER));
	    return address.ToString();
	}

	public virtual void setUrl(string url)
	{
	    this.getProperties().put(PROPERTY_URL, url);
	}

	public virtual string getThumbNailUrl()
	{
	    return this.getProperties().optString(PROPERTY_THUMBNAIL_URL);
	}

	public virtual void setThumbNailUrl(string url)
	{
	    this.getProperties().put(PROPERTY_THUMBNAIL_URL, url);
	}

	public virtual void setDocumentUrl(string docUrl)
	{
	    mDocumentUrl = docUrl;
	}

	public virtual string getDocumentUrl()
	{
	    return mDocumentUrl;
	}

	public virtual void setNavCommandType(NavCommandType navCommandType)
	{
	    mCachedNavCommand = new global::valderen.mapobject.nav.impl.NavCommand(navCommandType, this);
	}

	public virtual INavCommand getNavCommand()
	{
	    // The command is built lazily and only for navpoints. A command set through
	    // setNavCommandType is returned whatever the category.
	    if (this.getCategory() == OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory() && mCachedNavCommand == null)
	    {
		mCachedNavCommand = global::valderen.mapobject.nav.impl.NavCommand.createFromPoi(this);
	    }
	    return mCachedNavCommand;
	}

	public override int getPriority()
	{
	    int priority;
	    if (getCategory() == OsmCategories.getInstance().NATURAL_PEAK.getCategory() || getCategory() == OsmCategories.getInstance().TOURISM_ALPINE_HUT.getCategory())
	    {
		// Peaks and huts rank by altitude cast to int, so higher summits get a higher priority.
		priority = (int)(this.getPosition().getCoordinate().getAltitude());
	    }
	    else
	    {
		priority = base.getPriority();
	    }
	    return priority;
	}

	/// <summary>
	/// Tiers are (max distance, min similarity). Closer pois need less name similarity: under 10 a
	/// score of 0.4 is enough, while under 50 the names must score 1.0.
	/// </summary>
	public static SimilarityParams[] defaultParams =
	{
		new SimilarityParams(10.0, 0.4),
		new SimilarityParams(20.0, 0.6),
		new SimilarityParams(50.0, 1.0)
    };

	public virtual bool isSimilarTo(Poi poi)
	{
	    return isSimilarTo(poi, defaultParams);
	}

	public class SimilarityParams : java.lang.ObjectJava
	{
	    public double maxDistance, minSimilarity;

	    public SimilarityParams(double maxDistance, double minSimilarity)
	    {
		this.maxDistance = maxDistance;
		this.minSimilarity = minSimilarity;
	    }
	}

	/// <summary>
	/// Check if this poi is likly to be a double of the given poi </summary>
	/// <param name="poi"> a poi that might be a double of this poi </param>
	/// <param name="params">    an array of encoded parameters giving with two values giving a position based threshold and the 2nd one being a threshold for the similarity between the two pois:  each poi is good (a double, i.e. true is returned) for similarity thresholds that are lower (greater or equal) than the threshold declared in the 2nd parameter of params-array </param>
	///  <returns> true if this poi is a double of the given poi, false otherwise  </returns>
	public virtual bool isSimilarTo(Poi poi, SimilarityParams[] @params)
	{
	    bool isSimilar = false;

	    double distance = getPosition().getCoordinate().distanceWithoutAltitude(poi.getPosition().getCoordinate());
	    double similarity = 0;
	    // Equal names count as fully similar unless this name starts with "{o". Those names, and
	    // all unequal ones, are scored by Phonemes.similarity.
	    if (this.getName() != null && poi.getName() != null && !this.getName().StartsWith("{o") && this.getName().Length == poi.getName().Length && this.getName().Equals(poi.getName()))
	    {
		similarity = 1;
	    }
	    else
	    {
		similarity = Phonemes.similarity(this.getName(), poi.getName());
	    }

	    // Any one tier that matches is enough. The distance test is strict and the similarity test
	    // is inclusive.
	    foreach (SimilarityParams p in @params)
	    {
		if (distance < p.maxDistance && similarity >= p.minSimilarity)
		{
		    isSimilar = true;
		    break;
		}
	    }

	    return isSimilar;
	}
    }
}
