/*
 * Shows an info pane for the nearest close navigation command as location updates arrive.
 * onPoisChanged caches the latest POI list, and each valid location fix runs
 * checkAndDisplayNavPois against that cached list. The chosen command is compared with the one
 * whose pane is showing. If it is the same command, only its distance is refreshed; otherwise the
 * old pane is hidden, a new one is created, its sound plays and it is shown. Every pane change is
 * queued through GuiMaster.callSerially as a small Runnable, while mCurrentlyDisplayedInfoPane is
 * updated at once on the calling thread.
 */
using System;
using System.Collections;
namespace valderen
{
	namespace mapobject
	{
		namespace nav
		{
			namespace gui
			{
                using pelvabex.poi;
                using pelvabex.location;
                using pelvabex.gui;
                using pelvabex.util;
                using pelvabex.apps.common;
                using java.lang;

                public class NavCommandInfoPaneDisplayer : java.lang.ObjectJava, IPoiProviderListener, ILocationListener
                {
                    /// <summary>
                    /// The pane most recently queued for showing, or null. It is set before its
                    /// ShowPaneRunnable runs, so later checks see it even before the UI shows it.
                    /// </summary>
                    public NavCommandInfoPane mCurrentlyDisplayedInfoPane;
                    /// <summary>
                    /// Replaced wholesale on each POI change. It stays null until the first change,
                    /// and while it is null checkAndDisplayNavPois returns early.
                    /// </summary>
                    public VectorNS<Poi> mLastPois;
                    //$ADD virtualOverride(NavCommandInfoPaneDisplayer, ILocationListener:IPoiProviderListener, onPoisChanged)
                    public virtual void onPoisChanged(PoiCollection pois)
                    {
                        this.mLastPois = pois.getPois();
                    }

                    //$ADD virtualOverride(NavCommandInfoPaneDisplayer, ILocationListener:IPoiProviderListener, locationUpdated)
                    public virtual void locationUpdated(LocationProvider provider, ILocation location)
                    {
                        if (location != null)
                        {
                            Coordinate c = location.getLocation();
                            if (c.isValid())
                            {
                                checkAndDisplayNavPois(c, this.mLastPois);
                            }
                        }
                    }

                    //$ADD virtualOverride(NavCommandInfoPaneDisplayer, ILocationListener:IPoiProviderListener, getPriority)
                    public virtual int getPriority()
                    {
                        return 5;
                    }

                    //$ADD virtual(this, NavCommandInfoPaneDisplayer, checkAndDisplayNavPois)
                    public virtual void checkAndDisplayNavPois(Coordinate currentPos, VectorNS<Poi> pois)
                    {
                        try
                        {
                            if (pois == null)
                            {
                                return;
                            }
                            bool stillApproachingCurNavCommand = false;
                            // Remembers the command of the pane now showing, so that pane can be
                            // kept while the user still approaches it, even after it is no longer
                            // close.
                            INavCommand curNavCommand = this.mCurrentlyDisplayedInfoPane != null ? this.mCurrentlyDisplayedInfoPane.getNavCommand() : null;
                            double curDistance = double.MaxValue;
                            INavCommand closestNavCommand = null;
                            double curNavCommandDistance = double.MaxValue;
                            IEnumerator itPois = pois.GetEnumerator();
                            while (itPois.MoveNext())
                            {
                                Poi curPoi = (Poi)itPois.Current;
                                INavCommand curPoiNavCommand = curPoi.getNavCommand();
                                if (curPoiNavCommand != null)
                                {
                                    NavProximityInfo curPoiProx = curPoiNavCommand.getProximity(currentPos);
                                    // A close command replaces the best so far only when it is
                                    // strictly nearer, so on equal distances the first one in list
                                    // order wins.
                                    if (curPoiProx != null && curPoiProx.isClose() && curPoiProx.getDistance() < curDistance)
                                    {
                                        curDistance = curPoiProx.getDistance();
                                        closestNavCommand = curPoiNavCommand;
                                    }
                                    else if (curPoiProx != null && curPoiNavCommand.Equals(curNavCommand))
                                    {
                                        // Reached for the showing command only when it does not
                                        // become the new closest; if it appears more than once,
                                        // the last match in the list decides the approaching flag.
                                        stillApproachingCurNavCommand = curPoiProx.isApproaching();
                                        // Kept apart from the best close distance.
                                        curNavCommandDistance = curPoiProx.getDistance();
                                    }
                                }
                            }
                            // Distance shown is that of the chosen command; with no match it stays
                            // MaxValue.
                            double distance = curDistance;
                            // This is the fallback when no command is close. For example, a pane
                            // for command A is showing, A is no longer close but is still
                            // approaching, and no other command is close: A is kept, with its own
                            // distance.
                            if (closestNavCommand == null)
                            {
                                if (stillApproachingCurNavCommand)
                                {
                                    closestNavCommand = curNavCommand;
                                    distance = curNavCommandDistance;
                                }
                            }
                            if (this.mCurrentlyDisplayedInfoPane != null)
                            {
                                NavCommandInfoPane pane = this.mCurrentlyDisplayedInfoPane;
                                // For the same command as shown, only the distance label is
                                // refreshed. No sound plays, so the sound is heard only when a new
                                // pane is created.
                                if (closestNavCommand != null && closestNavCommand.Equals(this.mCurrentlyDisplayedInfoPane.getNavCommand()))
                                {
                                    GuiMaster.callSerially(new UpdateDistanceRunnable(pane, distance));
                                    return;
                                }
                                // When the chosen command differs or is null, the old pane is
                                // hidden and the field cleared before any new pane is made.
                                GuiMaster.callSerially(new HidePreviousPaneRunnable(pane));
                                this.mCurrentlyDisplayedInfoPane = null;
                            }
                            if (closestNavCommand != null)
                            {
                                // The sound plays only when the command type returns one; getSound
                                // is called a second time to play it.
                                if (closestNavCommand.getNavCommandType().getSound() != null)
                                {
                                    closestNavCommand.getNavCommandType().getSound().play();
                                }
                                // The field is set now, before ShowPaneRunnable runs, so the next
                                // location update compares against this command.
                                this.mCurrentlyDisplayedInfoPane = new NavCommandInfoPane(closestNavCommand);
                                NavCommandInfoPane pane = this.mCurrentlyDisplayedInfoPane;
                                GuiMaster.callSerially(new ShowPaneRunnable(pane, distance, this));
                            }
                        }
                        catch (System.Exception e)
                        {
                            // Any exception during the check is logged without UI and swallowed.
                            // One bad POI ends this update but does not stop later ones.
                            Log.logErrorNoUi("checkNavPois " + System.ExceptionEx.getMessage(e), e);
                        }
                    }

