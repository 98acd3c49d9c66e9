/*
 * Base for overlay readers that lets callers swap in their own builders for overlays and their
 * points. createOverlay looks up a factory registered for the given class through
 * setOverlayFactory and otherwise uses the caller's default factory. createOverlayCoordinate uses
 * the coordinate factory when one is set and otherwise wraps a plain Coordinate. Subclasses supply
 * readNext and close.
 */
using java.lang;
using java.io;
using System.Runtime.CompilerServices;
using shared.valderen.location;

namespace shared.valderen.map.overlay.importexport
{
	public abstract class AOverlayReader : java.lang.ObjectJava, IOverlayReader
	{
		public java.util.HashMap<java.lang.Class, IOverlayFactory> mOverlayFactories;

		public IOverlayCoordinateFactory mOverlayCoordinateFactory;

		public virtual void setOverlayFactory(java.lang.Class overlayType, IOverlayFactory factory)
		{
			// The map is created on the first registration only, which is why createOverlay checks
			// it for null; registering the same class twice keeps the later factory.
			if (mOverlayFactories == null)
			{
				mOverlayFactories = new java.util.HashMap<java.lang.Class, IOverlayFactory>();
			}
			mOverlayFactories.put(overlayType, factory);
		}

		public virtual void setOverlayCoordinateFactory(IOverlayCoordinateFactory factory)
		{
			mOverlayCoordinateFactory = factory;
		}

		public virtual AOverlay createOverlay(java.lang.Class shapeType, IOverlayFactory defaultFactory, object originator)
		{
			if (mOverlayFactories != null)
			{
				IOverlayFactory factory = mOverlayFactories.get(shapeType);
				if (factory != null)
				{
					return factory.createOverlay(originator);
				}
			}
			return defaultFactory.createOverlay(originator);
		}

		public virtual OverlayCoordinate createOverlayCoordinate(AOverlay overlay, int ptIdx, bool isLast, double latOrY, double lonOrX, double altOrZ)
		{
			if (mOverlayCoordinateFactory != null)
			{
				return mOverlayCoordinateFactory.createOverlayCoordinate(overlay, ptIdx, isLast, latOrY, lonOrX, altOrZ);
			}
			return new OverlayCoordinate(new Coordinate(latOrY, lonOrX, (float)altOrZ));
		}

		public abstract AOverlay readNext();

		public abstract void close();
	}
}
