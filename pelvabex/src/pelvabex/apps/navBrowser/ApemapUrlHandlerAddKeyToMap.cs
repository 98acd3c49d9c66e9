/*
 * Handles links that use the protocol checked in canHandle and have the file name "addmapkey". It
 * reads the map and key parameters, finds the map by nickname, stores the key on that atlas and
 * asks the application to reload online maps. Apart from the application it was built with, the
 * handler holds no state. Every failure is thrown to the caller; the error handler is not used.
 */
using System;
using shared.valderen.web;
using pelvabex.apps.common;
using pelvabex.map.descriptor;
using shared.valderen.util;
using shared.valderen.lang;

namespace pelvabex.apps.navBrowser
{
    public class ApemapUrlHandlerAddKeyToMap : java.lang.ObjectJava, IReceivedUrlHandler
    {
        public IApplication application;

        public ApemapUrlHandlerAddKeyToMap(IApplication application)
        {
            this.application = application;
        }

        // IReceivedUrlHandler members
        public virtual bool canHandle(ReceivedUrl receivedUrl)
        {
            // The protocol must match exactly, while the file name ignores case, so "AddMapKey"
            // matches too.
            if (receivedUrl.getProtocol().Equals("apemap") && StringEx.equalsIgnoreCase(receivedUrl.getFileName(), "addmapkey"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Throws when the map or key parameter is missing, the nickname is unknown, or the map is
        /// not an atlas. The key is set before the reload, which clears the cache and opens the
        /// map.
        /// </summary>
        public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, IAction1<string> errorHandler)
        {
            string map = receivedUrl.getParameters().getString("map");
            string key = receivedUrl.getParameters().getString("key");
            // Both parameters are read before either is checked, and an empty string counts as
            // missing just like null.
            if (StringHelper.isNullOrEmpty(map))
                throw new java.lang.RuntimeException("'map=xxxx' missing!");
            if (StringHelper.isNullOrEmpty(key))
                throw new java.lang.RuntimeException("'key=xxxx' missing!");

            MapDescriptorBase item = this.findMapByName(map);
            if (item == null)
            {
                throw new java.lang.RuntimeException("Map not found '" + map + "'");
            }
            if (item is MapAtlas)
            {
                MapAtlas atlas = ((MapAtlas)item);
                // The key is set on the atlas object found by nickname, so the reload below works
                // on that item with the new key.
                atlas.setOnlineKey(key);
                application.reloadNetMapsGui(new ReloadMapsParams().setMap(item).
                    setClearCache(true, StringTable.mCmdCacheLoeschen + "?").setOpenMap(true).
                    setFinsishedMessage(StringTable.mExternalLicenceImported));
            }
            else
            {
                throw new java.lang.RuntimeException("Unexpected result no atlas '" + map + "'");
            }
        }
        /// <summary>
        /// A null result from this lookup makes handleUrl throw "Map not found".
        /// </summary>
        public virtual MapDescriptorBase findMapByName(string name)
        {
            return MapAtlas.getMapByNickName(name);
        }
    }
}
