/*
 * Builds a fixed registry of map point categories, held as one lazily created instance, each with
 * a numeric code, display name, icon file and clustering settings. Every OsmCategory constructor
 * appends itself to the list it is given and records its position there as its index, so the order
 * of construction in initCategories sets the indices. Lookups by code go through a map built on
 * first use, and the codes kept out of dynamic clustering are likewise computed once and cached.
 * placeHolderForCategory builds tokens of the form {o<code>}, and the nested replacer maps
 * variable names beginning with o back to category names.
 */
using System;
using StringHelper = pelvabex.util.StringHelper;
using StringTable = pelvabex.lang.StringTable;
namespace valderen.mapobject.importer
{
	
	
	public class OsmCategories : java.lang.ObjectJava
	{
		/// <summary>
		/// Created by the first getInstance call and returned by every later one.
		/// </summary>
		public static OsmCategories mInstance;
		
		public pelvabex.util.VectorNS<OsmCategory> allCategories;
		
		/// <summary>
		/// Stays null until getCategoryByNumeric first needs it, and is built only from the
		/// categories present at that time.
		/// </summary>
		public java.util.HashMap<java.lang.Integer, OsmCategory> allCategoriesByNumeric;
		
		public pelvabex.util.StringHelper placeHolderReplacer;
		
		/// <summary>
		/// Cache filled on the first call to getCategoriesBlockedForDynamicClustering and returned
		/// as the same array afterwards, so a caller that writes into it changes what later callers
		/// see.
		/// </summary>
		public int[] NotClusteredCategories;
		
		public OsmCategory GENERAL_WAYPOINT;
		
		public OsmCategory GENERAL_NAVPOINT;
		
		public OsmCategory GENERAL_CAMERA;
		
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
		
