/*
 * Data holder for a map point: id, name, category, coordinates, a cluster flag with a child count,
 * and a list of name/value properties. The coordinates are plain doubles in the fields latitude
 * and longitue, and the accessors for the second keep that spelling. The nested PropertyEntry is a
 * string name/value pair with its own accessors.
 */
using java.lang;

namespace shared.valderen.web.dto {
	public class PoiDto : java.lang.ObjectJava {
		public string id;
		public double latitude;
		public double longitue;
		public int category;
		public string name;
		public bool cluster;
		public int childCount;
		public PropertyEntry[] properties;
		/// <summary>
		/// Shows only the name and the coordinates, as "Peak 47.1,11.4"; id, category and
		/// properties are left out.
		/// </summary>
		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			sb.append(name).append(" ");
			sb.append(latitude).append(",").append(longitue);
			return sb.ToString();
		}
		/// <summary>
		/// Chains to the empty constructor first. cluster, childCount and properties keep their
		/// defaults of false, 0 and null.
		/// </summary>
		public PoiDto(string id, string name, int category, double latitude, double longitude) : this() {
			this.id = id;
			this.name = name;
			this.category = category;
			this.latitude = latitude;
			this.longitue = longitude;
		}
		/// <summary>
		/// Leaves every field at its default: null for references, 0 for numbers and false for the
		/// flag.
		/// </summary>
		public PoiDto() {
			id = null;
		}
		public virtual double getLatitude() {
			return latitude;
		}
		public virtual void setLatitude(double latitude) {
			this.latitude = latitude;
		}
		public virtual double getLongitue() {
			return longitue;
		}
		public virtual void setLongitue(double longitue) {
			this.longitue = longitue;
		}
		public virtual int getCategory() {
			return category;
		}
		public virtual void setCategory(int category) {
			this.category = category;
		}
		public virtual string getName() {
			return name;
		}
		public virtual void setName(string name) {
			this.name = name;
		}
		public virtual PropertyEntry[] getProperties() {
			return properties;
		}
		public virtual void setProperties(PropertyEntry[] properties) {
			this.properties = properties;
		}
		public virtual bool isCluster() {
			return cluster;
		}
		public virtual void setCluster(bool f) {
			this.cluster = f;
		}
		public virtual int getChildCount() {
			return childCount;
		}
		public virtual void setChildCount(int childCount) {
			this.childCount = childCount;
		}
		public virtual string getId() {
			return id;
		}
		public virtual void setId(string id) {
			this.id = id;
		}
		/// <summary>
		/// The no-argument constructor leaves both name and value null for field-by-field filling.
		/// </summary>
		public class PropertyEntry : java.lang.ObjectJava {
			public string name;
			public string value;
			public PropertyEntry(string name, string value) {
				this.name = name;
				this.value = value;
			}
			public PropertyEntry() {
			}
			public virtual string getName() {
				return name;
			}
			public virtual void setName(string name) {
				this.name = name;
			}
			public virtual string getValue() {
				return value;
			}
			public virtual void setValue(string value) {
				this.value = value;
			}
		}
	}
}
