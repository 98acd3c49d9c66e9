/*
 * Handles links whose protocol is exactly "geo" by turning them into a map jump and a navigation
 * destination. Nothing is queued: parsing and both updates run on the calling thread. Nothing is
 * caught, so a failure from GeoUrl or either update reaches the caller.
 */
using System;
using shared.valderen.web;
using shared.valderen.util;
using pelvabex.apps.common;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;

namespace pelvabex.apps.navBrowser
{
    public class GeoUrlHandler : java.lang.ObjectJava, IReceivedUrlHandler
    {
        public const string GPS_INFO_URL = "gps-tours";

        public IMap mapManagement;
        public ITrackManagement trackManagement;

        public GeoUrlHandler(IMap map, ITrackManagement trackManagement)
        {
            mapManagement = map;
            this.trackManagement = trackManagement;
        }

        // IReceivedUrlHandler members
        public virtual bool canHandle(ReceivedUrl receivedUrl)
        {
            if (receivedUrl.getProtocol().Equals("geo"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The position goes both to the map view and to the destination, with the link's place
        /// name.
        /// </summary>
        public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, IAction1<string> errorHandler)
        {
            GeoUrl geoUrl = new GeoUrl(receivedUrl);
            Coordinate position = geoUrl.getPosition();
            // The map is moved first with reason GotoWaypoint, and then the destination is set
            // from the same position object.
            mapManagement.setLocationWithReason(SetLocationReason.GotoWaypoint, position);
            trackManagement.setLocationAsDestination(position, OpenTrackReason.ByUserDirectly, geoUrl.getLocationName());
        }
    }
}
