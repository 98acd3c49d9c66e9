/*
 * Decides which navigation command pane to show as the user moves. The POI provider callback
 * caches the latest POI list, and each location update with a valid coordinate reruns the check
 * against that cache, so nothing shows until POIs have arrived. The check picks the nearest close
 * command, keeps the shown one while it is still approaching, and otherwise hides it. Showing,
 * hiding and distance updates are queued through GuiMaster.callSerially, but
 * mCurrentlyDisplayedInfoPane changes at once, so the next check sees the new state.
 */
using System;
using pelvabex.apps.common;
using pelvabex.gui;

namespace pelvabex.nav.gui
{
  using java.lang;
  using javax.microedition.lcdui;
  using shared.valderen.location;
  using shared.valderen.lang;
  using shared.valderen.mapobject;
  using shared.valderen.microedition.lcdui;
  using shared.valderen.nav;
  using shared.valderen.microedition;
  using shared.valderen.util;

  using String = System.String;
  using poi = pelvabex.poi;

  public class NavCommandInfoPaneDisplayer

 : ObjectJava, poi.IPoiProviderListener, shared.valderen.location.ILocationListener
  {

    public NavCommandInfoPane mCurrentlyDisplayedInfoPane;
    public shared.valderen.util.VectorNS<Poi> mLastPois;

    public virtual void onPoisChanged(PoiCollection pois)
    {
      this.mLastPois = pois.getPois();
    }

    #region ILocationListener Members

    /// <summary>
    /// A null location or an invalid coordinate is ignored and leaves any shown pane as it is.
    /// </summary>
    public virtual void locationUpdated(ILocationProvider provider, ILocation location)
    {
      if (location != null)
      {
        Coordinate coord = location.getLocation();
        if (coord.isValid())
          this.checkAndDisplayNavPois(coord, this.mLastPois);
      }
    }


    public virtual int getPriority()
    {
      return 5;
    }

    #endregion



    // run a nearest neighbor search using all pois (instead of browsing the map only) and use the
    // nav command info pane for best possible searches
    public virtual void
      checkAndDisplayNavPois(Coordinate currentPos, VectorNS<Poi> pois)
    {
      // Any exception is logged without UI and not rethrown to the caller.
      try
      {
        // A null list means no POIs are known, so any shown pane is hidden and forgotten.
        if (pois == null)
        {
          if (this.mCurrentlyDisplayedInfoPane != null)
          {
            GuiMaster.callSerially(new HidePaneRunnable(this.mCurrentlyDisplayedInfoPane));
            this.mCurrentlyDisplayedInfoPane = null;
          }
          return;
        }

        bool approachingCurrentPane = false;
        INavCommand currentlyDispCmd = this.mCurrentlyDisplayedInfoPane != null ? this.mCurrentlyDisplayedInfoPane.getNavCommand() : null;
        double bestClosestNavPoint = double.MaxValue;
        INavCommand bestNavPoint = null;
        double currentCmdDistance = double.MaxValue;
        foreach (Poi poi in pois)
        {
          INavCommand cmd = poi.getNavCommand();
          if (cmd == null)
            continue;

          NavProximityInfo prox = cmd.getProximity(currentPos);
          if (prox == null)
            continue;

          // Only commands whose proximity reports close compete, and the smallest distance wins:
          // close ones at 40 m and 25 m pick the 25 m one. A shown command that is close but not
          // the best falls through to the branch below.
          if (prox.isClose() && prox.getDistance() < bestClosestNavPoint)
          {
            bestClosestNavPoint = prox.getDistance();
            bestNavPoint = cmd;
          }
          // special case: continue displaying info pane when approaching but not yet close enough ... don't display a new pane
          else if (cmd.Equals(currentlyDispCmd))
          {
            approachingCurrentPane = prox.isApproaching();
            // The current command's distance is kept apart from the best close distance.
            currentCmdDistance = prox.getDistance();
          }
        }

        double distance = bestClosestNavPoint;
        // With no close command, the shown command stays while it is still approaching and is
        // reported at its own distance, for example 120 m.
        if (bestNavPoint == null && approachingCurrentPane)
        {
          bestNavPoint = currentlyDispCmd;
          distance = currentCmdDistance;
        }

        if (this.mCurrentlyDisplayedInfoPane != null)
        {
          NavCommandInfoPane prevInfoPane = this.mCurrentlyDisplayedInfoPane;
          // When the best command is the one already shown, only its distance text is refreshed
          // and no sound is replayed.
          if (bestNavPoint != null && bestNavPoint.Equals(this.mCurrentlyDisplayedInfoPane.getNavCommand()))
          {
            GuiMaster.callSerially(new UpdateDistanceRunnable(prevInfoPane, distance));
            return;
          }

          GuiMaster.callSerially(new HidePreviousPaneRunnable(prevInfoPane));
          this.mCurrentlyDisplayedInfoPane = null;
        }

        // The sound plays before the show runnable is queued, and only when a new pane is created.
        if (bestNavPoint != null)
        {
          if (bestNavPoint.getNavCommandType().getSound() != null)
            bestNavPoint.getNavCommandType().getSound().play();

          this.mCurrentlyDisplayedInfoPane = new NavCommandInfoPane(bestNavPoint);
          GuiMaster.callSerially(new ShowPaneRunnable(this.mCurrentlyDisplayedInfoPane, distance, this));
        }
      }
      catch (System.Exception ex)
      {
        Log.logErrorNoUi("checkNavPois " + ex.getMessage(), ex);
      }
    }


      /// <summary>
      /// This runnable and HidePreviousPaneRunnable behave the same way: each just hides the pane
      /// it was given.
      /// </summary>
      public class HidePaneRunnable : Runnable
      {
          NavCommandInfoPane infoPane;

          public HidePaneRunnable(NavCommandInfoPane infoPane)
          {
              this.infoPane = infoPane;
          }


          public virtual void run()
          {
              infoPane.hide();
          }
      }


      public class UpdateDistanceRunnable : Runnable
      {
          NavCommandInfoPane infoPane;
          double distance;

          public UpdateDistanceRunnable(NavCommandInfoPane infoPane, double distance)
          {
              this.infoPane = infoPane;
              this.distance = distance;
          }


          public virtual void run()
          {
              infoPane.updateDistance(distance);
          }
      }


      public class HidePreviousPaneRunnable : Runnable
      {
          NavCommandInfoPane infoPane;

          public HidePreviousPaneRunnable(NavCommandInfoPane infoPane)
          {
              this.infoPane = infoPane;
          }


          public virtual void run()
          {
              infoPane.hide();
          }
      }


      public class ShowPaneRunnable : Runnable
      {
          NavCommandInfoPane infoPane;
          double distance;
          NavCommandInfoPaneDisplayer This_xx_NavCommandInfoPaneDisplayer_0;

          public ShowPaneRunnable(NavCommandInfoPane infoPane, double distance, NavCommandInfoPaneDisplayer This_xx_NavCommandInfoPaneDisplayer_0)
          {
              this.infoPane = infoPane;
              this.distance = distance;
              this.This_xx_NavCommandInfoPaneDisplayer_0 = This_xx_NavCommandInfoPaneDisplayer_0;
          }


          /// <summary>
          /// Reactivates the app first, then shows the pane. The distance goes to whatever pane the
          /// displayer holds when this runs.
          /// </summary>
          public virtual void run()
          {
              Application.getInstance().reactivateAppIfNotLeftWithHomeButton();

              infoPane.show();
              if (This_xx_NavCommandInfoPaneDisplayer_0.mCurrentlyDisplayedInfoPane != null)
                  This_xx_NavCommandInfoPaneDisplayer_0.mCurrentlyDisplayedInfoPane.updateDistance(distance);
          }
      }
  }
}
