/*
 * Holds three flags that choose which sources a track search uses: online, offline and the
 * map-folder source. All three are on by default, and onlineOnly turns off the other two.
 * serialize and deserialize convert the flags to and from a semicolon-separated list of the names
 * of the enabled flags. Equality compares all three flags.
 */
namespace pelvabex.track.tour.searchtypes {
    using System;

    public class SearchSource : java.lang.ObjectJava
    {
        public bool searchOnline;

        public bool searchOffline;

        public bool searchPk2;

        public SearchSource()
        {
            searchOnline = true;
            searchOffline = true;
            searchPk2 = true;
        }

        /// <summary>
        /// Copies through the getters, so overrides in a subclass decide the copied values.
        /// </summary>
        public SearchSource(SearchSource template)
        {
            searchOnline = template.isSearchOnline();
            searchOffline = template.isSearchOffline();
            searchPk2 = template.isSearchPk2();
        }

        public static SearchSource onlineOnly()
        {
            SearchSource result = new SearchSource();
            result.setSearchOffline(false);
            result.setSearchPk2(false);
            return result;
        }

        public virtual bool isSearchOnline()
        {
            return searchOnline;
        }

        public virtual void setSearchOnline(bool searchOnline)
        {
            this.searchOnline = searchOnline;
        }

        public virtual bool isSearchOffline()
        {
            return searchOffline;
        }

        public virtual void setSearchOffline(bool searchOffline)
        {
            this.searchOffline = searchOffline;
        }

        public virtual bool isSearchPk2()
        {
            return searchPk2;
        }

        public virtual void setSearchPk2(bool searchPk2)
        {
            this.searchPk2 = searchPk2;
        }

        /// <summary>
        /// Writes one token per enabled flag, each followed by a semicolon. Example: online and Pk2
        /// on, offline off gives "searchOnline;searchPk2;".
        /// </summary>
        public virtual string serialize()
        {
            string s = "";
            s += searchOnline ? "searchOnline;" : "";
            s += searchOffline ? "searchOffline;" : "";
            s += searchPk2 ? "searchPk2;" : "";
            return s;
        }

        public static SearchSource deserialize(string s)
        {
            SearchSource result = new SearchSource();
            // A null string keeps the all-true defaults. Any other string starts from all false
            // and turns on only the known tokens; unknown tokens are ignored. Example:
            // "searchOffline;" enables only offline.
            if (s != null)
            {
                result.searchOnline = false;
                result.searchOffline = false;
                result.searchPk2 = false;
                foreach (string tourType in System.StringEx.split(s, ";"))
                {
                    if (tourType.Equals("searchOnline"))
                    {
                        result.searchOnline = true;
                    }
                    else if (tourType.Equals("searchOffline"))
                    {
                        result.searchOffline = true;
                    }
                    else if (tourType.Equals("searchPk2"))
                    {
                        result.searchPk2 = true;
                    }
                }
            }
            return result;
        }

        public override int hashCode()
        {
            // A constant hash stays consistent with Equals for any flag values.
            return 0;
        }

        public override int GetHashCode()
        {
            return hashCode();
        }

        public override bool Equals(object other)
        {
            bool result = false;
            if (other is SearchSource)
            {
                SearchSource o = (SearchSource)other;
                result = searchOnline == o.searchOnline && searchOffline == o.searchOffline && searchPk2
                        == o.searchPk2;
            }
            return result;
        }

        public virtual SearchSource cloneSearchSource()
        {
            return new SearchSource(this);
        }
    }
}
