/*
 * Carries a point-of-interest search request in one of two forms: by name, or by cluster level,
 * bounding box and category ids. The box is stored as four separate coordinates and rebuilt on
 * demand. Licensed content ids ride along as an extra field. ToString gives a short one-line form.
 */
using java.lang;
using shared.valderen.license;
using shared.valderen.location;
using shared.valderen.util;
namespace shared.valderen.web.dto
{
	public class PoiSearchDto : ObjectJava, IDtoWithLicensedContents
	{
		public int clusterlevel;
		public double lonStart;
		public double latStart;
		public double lonEnd;
		public double latEnd;
		public int[] categories;
		public string searchName;

		/// <summary>
		/// licensed location search only, ignored by others
		///  this contains the contentIds of all the SdContents that are
		///  licensed for the given location search
		/// </summary>
		public string[] licensedContents;

		public virtual int getClusterlevel()
		{
			return clusterlevel;
		}

		public virtual void setClusterlevel(int mClusterlevel)
		{
			this.clusterlevel = mClusterlevel;
		}

		public virtual double getLonStart()
		{
			return lonStart;
		}

		public virtual void setLonStart(double lonStart)
		{
			this.lonStart = lonStart;
		}

		public virtual double getLatStart()
		{
			return latStart;
		}

		public virtual void setLatStart(double latStart)
		{
			this.latStart = latStart;
		}

		public virtual double getLonEnd()
		{
			return lonEnd;
		}

		public virtual void setLonEnd(double lonEnd)
		{
			this.lonEnd = lonEnd;
		}

		public virtual double getLatEnd()
		{
			return latEnd;
		}

		public virtual void setLatEnd(double latEnd)
		{
			this.latEnd = latEnd;
		}

		/// <summary>
		/// Box coordinates and clusterlevel stay at zero, and categories stays null.
		/// </summary>
		public PoiSearchDto(string searchName)
		{
			// search by name constructor()
			setSearchName(searchName);
		}

		/// <summary>
		/// Copies the box corners and unboxes each category into a plain int array of the same
		/// length; a null boundingBox or categories argument throws here.
		/// </summary>
		public PoiSearchDto(int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories)
		{
			// search by bounding box constructor()
			this.clusterlevel = clusterLevel;
			this.latStart = boundingBox.getLatStart();
			this.latEnd = boundingBox.getLatEnd();
			this.lonStart = boundingBox.getLonStart();
			this.lonEnd = boundingBox.getLonEnd();
			this.categories = new int[categories.size()];
			for (int i = 0; i < this.categories.Length; i++)
			{
				this.categories[i] = categories.elementAt(i).intValue();
			}
		}

		/// <summary>
		/// Builds a new BoundingBox on each call, passing lon before lat. The fields are doubles,
		/// so changing the returned box leaves this object unchanged.
		/// </summary>
		public virtual BoundingBox getBoundingBox()
		{
			return new BoundingBox(lonStart, latStart, lonEnd, latEnd);
		}

		/// <summary>
		/// Leaves every field at its default value.
		/// </summary>
		public PoiSearchDto()
		{
		}

		public virtual string[] getLicensedContents()
		{
			return licensedContents;
		}

		public virtual void setLicensedContents(string[] licensedContents)
		{
			this.licensedContents = licensedContents;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			// Categories is null after the name constructor, so the list then stays empty.
			// Clusterlevel 3 with categories {1, 4} gives 3/<box> categories: "1, 4".
			if (categories != null)
			{
				foreach (int category in categories)
				{
					// A separator goes before every entry except the first.
					if (sb.Length() > 0)
					{
						sb.append(", ");
					}
					sb.append(category);
				}
			}
			return clusterlevel + "/" + getBoundingBox() + " categories: \"" + sb + "\"";
		}

		public virtual int[] getCategories()
		{
			return categories;
		}

		public virtual void setCategories(int[] categories)
		{
			this.categories = categories;
		}

		public virtual string getSearchName()
		{
			return searchName;
		}

		public virtual void setSearchName(string nameSearch)
		{
			this.searchName = nameSearch;
		}
	}
}
