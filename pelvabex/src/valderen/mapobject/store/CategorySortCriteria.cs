/*
 * Holds one POI category's sorting rule: a priority, a distance cutoff and a flag for an extra
 * bonus on name matches. PoiSorter looks rules up by category. There, a lower priority number
 * scores higher, a cutoff of 0 or less turns the distance limit off, and the cutoff is multiplied
 * by 1000 before it is compared with distance.
 */
namespace valderen.mapobject.store
{
	using OsmCategories = shared.valderen.mapobject.importer.OsmCategories;
	
	public class CategorySortCriteria:java.lang.ObjectJava
	{
		public OsmCategories.OsmCategory mCategory;
		public int mPriority;
		public double mDistanceCutoffThreshold;
		public bool mPriorityBoost;
		
		/// <summary>
		/// The shorter constructors default the cutoff to 0 and the boost flag to false.
		/// </summary>
		public CategorySortCriteria(OsmCategories.OsmCategory category, int priority) : this(category, priority, 0d)
		{
		}
		
		public CategorySortCriteria(OsmCategories.OsmCategory category, int priority, double distanceCutoffThreshold) : this(category, priority, distanceCutoffThreshold, false)
		{
		}
		
		public CategorySortCriteria(OsmCategories.OsmCategory category, int priority, double distanceCutoffThreshold, bool priorityBoost)
		{
			mCategory = category;
			mPriority = priority;
			mDistanceCutoffThreshold = distanceCutoffThreshold;
			mPriorityBoost = priorityBoost;
		}
		
		public virtual OsmCategories.OsmCategory getCategory()
		{
			return mCategory;
		}
		
		public virtual int getPriority()
		{
			return mPriority;
		}
		
		public virtual double getDistanceCutoffThreshold()
		{
			return mDistanceCutoffThreshold;
		}
		
		public virtual bool isPriorityBoost()
		{
			return mPriorityBoost;
		}
	}
}