                    /// <summary>
                    /// Captures the pane and distance at queue time, so the update goes to that
                    /// pane even if the field changes before it runs.
                    /// </summary>
                    public class UpdateDistanceRunnable : java.lang.Runnable
                    {
                        private NavCommandInfoPane infoPane;
                        private double distance;
                        public UpdateDistanceRunnable(NavCommandInfoPane infoPane, double distance)
                        {
                            this.infoPane = infoPane;
                            this.distance = distance;
                        }

                        public virtual void run()
                        {
                            this.infoPane.updateDistance(this.distance);
                        }
                    }

                    /// <summary>
                    /// Hides the captured pane rather than reading the field, which has already
                    /// been cleared or replaced by the time this runs.
                    /// </summary>
                    public class HidePreviousPaneRunnable : java.lang.Runnable
                    {
                        private NavCommandInfoPane infoPane;
                        public HidePreviousPaneRunnable(NavCommandInfoPane infoPane)
                        {
                            this.infoPane = infoPane;
                        }

                        public virtual void run()
                        {
                            this.infoPane.hide();
                        }
                    }

                    public class ShowPaneRunnable : java.lang.Runnable
                    {
                        private NavCommandInfoPane infoPane;
                        private double distance;
                        private NavCommandInfoPaneDisplayer This_xx_NavCommandInfoPaneDisplayer_0;
                        public ShowPaneRunnable(NavCommandInfoPane infoPane, double distance, NavCommandInfoPaneDisplayer This_xx_NavCommandInfoPaneDisplayer_0)
                        {
                            this.infoPane = infoPane;
                            this.distance = distance;
                            this.This_xx_NavCommandInfoPaneDisplayer_0 = This_xx_NavCommandInfoPaneDisplayer_0;
                        }

                        public virtual void run()
                        {
                            Application.getInstance().reactivateAppIfNotLeftWithHomeButton();
                            this.infoPane.show();
                            // Reads the displayer's current pane at run time. That may already be
                            // a newer pane than infoPane if another check ran in between, and the
                            // distance is then written to that pane.
                            if (This_xx_NavCommandInfoPaneDisplayer_0.mCurrentlyDisplayedInfoPane != null)
                            {
                                This_xx_NavCommandInfoPaneDisplayer_0.mCurrentlyDisplayedInfoPane.updateDistance(this.distance);
                            }
                        }
                    }
                } //class
            } //package
		} //package
	} //package
} //package
