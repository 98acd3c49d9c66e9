/*
 * Point of interest: a map object with a position, an optional navigation command, and helpers
 * that read address, link and image values from its JSON properties. Setting a position recomputes
 * the cluster index at every level, and a separate position flag joins the dirty state inherited
 * from MapObject. For the general nav point category, name and icon fall back on the navigation
 * command. isSimilarTo compares two POIs by distance and name similarity against tiered
 * thresholds.
 */
#region

using System;
using java.io;
using java.lang;
using java.util;
using shared.valderen.location;
using shared.valderen.mapobject.importer;
using shared.valderen.nav;
using shared.valderen.nav.impl;
using shared.valderen.util;

#endregion

namespace shared.valderen.mapobject {
    public class Poi : MapObject {
        public static int duplicateCount = 0;
        /// <summary>
        /// Tiers of maximum distance and minimum name similarity, where a pair matches if any tier
        /// holds, so closer points need less similar names. A distance of 15 with similarity 0.7
        /// passes the second tier, while 15 with 0.5 fails all three.
        /// </summary>
        public static SimilarityParams[] defaultParams = new SimilarityParams[] {new SimilarityParams(10, 0.4), new SimilarityParams(20, 0.6),
            new SimilarityParams(50, 1)
        };

        public GeoPoint mPosition;
        public string mDocumentUrl;
        public bool mIsPositionDirty;
        /// <summary>
        /// Set by setNavCommandType or built lazily by getNavCommand; not copied by the copy
        /// constructor.
        /// </summary>
        public INavCommand mCachedNavCommand;
        public bool readOnly;
        public PoiOperation[] poiOperations;
        public object metaInfo;
        public bool disabled;

        public Poi() {
            // The base default constructor leaves every cluster level hidden, and only the type is
            // set here.
            setType(MetaType.POI);
        }

        public Poi(UUID uuid, UUID parentId, long[] clusterIndices, MetaType type, int category, string name,
                   string propertiesAsJsonString, int overallChildCount, HashSet<UUID> childIds,
                   GeoPoint position, DataSource dataSource, string dataSourceId) : base(uuid, parentId, clusterIndices,
            type, category, name, propertiesAsJsonString, overallChildCount, childIds, dataSource, dataSourceId) {
            mPosition = position;
        }

        public Poi(UUID uuid, UUID parentId, long[] clusterIndices, MetaType type, int category, string name,
                   string propertiesAsJsonString, GeoPoint position, DataSource dataSource,
                   string dataSourceId) : this(uuid, parentId, clusterIndices, type, category, name,
            propertiesAsJsonString, 1, null, position, dataSource, dataSourceId) {}

        public Poi(string name, int category, GeoPoint position) : this() {
            // The position is set first, so the new POI gets a cluster index at every level before
            // its name and category are applied.
            setPosition(position);
            setName(name);
            setCategory(category);
        }

        public Poi(string name, int category, Coordinate position) : this(name, category, new GeoPoint(position)) {}

        public Poi(Poi poi) : base(poi) {
            // The position object is shared with the source, not copied. The nav command, document
            // URL, read-only, disabled, meta info and operations fields are not copied and keep
            // their defaults.
            mPosition = poi.mPosition;
            mIsPositionDirty = poi.mIsPositionDirty;
        }

        public virtual void setMetaInfo(object metaInfo) {
            this.metaInfo = metaInfo;
        }

        public virtual object getMetaInfo() {
            return metaInfo;
        }

        public virtual bool getReadOnly() {
            return readOnly;
        }

        /// <summary>
        /// Any POI not marked read-only counts as a user POI.
        /// </summary>
        public virtual bool isUserPoi() {
            return !getReadOnly();
        }

        public virtual void setReadOnly(bool f) {
            readOnly = f;
        }

        public virtual void updateClusterIndexForLevelWithPosition(int clusterLevel) {
            // Does nothing when the POI has no position.
            if (getPosition() != null) {
                updateClusterIndexForLevelWithPosition(clusterLevel, getPosition().getCoordinate());
            }
        }

        public virtual GeoPoint getPosition() {
            return mPosition;
        }

        public virtual void setPosition(GeoPoint position) {
            mPosition = position;

            if (mPosition != null) {
                // Covers levels 0 through the maximum inclusive, matching the array length of
                // maximum plus one. Each level is marked dirty only if its index changes.
                for (int i = 0, n = ClusterAddressCalculator.getMaxClusterLevel(); i <= n; i++) {
                    updateClusterIndexForLevelWithPosition(i, mPosition.getCoordinate());
                }
            }

            // Set even for a null position, which leaves the cluster indices unchanged.
            mIsPositionDirty = true;
        }

        public virtual bool isPositionDirty() {
            return mIsPositionDirty;
        }

        public override bool isDirty() {
            return (mIsPositionDirty || base.isDirty());
        }