		public static OsmCategories getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new OsmCategories();
			}
			return mInstance;
		}
		
		/// <summary>
		/// Collects, in list order, the codes of categories whose dontClusterDynamically flag is
		/// set. With initCategories as written that gives seven codes: the peak, the alpine hut,
		/// the four place categories and the hospital.
		/// </summary>
		public virtual int[] getCategoriesBlockedForDynamicClustering()
		{
			if (NotClusteredCategories == null)
			{
				pelvabex.util.VectorNS<java.lang.Integer> notClustered = new pelvabex.util.VectorNS<java.lang.Integer>();
				foreach (OsmCategory cat in allCategories)
				{
					if (cat.dontClusterDynamically)
					{
						notClustered.add((java.lang.Integer) cat.getCategory());
					}
				}
				int[] ret = new int[notClustered.size()];
				for (int i = 0; i < ret.Length; i++)
				{
					ret[i] = notClustered.elementAt(i).intValue();
				}
				NotClusteredCategories = ret;
			}
			return NotClusteredCategories;
		}
		
		/// <summary>
		/// Categories are built first so the list exists before any lookup; the replacer only keeps
		/// a reference to this instance.
		/// </summary>
		internal OsmCategories()
		{
			initCategories();
			placeHolderReplacer = new CategoryPlaceholderReplacer(this);
		}
		
		
		/// <summary>
		/// Returns the camera code, which is the smallest code in the list as built.
		/// </summary>
		public virtual int getMinimalPoiCategory()
		{
			return GENERAL_CAMERA.getCategory();
		}
		
		/// <summary>
		/// Each call makes a fresh list, so calling it again replaces allCategories but leaves the
		/// two caches holding results from the old list. Indices follow construction order:
		/// waypoint 0, navpoint 1, camera 2, and so on.
		/// </summary>
		public virtual void  initCategories()
		{
			allCategories = new pelvabex.util.VectorNS<OsmCategory>();
			// general
			GENERAL_WAYPOINT = new OsmCategory(allCategories, 0x4, StringTable.mPoiCategory_Waypoint, "poi_wp.svg");
			GENERAL_NAVPOINT = new OsmCategory(allCategories, 0x5, StringTable.mPoiCategory_Navpoint, "poi_wp.svg");
			GENERAL_CAMERA = new OsmCategory(allCategories, 0x3, StringTable.mPoiCategory_Camera, "poi_cam.svg");
			// natural
			NATURAL_PEAK = new OsmCategory(allCategories, 0x2711, StringTable.mPoiCategory_Peak, "poi_peak.svg", DontClusterDynamically, 1, false, 2); // important peaks are kept unclusted
			TOURISM_ALPINE_HUT = new OsmCategory(allCategories, 0x2712, StringTable.mPoiCategory_AlpineHut, "poi_hut.svg", DontClusterDynamically);
			// place
			PLACE_CAPITAL = new OsmCategory(allCategories, 10100, StringTable.mPoiCategory_Capital, "poi_city.svg", DontClusterDynamically, System.Int32.MaxValue);
			PLACE_CITY = new OsmCategory(allCategories, 10101, StringTable.mPoiCategory_City, "poi_city.svg", DontClusterDynamically, 5);
			PLACE_TOWN = new OsmCategory(allCategories, 10102, StringTable.mPoiCategory_Town, "poi_village.svg", DontClusterDynamically);
			PLACE_VILLAGE = new OsmCategory(allCategories, 10103, StringTable.mPoiCategory_Village, "poi_village.svg", DontClusterDynamically);
			// amenity
			AMENITY_RESTAURANT = new OsmCategory(allCategories, 10202, StringTable.mPoiCategory_Restaurant, "poi_restaurant.svg");
			AMENITY_FUEL = new OsmCategory(allCategories, 10203, StringTable.mPoiCategory_Fuel, "poi_fuel.svg");
			AMENITY_FAST_FOOD = new OsmCategory(allCategories, 10204, StringTable.mPoiCategory_Fastfood, "poi_fastfood.svg");
			AMENITY_CAFE = new OsmCategory(allCategories, 10205, StringTable.mPoiCategory_Cafe, "poi_cafe.svg");
			AMENITY_HOSPITAL = new OsmCategory(allCategories, 10206, StringTable.mPoiCategory_Hospital, "poi_hospital.svg", DontClusterDynamically);
			AMENITY_PUB_BAR = new OsmCategory(allCategories, 10207, StringTable.mPoiCategory_Pub, "poi_pub.svg");
			AMENITY_TOILETS = new OsmCategory(allCategories, 10208, StringTable.mPoiCategory_Toilets, "poi_toilet.svg");
			AMENITY_ATM = new OsmCategory(allCategories, 10209, StringTable.mPoiCategory_Atm, "poi_atm.svg");
			AMENITY_BAR = new OsmCategory(allCategories, 10210, StringTable.mPoiCategory_Bar, "poi_pub.svg");
			AMENITY_BUS_STATION = new OsmCategory(allCategories, 10211, StringTable.mPoiCategory_BusStation, "poi_bus.svg");
			AMENITY_THEATER = new OsmCategory(allCategories, 10212, StringTable.mPoiCategory_Theater, "poi_theater.svg");
			AMENITY_CINEMA = new OsmCategory(allCategories, 10213, StringTable.mPoiCategory_Cinema, "poi_cinema.svg");
			AMENITY_NIGHTCLUB = new OsmCategory(allCategories, 10214, StringTable.mPoiCategory_Nightclub, "poi_nightclub.svg");
			AMENITY_BIERGARTEN = new OsmCategory(allCategories, 10215, StringTable.mPoiCategory_Biergarten, "poi_beergarden.svg");
			AMENITY_ICE_CREAM = new OsmCategory(allCategories, 10216, StringTable.mPoiCategory_IceCream, "poi_icecream.svg");
			AMENITY_TAXI = new OsmCategory(allCategories, 10217, StringTable.mPoiCategory_Taxi, "poi_taxi.svg");
		}
		
		public virtual string resolvePlaceHolders(string str)
		{
			return placeHolderReplacer.replaceVariables(str);
		}
		
		/// <summary>
		/// Hands out the live list behind a read-only interface rather than a copy.
		/// </summary>
		public virtual pelvabex.util.IVectorNsRead<OsmCategories.OsmCategory> getAll()
		{
			return allCategories;
		}
		
		public virtual string[] getCategoryNames()
		{
			// Names come back in the same order as the list, so position i matches getByIndex(i).
			pelvabex.util.IVectorNsRead<OsmCategory> All = getAll();
			string[] ret = new string[All.size()];
			for (int i = 0; i < ret.Length; i++)
			{
				ret[i] = All.elementAt(i).getName();
			}
			return ret;
		}
		
		public virtual string placeHolderForCategory(int category)
		{
			// For example, code 10202 gives "{o10202}".
			return "{o" + category + "}";
		}
		
		/// <summary>
		/// Returns null for a code with no category. If two categories shared a code, the later one
		/// in the list would win, since put overwrites. The map is filled in a local and only then
		/// stored, so the field is never seen half built.
		/// </summary>
		public virtual OsmCategory getCategoryByNumeric(int numericValue)
		{
			if (allCategoriesByNumeric == null)
			{
				java.util.HashMap<java.lang.Integer, OsmCategory> newAllCategoriesByNumeric = new java.util.HashMap<java.lang.Integer, OsmCategory>();
				foreach (OsmCategory category in allCategories)
				{
					newAllCategoriesByNumeric.put((java.lang.Integer) category.numericRepresentation, category);
				}
				allCategoriesByNumeric = newAllCategoriesByNumeric;
			}
			return allCategoriesByNumeric.get((java.lang.Integer) numericValue);
		}
		
		/// <summary>
		/// Resolves the code to its category and then finds its list position, so code 10202 (the
		/// restaurant) yields 9.
		/// </summary>
		public virtual int getIndexByCategory(int category)
		{
			OsmCategory cat = getCategoryByNumeric(category);
			return allCategories.indexOf(cat);
		}
		
		/// <summary>
		/// An index outside the list returns null rather than throwing.
		/// </summary>
		public virtual OsmCategory getByIndex(int index)
		{
			if (index >= 0 && index < allCategories.size())
			{
				return allCategories.elementAt(index);
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Public and static rather than a constant, so its value at the time initCategories runs
		/// is what the category constructors receive.
		/// </summary>
		public static bool DontClusterDynamically = true;
		
		public class OsmCategory : java.lang.ObjectJava
		{
			public int numericRepresentation;
			
			public string name;
			
			/// <summary>
			/// Holds -1 until the category is added to a collection.
			/// </summary>
			public int index;
			
			public string iconName;
			
			public bool dontClusterDynamically;
			public int mMinClusterLevel;
			public bool mImportWithoutName; 
			public int keepHighPriorityPoisUnclusteredThresholdFactor;
			
			
			private void  initMembers()
			{
				index = - 1;
			}
			
			internal OsmCategory(pelvabex.util.VectorNS<OsmCategory> collection, int value, string name):this(collection, value, name, null)
			{
			}
			
			internal OsmCategory(pelvabex.util.VectorNS<OsmCategory> collection, int value, string name, string iconName):this(collection, value, name, iconName, false)
			{
			}
			
			internal OsmCategory(pelvabex.util.VectorNS<OsmCategory> collection, int value, string name, string iconName, bool dontClusterDynamically):this(collection, value, name, iconName, dontClusterDynamically, 1)
			{
			}
			internal OsmCategory(pelvabex.util.VectorNS<OsmCategory> collection, int value, string name, string iconName, bool dontClusterDynamically, int minClusterLevel):this(collection, value, name, iconName, dontClusterDynamically, minClusterLevel, true)
			{
			}
			internal OsmCategory(pelvabex.util.VectorNS<OsmCategory> collection, int value, string name, string iconName, bool dontClusterDynamically, int minClusterLevel, bool importWithoutName):this(collection, value, name, iconName, dontClusterDynamically, minClusterLevel, importWithoutName, 0)
			{
			}
			/// <summary>
			/// The shorter overloads chain here with defaults: no icon, clustering allowed, minimum
			/// cluster level 1, import without name true and a threshold factor of 0. The index is
			/// taken as the list size minus one right after appending, so it equals the position
			/// only while nothing earlier is removed from the list.
			/// </summary>
			internal OsmCategory(pelvabex.util.VectorNS<OsmCategory> collection, int value, string name, string iconName, bool dontClusterDynamically, int minClusterLevel, bool importWithoutName, int keepHighPriorityPoisUnclusteredThresholdFactor)
			{
				initMembers();
				numericRepresentation = value;
				this.name = name;
				this.iconName = iconName;
				this.dontClusterDynamically = dontClusterDynamically;
				this.mMinClusterLevel = minClusterLevel;
                this.mImportWithoutName = importWithoutName;
				this.keepHighPriorityPoisUnclusteredThresholdFactor = keepHighPriorityPoisUnclusteredThresholdFactor;
				if (collection != null)
				{
					collection.addElement(this);
					index = collection.size() - 1;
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
			
			public virtual int getMinClusterLevel()
			{
				return mMinClusterLevel;
			}
			
			public virtual bool getImportWithoutName()
			{
				return mImportWithoutName;
			}
		}
		public class CategoryPlaceholderReplacer : StringHelper
		{
			private OsmCategories enclosingInstance;
			public CategoryPlaceholderReplacer(OsmCategories enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			/// <summary>
			/// Takes the text after the leading o as a code, so "o10205" resolves to the cafe name.
			/// A name without that prefix, or a code with no category such as "o99", comes back
			/// wrapped in question marks, giving "?o99?".
			/// </summary>
			public override string getVariable(string name)
			{
				if (System.StringEx.startsWith(name, "o"))
				{
					string valueStr = System.StringEx.substring(name, 1);
					int numeric = java.lang.IntegerJava.valueOf(valueStr).intValue();
					
					OsmCategory category = this.enclosingInstance.getCategoryByNumeric(numeric);
					
					if (category != null)
					{
						return category.getName();
					}
				}
				return "?" + name + '?';
			}
		}
	}
}
