/*
 * Holds the parameters of a tour search and turns them into two forms. serialize and deserialize
 * write and read a ParameterHash string of the filter settings, and getXmlRequest builds an XML
 * search element. The constructor sets the defaults: position mode, sort by distance, no duration
 * or difficulty filter, default distance, limit 50. cloneSettings and areSettingsDifferent look
 * only at the filter fields. Location, tour id, license, offset and limit are ignored by both.
 */
using System;
using java.lang;
using pelvabex.apps.common;
using pelvabex.location;
using pelvabex.track.tour.searchtypes;
using shared.valderen.location;
using shared.valderen.track.tour.searchtypes;
using shared.valderen.util;
using pelvabex.util;

namespace pelvabex.track.tour {
    public class TrackSearchRequest : ObjectJava {
        /// <summary>
        /// Text of the search: the coordinate text set by setSearchLocation, or the tour name when
        /// mode is SEARCH_MODE_TOUR_NAME.
        /// </summary>
        public String mSearchLocation;
        public SearchMode mSearchMode;
        public SearchDuration mSearchDuration;
        public SearchSort mSearchSort;
        public VectorNS<TourType> mSearchTypes;
        public SearchDifficulty mSearchDifficulty;
        public SearchDistance mSearchDistance;
        public Coordinate mSearchCoordinate;
        public String tourId;
        public SearchSource mSearchSource;
        public bool mHasLicense;
        /// <summary>
        /// Paging values; they appear only in the XML request, never in serialize.
        /// </summary>
        public int mOffset;
        public int mLimit;

        private void initMembers() {
            this.mSearchTypes = new VectorNS<TourType>();
        }

        /// <summary>
        /// Chains to a null coordinate without a license, so mSearchLocation stays null.
        /// </summary>
        public TrackSearchRequest() : this(null) {
        }

        public TrackSearchRequest(Coordinate searchLocation) : this(searchLocation, false) {
        }

        public TrackSearchRequest(Coordinate searchLocation, bool hasLicense) {
            this.initMembers();
            this.mSearchMode = SearchMode.SEARCH_MODE_POS;
            this.mSearchSort = SearchSort.SORT_DISTANCE;
            this.mSearchDuration = SearchDuration.DURATION_NO;
            this.mSearchDifficulty = SearchDifficulty.DIFFICULTY_NO;
            this.mSearchDistance = SearchDistance.DEFAULT;
            this.mLimit = 50;
            this.setSearchLocation(searchLocation);
            this.mHasLicense = hasLicense;
            this.mSearchSource = new SearchSource();
        }

        /// <summary>
        /// A null coordinate clears mSearchCoordinate but leaves the previous mSearchLocation text
        /// in place.
        /// </summary>
        public virtual void setSearchLocation(Coordinate searchLocation) {
            this.mSearchCoordinate = searchLocation;
            if (searchLocation != null) {
                this.mSearchLocation = CoordinateUtil.ToString(3, searchLocation);
            }
        }

        public virtual Coordinate getSearchLocation() {
            return this.mSearchCoordinate;
        }

        public virtual String getSearchName() {
            return this.mSearchLocation;
        }

        public virtual String getTourId() {
            return this.tourId;
        }

        public virtual TrackSearchRequest setTourId(String tourId) {
            this.tourId = tourId;
            return this;
        }

        /// <summary>
        /// Only filter settings are written. Enums are stored by getValue and the type list as one
        /// int from TourType.toInt, so deserialize yields constructor defaults for location, tour
        /// id, license, offset and limit.
        /// </summary>
        public virtual String serialize() {
            ParameterHash result = new ParameterHash();
            result.put("SearchSource", this.mSearchSource.serialize());
            result.put("SearchMode", string.Concat(this.mSearchMode.getValue()));
            result.put("SearchDuration", string.Concat(this.mSearchDuration.getValue()));
            result.put("SearchSort", string.Concat(this.mSearchSort.getValue()));
            result.put("SearchType", string.Concat(TourType.toInt(this.mSearchTypes)));
            result.put("SearchDifficulty", string.Concat(this.mSearchDifficulty.getValue()));
            result.put("SearchDistance", string.Concat(this.mSearchDistance.getValue()));
            return result.ToString();
        }

