/*
 * Keeps one shared manager for tile postprocessing, which draws overlay files onto map tiles. The
 * list of overlay files is kept in a multi-valued property; opening a new list replaces the
 * current postprocessor with an OverlayTiledMapPostprocessor built from absolute paths, and a null
 * or empty list leaves none. Tile code asks isPostProcessorSet before requesting mutable images
 * and then calls postProcess, and the other calls forward to the current postprocessor with
 * defaults when none is set.
 */
using System;
using shared;
using shared.valderen.io;
using shared.valderen.location;
using shared.valderen.map;
using shared.valderen.map.overlay;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.map.overlay;
using pelvabex.util;
using pelvabex.io;

namespace pelvabex.map
{
    public class TiledMapPostprocessorManager : java.lang.ObjectJava, ITiledMapPostprocessor
    {
        public const string PropOpenedOverlayFiles = "prop.overlayfiles";

        public static TiledMapPostprocessorManager mInstance;
        public string[] mOpenedOverlayFiles;

        public ITiledMapPostprocessor mTiledMapPostprocessor;

        /// <summary>
        /// Created on first call, which also reopens the overlay files saved in the properties.
        /// </summary>
        public static TiledMapPostprocessorManager getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new TiledMapPostprocessorManager();
            }
            return mInstance;
        }

        /// <summary>
        /// Drops the instance so the next getInstance builds a new one and rereads the property.
        /// </summary>
        public static void initStatic()
        {
            mInstance = null;
        }

        /// <summary>
        /// Only an OverlayTiledMapPostprocessor with a flight-zone source adds entries; otherwise
        /// flightZones is left as passed.
        /// </summary>
        public virtual void getFlightZones(Coordinate pos, VectorNS<FlightZoneOverlay> flightZones)
        {
            ITiledMapPostprocessor tiledMapPostprocessor = mTiledMapPostprocessor;
            if (tiledMapPostprocessor != null && tiledMapPostprocessor is OverlayTiledMapPostprocessor)
            {
                FlightZoneSource flightZoneSource = ((OverlayTiledMapPostprocessor)tiledMapPostprocessor).getFlightZoneSource();
                if (flightZoneSource != null)
                {
                    flightZoneSource.getFlightZones(pos, flightZones);
                }
            }
        }

        public virtual bool isPostProcessorSet()
        {
            return mTiledMapPostprocessor != null;
        }

        /// <summary>
        /// Hands mapTile to the current postprocessor and returns that same instance, untouched
        /// when none is set.
        /// </summary>
        public virtual javax.microedition.lcdui.Image postProcess(IMapDescriptor mapDesc, float scaleFactor, int col, int row, javax.microedition.lcdui.Image mapTile)
        {
            if (mTiledMapPostprocessor != null)
            {
                mTiledMapPostprocessor.postProcess(mapDesc, scaleFactor, col, row, mapTile);
            }
            return mapTile;
        }

        public virtual void setTiledMapPostprocessor(ITiledMapPostprocessor processor)
        {
            mTiledMapPostprocessor = processor;
        }

        /// <summary>
        /// A failure reading or opening the saved overlays is logged, and the manager is left
        /// without a postprocessor.
        /// </summary>
        internal TiledMapPostprocessorManager()
        {
            try
            {
                openOverlayFilesInternal(PropertyManagerMe.getInstance().getPropertyMulti(PropOpenedOverlayFiles));
            }
            catch (Exception ex)
            {
                Log.logErrorNoUi("#TiledMapPostprocessorManager()", ex);
            }
        }

        public virtual string[] getOpenedOverlayFiles()
        {
            return mOpenedOverlayFiles;
        }

        public virtual bool openOverlayFiles(string[] overlayFiles)
        {
            bool result;
            // The same list, compared with StringHelper.Equals, changes nothing; true means the
            // list was reopened and saved.
            if (!StringHelper.Equals(getOpenedOverlayFiles(), overlayFiles))
            {
                openOverlayFilesInternal(overlayFiles);
                PropertyManagerMe.getInstance().setPropertyMulti(PropOpenedOverlayFiles, overlayFiles);
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        public virtual void openOverlayFilesInternal(string[] overlayFiles)
        {
            // The old postprocessor is dropped before the new one is built, so if building throws,
            // none is left.
            mOpenedOverlayFiles = overlayFiles;
            setTiledMapPostprocessor(null);
            if (overlayFiles == null || overlayFiles.Length == 0)
            {
                return;
            }
            OverlayTiledMapPostprocessor overlayTiledMapPostprocessor = new OverlayTiledMapPostprocessor(TiledMapPostprocessorManager.requestMakePathesAbsolute(overlayFiles));
            setTiledMapPostprocessor(overlayTiledMapPostprocessor);
        }

        /// <summary>
        /// Names starting with file: are kept as they are; all others are joined to the overlays
        /// directory.
        /// </summary>
        public static string[] requestMakePathesAbsolute(string[] files)
        {
            var array = new string[files.Length];
            string directory = Application.getInstance().getDirectory("overlays");
            for (int i = 0; i < files.Length; i++)
            {
                string text = files[i];
                if (!StringEx.startsWith(text, "file:"))
                {
                    array[i] = FileIo.combinePath(directory, text);
                }
                else
                {
                    array[i] = text;
                }
            }
            return array;
        }

        /// <summary>
        /// 0 when no postprocessor is set.
        /// </summary>
        public virtual int getMostDetailedOsmZoom()
        {
            if (mTiledMapPostprocessor != null)
            {
                return mTiledMapPostprocessor.getMostDetailedOsmZoom();
            }
            return 0;
        }

        public virtual bool areRasterOverlaysVisible()
        {
            return mTiledMapPostprocessor != null && mTiledMapPostprocessor.areRasterOverlaysVisible();
        }

        public virtual void setRasterOverlaysVisible(bool f)
        {
            if (mTiledMapPostprocessor != null)
            {
                mTiledMapPostprocessor.setRasterOverlaysVisible(f);
            }
        }
    }
}
