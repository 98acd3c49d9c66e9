/*
 * Base for readers that produce overlays one at a time through readNext until it returns null,
 * followed by close. Subclasses build overlays via createOverlay and their points via
 * createOverlayCoordinate. Callers can redirect both by registering per-type factories and a
 * coordinate factory before reading begins.
 */
using pelvabex.io;
using pelvabex.location;
namespace pelvabex.map.overlay.importexport {

	using java=java;

	/// <summary>
	/// Abstract base implementation of a overlay reader.
	/// </summary>
	
	public abstract class AOverlayReader : java.lang.ObjectJava, pelvabex.map.overlay.importexport.IOverlayReader
	{
		/// <summary>
		/// Keyed by overlay class; stays null until the first setOverlayFactory call, and a later
		/// call for the same class replaces the earlier factory.
		/// </summary>
		public java.util.HashMap<java.lang.Class, IOverlayFactory> mOverlayFactories;
		public IOverlayCoordinateFactory mOverlayCoordinateFactory;
		
 		public virtual void setOverlayFactory(java.lang.Class overlayType, IOverlayFactory factory)
		{
			if (mOverlayFactories == null)
			{
				mOverlayFactories = new java.util.HashMap<java.lang.Class, IOverlayFactory>();
			}
			mOverlayFactories.put(overlayType, factory);
		}
		
		public virtual void  setOverlayCoordinateFactory(IOverlayCoordinateFactory factory)
		{
			mOverlayCoordinateFactory = factory;
		}
		
		
		/// <summary>
		/// A factory registered for shapeType wins; otherwise defaultFactory is used, so
		/// defaultFactory must not be null when no registration matches.
		/// </summary>
		public virtual AOverlay createOverlay(java.lang.Class shapeType, IOverlayFactory defaultFactory, object originator)
		{
			if (mOverlayFactories != null)
			{
				IOverlayFactory factory = (IOverlayFactory) mOverlayFactories.get(shapeType);
				if (factory != null)
				{
					return factory.createOverlay(originator);
				}
			}
			return defaultFactory.createOverlay(originator);
		}
		
		/// <summary>
		/// Without a coordinate factory, the overlay, index and isLast flag are ignored and altOrZ
		/// is narrowed to float.
		/// </summary>
		public virtual pelvabex.map.overlay.OverlayCoordinate createOverlayCoordinate(AOverlay overlay, int ptIdx, bool isLast, double latOrY, double lonOrX, double altOrZ)
		{
			if (mOverlayCoordinateFactory != null)
			{
				return mOverlayCoordinateFactory.createOverlayCoordinate(overlay, ptIdx, isLast, latOrY, lonOrX, altOrZ);
			}
			else
			{
				return new OverlayCoordinate(new Coordinate(latOrY, lonOrX, (float) altOrZ));
			}
		}
		
		
		public abstract AOverlay readNext();
		
		public abstract void close();
	}
}
