/*
 * Finds the flight zones that cover a given position and returns them sorted by lower altitude.
 * getFlightZones asks the wrapped IOverlaySource for overlay sets at the cluster level taken from
 * the shared static Params. It queries a range whose start and end are both the position. It then
 * keeps only FlightZoneOverlay instances whose shape contains the point, and sorts them with
 * AltitudeLowComparator. dbgGetAllOverlays skips clustering and filters the source's full overlay
 * list by info text.
 */
using System;
using shared.valderen.io;
using shared.valderen.draw;
using shared.valderen.location;
using shared.valderen.map.overlay.importexport;

using shared.valderen.geometry;
using shared.valderen.util;


using shared.valderen.map.overlay;
using Point2d = valderen.clustering.Point2d;



namespace shared.valderen.map.overlay
{
    public class FlightZoneSource : java.lang.ObjectJava
    {
        public IOverlaySource overlaySource;
        public FlightZoneSource(IOverlaySource overlaySource)
        {
            this.overlaySource = overlaySource;
        }
        /// <summary>
        /// Shared by every instance: duplicates are suppressed, and the cluster range is 3 to 3,
        /// whose start level is the one getFlightZones queries.
        /// </summary>
        public static InMemoryOverlaySource.Parameters Params = new InMemoryOverlaySource.Parameters(true, new InMemoryOverlaySource.ClusterRange(3, 3)); 


        /// <summary>
        /// The output vector is cleared first, so it holds only this call's results; when the
        /// source returns null it stays empty.
        /// </summary>
        public virtual void  getFlightZones(Coordinate pos, VectorNS<FlightZoneOverlay> flightZones)
        {
            // With Params range (3, 3) this is 3; if the source has no clusters for that level,
            // the lookup finds nothing.
            int endClusterLevel = Params.getClusterRange().getStartClusterLevel();
            flightZones.clear();

            // Get All Overlays from Source.
            OverlaySet[] ovlSets = overlaySource.getOverlays(endClusterLevel, pos.getLatitude(), pos.getLatitude(), pos.getLongitude(), pos.getLongitude());
            if (ovlSets != null)
            {
                // Point2d takes longitude first, then latitude, that is x then y.
                Point2d currentPosition = new Point2d(pos.getLongitude(), pos.getLatitude());
                // Create Flight Zones
                for (int i = 0; i < ovlSets.Length; i++)
                {
                    // Result arrays can carry null slots (InMemoryOverlaySource packs hits at the
                    // front and leaves the rest null), so each entry is checked.
                    if (ovlSets[i] != null)
                    {
                        for (int j = 0; j < ovlSets[i].mOverlays.size(); j++)
                        {
                            AOverlay aOverlay = ovlSets[i].mOverlays.elementAt(j);
                            // Other overlay types registered in the same cluster are ignored.
                            if (aOverlay is FlightZoneOverlay)
                            {
                                FlightZoneOverlay flightZoneOverlay = (FlightZoneOverlay)aOverlay;
                                if (flightZoneOverlay.containsPoint(currentPosition))
                                {
                                    flightZones.add(flightZoneOverlay);
                                }
                            }
                        }
                    }
                }

                // Sorting after collection puts the zone with the lowest floor first.
                flightZones.sort(new FlightZoneSource.AltitudeLowComparator());
            }
        }

        /// <summary>
        /// Orders ascending by getAltitudeLow as o1 minus o2. A zone at 500 compared with one at
        /// 1500 gives -1000, so it comes first.
        /// </summary>
        public class AltitudeLowComparator : shared.valderen.util.IComparator
        {
            public AltitudeLowComparator()
            {
            }
            public virtual int compare(object o1, object o2)
            {
                FlightZoneOverlay b = (FlightZoneOverlay)o1;
                FlightZoneOverlay a = (FlightZoneOverlay)o2;
                return (b.getAltitudeLow() - a.getAltitudeLow());
            }
        }
        
        
        
        /// <summary>
        /// Every overlay in the source is cast to FlightZoneOverlay, so the source must hold only
        /// those. A null filter keeps all of them; otherwise an overlay is kept when
        /// StringEx.contains finds the filter in its info text.
        /// </summary>
        public virtual VectorNS<FlightZoneOverlay> dbgGetAllOverlays(string filter)
        {
            // With InMemoryOverlaySource, passing null makes it allocate a fresh vector filled
            // from its own list.
            VectorNS<AOverlay> allOverlays = overlaySource.dbgGetAllOverlays(null);

            VectorNS<FlightZoneOverlay> flightZones = new VectorNS<FlightZoneOverlay>();

            for (int i = 0; i < allOverlays.size(); i++)
            {
                FlightZoneOverlay flightZoneOverlay = (FlightZoneOverlay)allOverlays.elementAt(i);
                if (filter == null || StringEx.contains(flightZoneOverlay.getInfo(), filter))
                {
                    flightZones.add(flightZoneOverlay);
                }
            }
            return flightZones;
        }
    }
}
