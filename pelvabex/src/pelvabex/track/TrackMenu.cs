/*
 * Builds an overlay list for one track and reacts to the user's choice in it. The constructor
 * appends rows for the name, navigation to the start, sending, mirroring and start/end time, and
 * stores each row's position in an Index field. commandAction matches the selected position
 * against those fields to pick an action. Mirroring runs through Executor as a MirrorTrackTask,
 * and back or cancel hands the display back to the layer canvas.
 */
using java.lang;
using javax.microedition.lcdui;
using pelvabex.gui;
using pelvabex.lang;
using pelvabex.location;
using pelvabex.map;
using valderen.microedition.lcdui;
using pelvabex.util;
using pelvabex.apps.common;
using pelvabex.apps.common;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.track;
using shared.valderen.util;
using shared.valderen.lang;
using platform.services;
using shared.valderen.services;

namespace pelvabex.track
{


  /// <summary>
  /// Registers itself as its own CommandListener, so every command on this list reaches
  /// commandAction.
  /// </summary>
  public class TrackMenu : RichList, CommandListener
  {
    public const string PROPERTY_IS_HIDDEN = "hidden";

    public static Command CONTINUING = AlertBox.CONTINUING;

    /// <summary>
    /// Set once in the constructor; every action reads the track through this field.
    /// </summary>
    public Track mTrack;

    /// <summary>
    /// Each Index field holds the position that appendEx returned for that row.
    /// </summary>
    public int IndexName;

    public int IndexNavi;

    public int IndexSend;

    public int IndexMirror;

    public int IndexStartEndTime;

    /// <summary>
    /// Resets the row positions to -1 before the constructor fills them, so a row that is never
    /// appended keeps -1.
    /// </summary>
    void initMembers()
    {
      IndexName = -1;
      IndexNavi = -1;
      IndexSend = -1;
      IndexMirror = -1;
      IndexStartEndTime = -1;
      mTrack = null;
    }

    public TrackMenu(Track track) : base(StringTable.mTrackStatistic_TrackInfo, 1)
    {
      initMembers();
      setVisualisationModeEx(VisualisationMode.DisplayAsOverlay);

      mTrack = track;

      // dateStart holds the track's print name and becomes the first row's text.
      string dateStart = mTrack.getPrintName();
      string timeStart = mTrack.getPrintStartTime();
      string timeEnd = mTrack.getPrintEndTime();

      IndexName = appendEx(new ListItem(dateStart, Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "track.svg"), StringTable.mTrackDlg_RecordTrackName));

      // The navigation row is added only when a navigation service exists; otherwise IndexNavi
      // stays -1 and the rows after it move up one place.
      if (ServiceManager.me().getNaviService() != null)
      {
        IndexNavi = appendEx(new ListItem(StringTable.mCmdNavigateToStart, Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "statistic_distance_start.svg"), StringTable.mTrackDlg_NavigateToStartInfo));
      }
      IndexSend = appendEx(new ListItem(StringTable.mSendFile, Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "nms_send.svg"), StringTable.mTrackDlg_SendTrackInfo));
      IndexMirror = appendEx(new ListItem(StringTable.mTrackDlg_MirrorTrack, Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "open_track.svg"), StringTable.mTrackDlg_MirrorTrackInfo));
      // The row text takes the form start label + ": " + start time + ", " + end label + ": " +
      // end time.
      IndexStartEndTime = appendEx(new ListItem(StringTable.mTrackDlg_StartTime + ": " + timeStart + ", " + StringTable.mTrackDlg_EndTime + ": " + timeEnd, Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "hourglass.svg"), StringTable.mTrackDlg_StartEndTime));
      setCommandListener(this);
    }

    public virtual void commandAction(Command c, Displayable d)
    {
      try
      {
        if (c == AlertBox.CANCEL || c == GuiMaster.BACK_CMD)
        {
          hide();
        }
        else if (c == List.SELECT_COMMAND)
        {
          // No branch handles IndexStartEndTime, so selecting that row does nothing.
          int index = getSelectedIndex();

          if (index == IndexName)
          {
            AlertBox.showInfo2(StringTable.mFileName, mTrack.getName());
          }
          else if (index == IndexNavi)
          {
            // This inner try means a failure to read the map location or the first track point is
            // only logged without UI, and the menu stays open.
            try
            {
              Coordinate c1 = Application.getInstance().getMap().getLocation();
              TrackPoint nav = mTrack.getTrackPoint(0);
              AlertBox.showIntentGeo(c1, nav);
            }
            catch (System.Exception e)
            {
              Log.logErrorNoUi("Fehlerhafter Track", e);
            }
          }
          else if (index == IndexSend)
          {
            // The print name goes into the mail body, and the getName value becomes the only
            // element of the last array.
            string name = mTrack.getPrintName();
            string path = mTrack.getName();

            IMailService mailService = ServiceManager.me().getMailService();
            // When there is no mail service, this selection does nothing.
            if (mailService != null)
            {
              mailService.sendEmailUi(null, null, new string[] { "" }, "ape@map Track", "Track: " + name, new string[] { path });
            }
          }
          else if (index == IndexMirror)
          {
            // Runs the mirroring through Executor instead of inside this command handler.
            Executor.exec(new MirrorTrackTask(this));
          }
        }
      }
      catch (System.Exception e)
      {
        Log.logError("Operation fehlgeschlagen!", e);
      }
    }

    public class MirrorTrackTask : UITask
    {
      public MirrorTrackTask(TrackMenu This_xx_TrackMenu_0)
      {
        this.This_xx_TrackMenu_0 = This_xx_TrackMenu_0;
      }

      public MirrorTrackTask(bool p0, TrackMenu This_xx_TrackMenu_0) : base(p0)
      {
        this.This_xx_TrackMenu_0 = This_xx_TrackMenu_0;
      }

      private readonly TrackMenu This_xx_TrackMenu_0;


      // create a duplicate of Track but with inversed trackpoints.
      public override void init()
      {
        // Starts the progress ticker, mirrors the menu's own track in place, then builds a new
        // Track under the same name and opens it through the track app.
        GuiMaster.startProgressAnimationTicker(true, StringTable.mLoadTrack);
        This_xx_TrackMenu_0.mTrack.mirror();
        Track track2 = new Track(TrackParameterFactory.getInstance().getParameters(false, true), This_xx_TrackMenu_0.mTrack.getName());
        Application.getInstance().getTrack().openTrackApp(track2, true, OpenTrackReason.ByUserDirectly);
      }

      public override void show()
      {
        // Stops the ticker that init started; a non-null mErr is printed and logged.
        GuiMaster.startProgressAnimationTicker(false, StringTable.mLoadTrack);
        if (mErr != null)
        {
          System.ExceptionEx.printStackTrace(mErr);
          Log.logError(StringTable.mError_0096, mErr);
        }
      }
    }

    /// <summary>
    /// Leaves the menu by making the layer canvas the current displayable.
    /// </summary>
    public virtual void hide()
    {
      GuiMaster.getDefaultDisplay().setCurrent(GuiMaster.getInstance().mLayerCanvas);
    }
  }
}
