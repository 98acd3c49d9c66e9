/*
 * Holds one point of interest in flat form for JSON: public fields for id, position, category,
 * name, cluster data and property entries, each with a getter and a setter. Poi2PoiDtoConverter
 * fills it from a Poi and reads it back. The longitude is stored in the field and accessors
 * spelled longitue.
 */
namespace valderen.web.dto
{
	/// <summary>
	/// a simple poi dto for json conversion
	/// </summary>
	public class PoiDto:java.lang.ObjectJava
	{
		
		/// <summary>
		/// The uuid as a string; null or empty makes the converter keep the Poi's own uuid.
		/// </summary>
		public string id;
		public double latitude;
		public double longitue;
		public int category;
		public string name;
		public bool cluster;
		/// <summary>
		/// Only set for clusters; converting back raises any value below 2 to 2.
		/// </summary>
		public int childCount;
		/// <summary>
		/// May be null, in which case converting back adds no properties. Converting from a Poi
		/// always sets an array, which is empty when the Poi has no properties.
		/// </summary>
		public PoiDto.PropertyEntry[] properties;
		
		
		/// <summary>
		/// Gives the name, a space, then latitude and longitue separated by a comma.
		/// </summary>
		public override string ToString()
		{
			java.lang.StringBuilder b = new java.lang.StringBuilder();
			b.append(name).append(" ");
			b.append(latitude).append(",").append(longitue);
			return b.ToString();
		}
		
		
		/// <summary>
		/// Stores the longitude argument in longitue; cluster, childCount and properties keep their
		/// defaults.
		/// </summary>
		public PoiDto(string id, string name, int category, double latitude, double longitude):this()
		{
			this.id = id;
			this.name = name;
			this.category = category;
			this.latitude = latitude;
			this.longitue = longitude;
		}
		
		/// <summary>
		/// Leaves every field at its default, to be filled through the setters or the public
		/// fields.
		/// </summary>
		public PoiDto()
		{
			id = null;
		}
		
		public virtual double getLatitude()
		{
			return latitude;
		}
		
		public virtual void  setLatitude(double latitude)
		{
			this.latitude = latitude;
		}
		
		public virtual double getLongitue()
		{
			return longitue;
		}
		
		public virtual void  setLongitue(double longitue)
		{
			this.longitue = longitue;
		}
		
		public virtual int getCategory()
		{
			return category;
		}
		
		public virtual void  setCategory(int category)
		{
			this.category = category;
		}
		
		public virtual string getName()
		{
			return name;
		}
		
		public virtual void  setName(string name)
		{
			this.name = name;
		}
		
		public virtual PropertyEntry[] getProperties()
		{
			return properties;
		}
		
		public virtual void  setProperties(PropertyEntry[] properties)
		{
			this.properties = properties;
		}
		
		public virtual bool isCluster()
		{
			return cluster;
		}
		
		public virtual void  setCluster(bool f)
		{
			this.cluster = f;
		}
		
		public virtual int getChildCount()
		{
			return childCount;
		}
		
		public virtual void  setChildCount(int childCount)
		{
			this.childCount = childCount;
		}
		
		public virtual string getId()
		{
			return id;
		}
		
		public virtual void  setId(string id)
		{
			this.id = id;
		}
		
		
		
		/// <summary>
		/// One name/value pair from a Poi's properties, both held as strings.
		/// </summary>
		public class PropertyEntry:java.lang.ObjectJava
		{
			
			public string name;
			public string value;
			
			public PropertyEntry(string name, string value)
			{
				this.name = name;
				this.value = value;
			}
			
			public PropertyEntry()
			{
			}
			
			public virtual string getName()
			{
				return name;
			}
			
			public virtual void  setName(string name)
			{
				this.name = name;
			}
			
			public virtual string getValue()
			{
				return value;
			}
			
			public virtual void  setValue(string value)
			{
				this.value = value;
			}
		}
	}
}