        public override void setIsDirty(bool isDirty) {
            base.setIsDirty(isDirty);
            // Clearing also resets the position flag, while setting true leaves it as it is.
            if (!isDirty) {
                mIsPositionDirty = isDirty;
            }
        }

        public override string getResolvedName() {
            var res = base.getResolvedName();
            if (res == null || res.Length == 0) {
                //no human readable name, we take the command
                INavCommand navCommand = getNavCommand();
                if (navCommand != null) {
                    res = navCommand.getNavCommandType().getName();
                }
            }

            return res;
        }

        public override string getIconName() {
            // For general nav points the icon comes from the command type when one is available;
            // otherwise the category icon is used.
            if (getCategory() == OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory()) {
                var navCommand = getNavCommand();
                if (navCommand != null && navCommand.getNavCommandType() != null) {
                    return navCommand.getNavCommandType().getNavImageName();
                }
            }

            return base.getIconName();
        }

        public virtual bool showAlways() {
            // True only for the general destination point category.
            return getCategory() == OsmCategories.getInstance().GENERAL_DESTPOINT.getCategory();
        }

        public override string ToString() {
            // Needs a position. Lists each of levels 0 to 8 whose index is non-negative, and
            // getParentId and getClusterIndexForLevel may trigger loadCompletely.
            return "POI [name:" + getName() + ", position:" + mPosition.getCoordinate().getLatitude() + ", " + mPosition.getCoordinate().getLongitude() + ", " +
                   mPosition.getCoordinate().getAltitude() + "m, cluster level visibility: " + (getClusterIndexForLevel(0) >= 0 ? "0 " : "") +
                   (getClusterIndexForLevel(1) >= 0 ? "1 " : "") + (getClusterIndexForLevel(2) >= 0 ? "2 " : "") + (getClusterIndexForLevel(3) >= 0 ? "3 " : "") +
                   (getClusterIndexForLevel(4) >= 0 ? "4 " : "") + (getClusterIndexForLevel(5) >= 0 ? "5 " : "") + (getClusterIndexForLevel(6) >= 0 ? "6 " : "") +
                   (getClusterIndexForLevel(7) >= 0 ? "7 " : "") + (getClusterIndexForLevel(8) >= 0 ? "8 " : "") + ", UUID: " + getUuid() + ", parentId: " +
                   getParentId() + "]";
        }

        /// <summary>
        /// Prefixes indentationLevel spaces, and zero or a negative count adds none.
        /// </summary>
        public static string indentedString(string str, int indentationLevel) {
            var sb = new StringBuilder();
            for (var i = 0; i < indentationLevel; i++) {
                sb.append(' ');
            }

            sb.append(str);
            return sb.ToString();
        }

        public virtual void printTree(int level) {
            // Three spaces per level, so level 2 gives six.
            System.SystemJava.out2.println(indentedString(ToString(), level * 3));
        }

        public virtual void printTree() {
            printTree(0);
        }

        public static BoundingBox boundingBoxFromPois(Iterable<Poi> pois) {
            // Starts from extreme values so the first POI sets all four bounds, and each POI must
            // have a position. A null iterable yields a box of zeros, while an empty one passes
            // the extreme values through unchanged.
            var minLatitude = double.MaxValue;
            var maxLatitude = double.MinValue;
            var minLongitude = double.MaxValue;
            var maxLongitude = double.MinValue;

            if (pois != null) {
                foreach (var p in pois) {
                    double lat = p.getPosition().getCoordinate().getLatitude();
                    double lon = p.getPosition().getCoordinate().getLongitude();

                    if (minLatitude > lat) {
                        minLatitude = lat;
                    }

                    if (maxLatitude < lat) {
                        maxLatitude = lat;
                    }

                    if (minLongitude > lon) {
                        minLongitude = lon;
                    }

                    if (maxLongitude < lon) {
                        maxLongitude = lon;
                    }
                }
            }
            else {
                minLatitude = maxLatitude = minLongitude = maxLongitude = 0;
            }

            return BoundingBox.withLatStartEndLonStartEnd(minLatitude, maxLatitude, minLongitude, maxLongitude);
        }

        public virtual void setImagePath(string imagePath) {
            // Property setters write into the parsed object from getProperties.
            // getPropertiesAsJsonString turns it back into text when that object reports itself
            // dirty.
            getProperties().put(PROPERTY_IMAGE, imagePath);
        }

        public virtual string getImagePath() {
            // optString gives an empty string for a missing key.
            return getProperties().optString(PROPERTY_IMAGE);
        }

        public virtual string getUrl() {
            var url = getProperties().optString(PROPERTY_URL);
            if (url == null || url.Length == 0) {
                // try website property for backward compatibility
                return getProperties().optString(PROPERTY_WEB);
            }

            return url;
        }