        /// <summary>
        /// Starts from a default-constructed request and overwrites each filter field. The keys
        /// must match the ones serialize writes.
        /// </summary>
        public static TrackSearchRequest deserialize(String str) {
            TrackSearchRequest result = new TrackSearchRequest();
            ParameterHash p = new ParameterHash(str);
            result.mSearchSource = SearchSource.deserialize(p.getString("SearchSource"));
            result.mSearchMode = SearchMode.fromValue(p.getInt("SearchMode"));
            result.mSearchDuration = SearchDuration.fromValue(p.getInt("SearchDuration"));
            result.mSearchSort = SearchSort.fromValue(p.getInt("SearchSort"));
            result.mSearchTypes = TourType.fromInt(p.getInt("SearchType"));
            result.mSearchDifficulty = SearchDifficulty.fromValue(p.getInt("SearchDifficulty"));
            result.mSearchDistance = SearchDistance.fromValue(p.getInt("SearchDistance"));
            return result;
        }

        /// <summary>
        /// Copies only the filter settings; the types list is copied, not shared with this request.
        /// </summary>
        public virtual TrackSearchRequest cloneSettings() {
            // Fields not set here keep the constructor defaults, such as limit 50 and no license.
            return new TrackSearchRequest() {
                mSearchSource = this.mSearchSource.cloneSearchSource(), mSearchMode = this.mSearchMode, mSearchDuration = this.mSearchDuration, mSearchSort = this.mSearchSort, mSearchTypes = TourType.fromInt(TourType.toInt(this.mSearchTypes)), mSearchDifficulty = this.mSearchDifficulty, mSearchDistance = this.mSearchDistance
            };
        }

        /// <summary>
        /// Returns true at the first differing field. With forOverlays true, distance and sort are
        /// skipped, so requests that differ only there count as equal. other must not be null.
        /// </summary>
        public virtual bool areSettingsDifferent(TrackSearchRequest other, bool forOverlays) {
            if (!this.mSearchSource.Equals(other.mSearchSource)) {
                return true;
            }
            if (this.mSearchMode != other.mSearchMode) {
                return true;
            }
            if (this.mSearchDuration != other.mSearchDuration) {
                return true;
            }
            if (!CollectionHelper.areEquals<TourType>(this.mSearchTypes, other.mSearchTypes)) {
                return true;
            }
            if (this.mSearchDifficulty != other.mSearchDifficulty) {
                return true;
            }
            if (!forOverlays) {
                if (this.mSearchDistance != other.mSearchDistance) {
                    return true;
                }
                if (this.mSearchSort != other.mSearchSort) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// In tour-name mode only the name attribute is written, escaped with
        /// replaceSpecialCharacters. Otherwise area and location are written and no name. Values
        /// are wrapped in single quotes.
        /// </summary>
        public virtual String getXmlRequest() {
            StringBuffer builder = new StringBuffer();
            builder.append("<?xml version='1.0' encoding='utf-8' ?>");
            builder.append("<search ");
            if (this.mSearchMode == SearchMode.SEARCH_MODE_TOUR_NAME) {
                if (this.mSearchLocation != null) {
                    builder.append("name='" + StringHelper.replaceSpecialCharacters(this.mSearchLocation) + "' ");
                }
            } else {
                if (this.mSearchDistance != null) {
                    builder.append(string.Concat("area='", this.mSearchDistance.getValue(), "' "));
                }
                if (this.mSearchLocation != null) {
                    builder.append("location='" + this.mSearchLocation + "' ");
                }
            }
            builder.append(string.Concat("duration='", this.mSearchDuration.getValue(), "' "));
            builder.append(string.Concat("type='", TourType.toInt(this.mSearchTypes), "' "));
            builder.append(string.Concat("experience='", this.mSearchDifficulty.getValue(), "' "));
            builder.append(string.Concat("sort='", this.mSearchSort.getValue(), "' "));
            builder.append(string.Concat("offset='", this.mOffset, "' "));
            builder.append(string.Concat("limit='", this.mLimit, "' "));
            if (this.tourId != null) {
                builder.append("tourId='" + this.tourId + "' ");
            }
            // bool.ToString gives "True" or "False", so it is lowercased; the attribute carries
            // the negation of mHasLicense.
            builder.append("hasnolicense='" + StringEx.toLowerCase((!this.mHasLicense).ToString() ?? "") + "' ");
            // The phone properties are appended before the closing "/>", so appendProperties must
            // write attributes.
            PhoneInfo.getPhone().appendProperties(builder);
            builder.append("/>");
            return builder.ToString();
        }
    }
}
