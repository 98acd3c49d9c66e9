/*
 * Wraps a track point that carries metadata as a POI, taking its title, category and JSON
 * properties from that metadata.
 */
using shared.valderen.location;
using shared.valderen.mapobject;
using shared.valderen.mapobject.importer;
using shared.valderen.util;

namespace shared.valderen.track
{
/// <summary> A "poi" that represents a trackpoint</summary>
	public class TrackPoi:global::shared.valderen.mapobject.Poi
	{
			
			public ITrack mTrack;
			public TrackPoint mTrackPoint;
			
			public TrackPoi(ITrack track, TrackPoint pt):base(pt.getMetaInfo().getTitle(), pt.getMetaInfo().getCategory(), pt)
			{
				mTrack = track;
				mTrackPoint = pt;
				// take details from track
				string aJsonString = pt.getMetaInfo().getPropertiesAsJsonString();
				// An empty or null JSON string leaves the base properties unchanged.
				if (aJsonString != null && aJsonString.Length > 0)
				{
					this.setPropertiesAsJsonString(aJsonString);
				}
			}

		    /// <summary>
		    /// Caches the wrapper in the point's metadata, so repeated calls return the same
		    /// object; points without metadata give null.
		    /// </summary>
		    public static Poi convertTrackpoint2Poi(ITrack track, TrackPoint pt)
			{
				if (pt.getMetaInfo() != null)
				{
					if (pt.getMetaInfo().mTrackPoi == null)
					{
						pt.getMetaInfo().mTrackPoi = new TrackPoi(track, pt);
					}
					return pt.getMetaInfo().mTrackPoi;
				}
				return null;
			}

		    public virtual ITrack getTrack()
			{
				return mTrack;
			}
			
			public override bool isUserPoi()
			{
				return true;
			}
			
			public virtual bool isDestinationPoi()
			{
					// destination poi does not consider the category! but indicates a "destination nav point"
					return getCategory() == OsmCategories.getInstance().GENERAL_DESTPOINT.getCategory();
			}
			
			/// <summary>
			/// Destination POIs and ones without a category name show their formatted coordinates
			/// instead.
			/// </summary>
			public virtual string getInfo()
			{
				string cat = getCategoryName();
				if (cat == null || isDestinationPoi())
				{
					return Coordinate.Formatter.getValue(getPosition().getCoordinate()); // -> rather coordinates!
				}
				return cat;
			}
			
			/// <summary>
			/// Removes only the wrapped point from the track's waypoint list.
			/// </summary>
			public virtual void  delete()
			{
				mTrack.getWayPoints().removeElement(mTrackPoint);
			}
	}
}
