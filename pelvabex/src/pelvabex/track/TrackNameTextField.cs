using System;
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.services;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using platform.services;
using pelvabex.util;

namespace pelvabex.track
{
    /// <summary>
    /// A TextField containing the track name. This also contains a "Create name" button, which, when pressed, 
    /// searches with the GeoCodingService for an address matching the current map location and sets the track namename to it.
    /// Also adds the current time.
    /// </summary>
    public class TrackNameTextField : TextField
    {
        // Command used to auto-generate the name of the current track.
        public Command AutoGenerateTrackNameCommand;

        private void initMembers()
        {
            // Command used to auto-generate track name.
            AutoGenerateTrackNameCommand = new ItemButtonCommand(StringTable.mTrackNameTextField_Automatic);
        }

        /// <summary>
        /// Create an instance.
        /// </summary>
        /// <param name="title">Title displayed above.</param>
        /// <param name="defaultName">Default name is this value or empty string if defaultName is *not* set.</param>
        public TrackNameTextField(String title, String defaultName)
            : base(title, defaultName, 100, TextField.ANY)
        {
            this.initMembers();

            this.addCommand(this.AutoGenerateTrackNameCommand);

            this.setItemCommandListener(
                new AutoNameCommandListener(this)
                );
        } 

        /// <summary>
        /// Get the current location via coordinate and show a list of possible track names.
        /// </summary>
        /// <param name="coordinate"></param>
        public virtual void autoGenerateTrackName(Coordinate coordinate)
        {
            // The geocoding lookup runs on the router task executor so the network call does not
            // block the UI. The result comes back through ShowNameVariationsRunnable.
            Executor.exec(
                new GeocodeTrackNameRunnable(coordinate, this)
                , ExecutorId.ROUTER_TASK_ID
            );
        }

        public class AutoNameCommandListener : ItemCommandListener
        {
            private TrackNameTextField This_xx_TrackNameTextField_0;

            public AutoNameCommandListener(TrackNameTextField This_xx_TrackNameTextField_0)
            {
                this.This_xx_TrackNameTextField_0 = This_xx_TrackNameTextField_0;
            }

            public virtual void commandAction(Command c, Item item)
            {
                // No network means no lookup: an error is logged and the name stays unchanged.
                if (Application.hasNet()==false)
                {
                    Log.logError(StringTable.mError_0171);
                    return;
                }

                Coordinate c1 = Application.getInstance().getMap().getLocation();
                // If the map has no location yet, an error is logged instead of starting a lookup
                // with a null coordinate.
                if (c1 != null)
                {
                    This_xx_TrackNameTextField_0.autoGenerateTrackName(c1);
                }
                else
                {
                    Log.logError(StringTable.mError_0172);
                }
            }
        }

        public class GeocodeTrackNameRunnable : Runnable
        {
            private Coordinate coordinate;
            private TrackNameTextField This_xx_TrackNameTextField_0;

            public GeocodeTrackNameRunnable(Coordinate coordinate, TrackNameTextField This_xx_TrackNameTextField_0)
            {
                this.coordinate = coordinate;
                this.This_xx_TrackNameTextField_0 = This_xx_TrackNameTextField_0;
            }

            /// <summary>
            /// If there is no geocoding service, this returns quietly: no ticker and no log entry.
            /// </summary>
            public virtual void run()
            {
                IGeocodingService gs = ServiceManager.me().getGeocodingService();
                if (gs != null)
                {
                    GuiMaster.startProgressAnimationTicker(true, StringTable.mAutoTrackName);
                    try
                    {
                        INamedLocation[] locations = gs.searchByLocation(coordinate);

                        // A null or empty result does nothing visible: no list is shown and no
                        // error is reported.
                        if (locations != null && locations.Length > 0)
                        {
                            // The list is built and shown through callSerially, so the GUI is only
                            // touched on the UI thread, not on the router task thread.
                            GuiMaster.callSerially(
                                new ShowNameVariationsRunnable(locations, This_xx_TrackNameTextField_0)
                            );
                        }
                    }
                    catch (System.Exception e)
                    {
                        Log.logErrorNoUi("autoGenerateTrackName",e);
                    }
                    finally
                    {
                        // The progress ticker is stopped in finally, so it goes away even when the
                        // lookup throws.
                        GuiMaster.startProgressAnimationTicker(false, null);
                    }
                }
            }

            public class ShowNameVariationsRunnable : Runnable
            {
                private INamedLocation[] locations;
                private TrackNameTextField This_xx_TrackNameTextField_0;

                public ShowNameVariationsRunnable(INamedLocation[] locations, TrackNameTextField This_xx_TrackNameTextField_0)
                {
                    this.locations = locations;
                    this.This_xx_TrackNameTextField_0 = This_xx_TrackNameTextField_0;
                }

                public virtual void run()
                {
                    new ChooseTrackNameList(locations, This_xx_TrackNameTextField_0).showDisplayable();
                }

                public class ChooseTrackNameList : TrackNameVariationsList
                {
                    private TrackNameTextField This_xx_TrackNameTextField_0;

                    public ChooseTrackNameList(INamedLocation[] p0, TrackNameTextField This_xx_TrackNameTextField_0) : base(p0)
                    {
                        this.This_xx_TrackNameTextField_0 = This_xx_TrackNameTextField_0;
                    }

                    public override void onTrackNameSelected(String trackName)
                    {
                        // This replaces the whole field text with the chosen, already unique,
                        // name.
                        This_xx_TrackNameTextField_0.setString(trackName);
                    }
                }
            }
        }
    }
}