        public virtual string getPhone() {
            return getProperties().optString(PROPERTY_PHONE);
        }

        public static void appendIfNotEmpty(StringBuilder sb, string sep, string text) {
            if (text != null && text.trim()
                .Length > 0) {
                // The separator goes only between parts, so the first non-blank part has none.
                if (sb.Length() > 0) {
                    sb.append(sep);
                }

                sb.append(text);
            }
        }

        /// <summary>
        /// Blank parts are skipped along with their separators. Country X, postcode 123, city Town
        /// and street Main give "X-123 Town\nMain", and without a country the result begins "123
        /// Town".
        /// </summary>
        public virtual string getAddress() {
            var sb = new StringBuilder();

            appendIfNotEmpty(sb, " ", getProperties().optString(PROPERTY_ADDR_COUNTRY));
            appendIfNotEmpty(sb, "-", getProperties().optString(PROPERTY_ADDR_POSTCODE));
            appendIfNotEmpty(sb, " ", getProperties().optString(PROPERTY_ADDR_CITY));
            appendIfNotEmpty(sb, "\n", getProperties().optString(PROPERTY_ADDR_STREET));
            appendIfNotEmpty(sb, " ", getProperties().optString(PROPERTY_ADDR_HOUSENUMBER));

            return sb.ToString();
        }

        public virtual void setUrl(string url) {
            getProperties().put(PROPERTY_URL, url);
        }

        public virtual string getThumbNailUrl() {
            return getProperties().optString(PROPERTY_THUMBNAIL_URL);
        }

        public virtual void setThumbNailUrl(string url) {
            getProperties().put(PROPERTY_THUMBNAIL_URL, url);
        }

        public virtual void setDocumentUrl(string docUrl) {
            mDocumentUrl = docUrl;
        }

        public virtual string getDocumentUrl() {
            return mDocumentUrl;
        }

        public virtual void setNavCommandType(NavCommandType navCommandType) {
            mCachedNavCommand = new NavCommand(navCommandType, this);
        }

        public virtual INavCommand getNavCommand() {
            // Created on the first call only for the general nav point category. Other POIs return
            // whatever setNavCommandType stored, or null.
            if (getCategory() == OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory() && mCachedNavCommand == null) {
                mCachedNavCommand = NavCommand.createFromPoi(this);
            }

            return mCachedNavCommand;
        }

        public override int getPriority() {
            int priority;

            // Peaks and alpine huts rank by altitude truncated to int, so 2345.7 gives 2345, and
            // this needs a position. Other categories use the base value of 0.
            if (getCategory() == OsmCategories.getInstance().NATURAL_PEAK.getCategory() ||
                getCategory() == OsmCategories.getInstance().TOURISM_ALPINE_HUT.getCategory()) {
                priority = (int) getPosition().getCoordinate().getAltitude();
            }
            else {
                priority = base.getPriority();
            }

            return priority;
        }

        public virtual void setDisabled(bool disabled) {
            this.disabled = disabled;
        }

        public virtual bool isDisabled() {
            return disabled;
        }

        public virtual bool isSimilarTo(Poi poi) {
            return isSimilarTo(poi, defaultParams);
        }

        public virtual bool isSimilarTo(Poi poi, SimilarityParams[] params2) {
            var isSimilar = false;

            // Both POIs need positions, and the distance ignores altitude.
            double distance =
                getPosition().getCoordinate()
                    .distanceWithoutAltitude(poi.getPosition().getCoordinate());


            var similarity = 0.0;
            // Equal names count as fully similar unless they start with "{o"; such names are
            // scored by Phonemes.similarity like any differing pair.
            if (getName() != null && poi.getName() != null && !getName().startsWith("{o")
                && getName().Length == poi.getName().Length && getName().Equals(poi.getName())) {
                similarity = 1;
            }
            else {
                similarity = Phonemes.similarity(getName(), poi.getName());
            }

            // Tiers are tried in order and the first match ends the loop, so an empty array
            // returns false.
            foreach (SimilarityParams param in params2) {
                if ((distance < param.maxDistance) && (similarity >= param.minSimilarity)) {
                    isSimilar = true;
                    break;
                }

            }

            return isSimilar;
        }

        public virtual PoiOperation[] getPoiOperations() {
            return poiOperations;
        }

        public virtual void setPoiOperations(PoiOperation[] poiOperations) {
            this.poiOperations = poiOperations;
        }

        /// <summary>
        /// The distance must be strictly below maxDistance, and the similarity must be at least
        /// minSimilarity.
        /// </summary>
        public class SimilarityParams : ObjectJava {
            public double maxDistance;

            public double minSimilarity;

            public SimilarityParams(double maxDistance, double minSimilarity) {
                this.maxDistance = maxDistance;
                this.minSimilarity = minSimilarity;
            }
        }
    }
}
