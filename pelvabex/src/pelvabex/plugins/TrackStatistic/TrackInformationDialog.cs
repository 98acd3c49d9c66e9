/*
 * Shows statistics for the opened and the recording track as rows stacked upward from the bottom
 * bar, and keeps them current as locations arrive. showDisplayable rebuilds the rows through
 * onLocationChanged(true, null) and, on non-touch devices, subscribes to location updates; hide
 * unsubscribes. Each update asks TrackStatistic for fresh figures and writes them into the rows,
 * which fit the text to their width. Pointer events go to the rows first, and commands either
 * close the dialog or open the altitude graph view.
 */
using pelvabex.gui;
using pelvabex.track;
using pelvabex.lang;
using pelvabex.util;
using javax.microedition.lcdui;
using pelvabex.location;
using System;
using pelvabex.mainmenu;
using shared.valderen.location;
using shared.valderen.track;
using shared.valderen.util;
using valderen.gui;
using shared.valderen.lang;

namespace pelvabex.plugins.TrackStatistic
{
    
    public class TrackInformationDialog : WmList, CommandListener, ILocationListener, shared.valderen.mainmenu.IMenuCallback
    {
        public Command mBackCommand;
        public Command mGraphCommand;

        public TrackStatistic mInfo;

        public WmRenderObjectCollection mItems;
        /// <summary>
        /// y of the most recently added row; rows are added from the bottom up, so it decreases
        /// with each one.
        /// </summary>
        public int mPosY;
        /// <summary>
        /// Height covered by the rows, measured from the dialog bottom up to mPosY.
        /// </summary>
        public int mPaintedHeight;

        public TrackInfoItem mTrackLength;
        public TrackInfoItem mTrackHeightmeters;
        public TrackInfoItem mRecordingTrackLengthHeight;
        public TrackInfoItem mDuration;
        public TrackInfoItem mSpeed;
        public TrackInfoItem mTime;
        public TrackGraphItem mGraph;

        /// <summary>
        /// When true, only opened-track figures are shown, without current-position parts, the
        /// recording track, time or speed.
        /// </summary>
        public bool mTrackFieldsOnly = false;

        /// <summary>
        /// Last location and its arrival time, used to derive speed when the provider gives none.
        /// </summary>
        public ILocation mPrevLocation = null;
        public long mPrevLocationTimeStamp = 0;

        private void initMembers()
        {
            mBackCommand = GuiMaster.BACK_CMD;
            mGraphCommand = new Command(StringTable.mTrackStatistic_AltName, Command.OK, 2);
            mItems = new WmRenderObjectCollection();
        }


        public TrackInformationDialog(TrackStatistic info, bool track_fields_only)
        {
            initMembers();

            addCommand(mBackCommand);
            requestAttachNativePainter();

            Track track = TrackStatistic.mApp.getTrack().getOpenedTrackApp();
            // The altitude graph command is offered only for an opened track with points, altitude
            // data and an altitude range; commandAction checks again because the track may change.
            if (track != null && track.getTrackPointCount() > 0 && track.containsAltitudeInfo() && track.hasAltRange())
            {
                addCommand(mGraphCommand);
            }

            mInfo = info;
            mTrackFieldsOnly = track_fields_only;
            setCommandListener(this);
        }



        /// <summary>
        /// Resets the stacking position to just above the bottom bar before rows are re-added.
        /// </summary>
        public override void removeAll()
        {
            mPosY = getHeight() - getBottomBarHeight();
            mItems.removeAll();
        }


        /// <summary>
        /// Offers the press to each info row in order; the first row that claims it ends the search
        /// with a repaint, otherwise the list handles it.
        /// </summary>
        public override bool pointerPressed(int x, int y)
        {
            int s = mItems.size();
            for (int i = 0; i < s; i++)
            {
                WmRenderObject ro = mItems.getChild(i);
                if (ro is TrackInfoItem)
                {
                    bool swallow = ((TrackInfoItem)ro).pointerPressed(x, y);
                    if (swallow)
                    {
                        repaint();
                        return true;
                    }
                }
            }
            return base.pointerPressed(x, y);
        }

        /// <summary>
        /// Repaints even when no row claims the release, so any pressed highlight is cleared from
        /// the screen.
        /// </summary>
        public override bool pointerReleased(int x, int y)
        {
            int s = mItems.size();
            for (int i = 0; i < s; i++)
            {
                WmRenderObject ro = mItems.getChild(i);
                if (ro is TrackInfoItem)
                {
                    bool swallow = ((TrackInfoItem)ro).pointerReleased(x, y);
                    if (swallow)
                    {
                        repaint();
                        return true;
                    }
                }
            }
            repaint();
            return base.pointerReleased(x, y);
        }

        public override void showDisplayable()
        {
            // Building the rows here matches them to the currently opened and recording tracks
            // each time the dialog opens.
            onLocationChanged(true, null);
            // On touch devices no listener is added, so values change only when the rows are
            // rebuilt.
            if (!GuiMaster.TOUCH_SUPPORT)
            {
                TrackStatistic.mApp.getProvider().addLocationListener(this);
            }
            base.showDisplayable();
        }

        public override void hide()
        {
            TrackStatistic.mApp.getProvider().removeLocationListener(this);
            if (pelvabex.map.GuiLayer.mHotStat.isAlive())
            {
                pelvabex.map.GuiLayer.mHotStat.clearFlag(2);
                GraphicsEx.click();
            }
            base.hide();
        }

        /// <summary>
        /// Any size change closes the dialog rather than re-laying it out.
        /// </summary>
        public override void initSize()
        {
            hide();
        }

        /// <summary>
        /// Location fixes are ignored unless the provider reports AVAILABLE.
        /// </summary>
        public virtual void locationUpdated(ILocationProvider provider, ILocation location)
        {
            if (provider != null && provider.getState() == ILocationProviderImpl.AVAILABLE
                && location != null)
            {
                onLocationChanged(false, location);
            }
        }

        public virtual int getPriority()
        {
            return 1;
        }

        /// <summary>
        /// Rebuilds the rows from the bottom up. An opened track contributes name, length, height
        /// meters and duration, and a recording track contributes length/altitude and duration.
        /// Time and speed follow if enabled in the properties, and a navigate-to-start button
        /// appears when a navigation service exists. mDuration is cleared first so that only one
        /// duration row is added when both tracks are present. doItemAutoSize then aligns the value
        /// column.
        /// </summary>
        public virtual void updateFields(Track opened_track, Track recording_track)
        {
            removeAll();
            mDuration = null;

            if (opened_track != null)
            {
                addItem("Name", opened_track.getPrintName());
                mTrackLength = addItem(StringTable.mTrackStatistic_Length, "0.00 / 0.00 km");
                if (opened_track.containsAltitudeInfo())
                {
                    mTrackHeightmeters = addItem(StringTable.mTrackStatistic_Heightmeters, "0 / 0 m");
                }
                if (opened_track.containsTimestampInfo())
                {
                    mDuration = addItem(StringTable.mTrackStatistic_Duration, "00:00:00");
                }
            }
            if (!mTrackFieldsOnly && recording_track != null)
            {
                mRecordingTrackLengthHeight = addItem(StringTable.mTrackStatistic_RecordingTrackLengthAlt,
                                                      "0.00 km / 0 m");
                if (mDuration == null)
                {
                    mDuration = addItem(StringTable.mTrackStatistic_Duration, "00:00:00");
                }
            }
            if (!mTrackFieldsOnly && PropertyManagerMe.getInstance().getPropertyBool("trackstatistic.show.time"))
            {
                mTime = addItem(StringTable.mTrackStatistic_Time, "00:00:00");
            }
            if (!mTrackFieldsOnly && PropertyManagerMe.getInstance().getPropertyBool("trackstatistic.show.speed"))
            {
                mSpeed = addItem(StringTable.mTrackStatistic_Speed, "0.00 km/h");
            }

            // The button has no label; its value text is the command name, which the button draws.
            if (platform.services.ServiceManager.me().getNaviService() != null)
            {
                addtem(new NavigateToStartButton(), null, StringTable.mCmdNavigateToStart);
            }

            doItemAutoSize();
        }

        /// <summary>
        /// Updates every row from the current tracks and location; with first set, it rebuilds the
        /// rows before filling them. A failure while rebuilding is printed, but the update still
        /// runs; any later failure is logged and skips the repaint.
        /// </summary>
        public virtual void onLocationChanged(bool first, ILocation location)
        {
            try
            {
                Track op_track = TrackStatistic.mApp.getTrack().getOpenedTrackApp();
                Track rec_track = TrackStatistic.mApp.getTrack().getRecordingTrackApp();

                try
                {
                    if (first)
                    {
                        updateFields(op_track, rec_track);
                    }
                }
                catch (Exception e)
                {
                    ExceptionEx.printStackTrace(e);
                }

                String otrackduration = null;
                String rtrackduration = null;

                if (op_track != null)
                {
                    // Progress is measured at the opened-track point nearest the map's current
                    // location. updateTrack gets that index, and the rows then read
                    // mTrackInformationCurPos for position figures and mTrackInformation for the
                    // whole track.
                    int pos = pelvabex.track.TrackUtil.getNearestPoint(TrackStatistic.mApp.getMap().getLocation(), op_track.getSmartTrackPoints());
                    mInfo.updateTrack(op_track, pos);

                    if (mTrackLength != null)
                    {
                        if (!mTrackFieldsOnly)
                        {
                            mTrackLength.setValue(mInfo.mTrackInformationCurPos.getLength() + " / " + mInfo.mTrackInformation.getLength() + "km");
                        }
                        else
                        {
                            mTrackLength.setValue(mInfo.mTrackInformation.getLength() + "km");
                        }
                    }
                    if (mTrackHeightmeters != null)
                    {
                        if (!mTrackFieldsOnly)
                        {
                            // Shows the current-position altitude figure against the track's total
                            // altitude gain, truncated to whole meters.
                            mTrackHeightmeters.setValue(mInfo.mTrackInformationCurPos.mAltitude + " / " + (int)op_track.mTrackStatistic.mAltitudeGain + "m");
                        }
                        else
                        {
                            mTrackHeightmeters.setValue(mInfo.mTrackInformation.mAltitude + "m");
                        }
                    }
                    if (mDuration != null && op_track.containsTimestampInfo())
                    {
                        otrackduration = mInfo.mTrackInformation.getDuration();
                    }
                }

                if (!mTrackFieldsOnly && rec_track != null)
                {
                    mInfo.updateRecordingTrack(rec_track);
                    if (mRecordingTrackLengthHeight != null)
                    {
                        mRecordingTrackLengthHeight.setValue(mInfo.mRecordingTrackInformation.getLength() + "km/"
                                                             + mInfo.mRecordingTrackInformation.mAltitude + "m");
                    }
                    if (mDuration != null)
                    {
                        rtrackduration = mInfo.mRecordingTrackInformation.getDuration();
                    }
                }

                // Duration shows the recording track first, then the opened track, for example
                // "00:12:00 / 01:30:00"; with only one of them, just that value appears.
                if (mDuration != null)
                {
                    java.lang.StringBuffer sb = new java.lang.StringBuffer();
                    if (rtrackduration != null)
                    {
                        sb.append(rtrackduration);
                    }
                    if (otrackduration != null)
                    {
                        if (rtrackduration != null)
                        {
                            sb.append(" / ");
                        }
                        sb.append(otrackduration);
                    }
                    mDuration.setValue(sb.ToString());
                }

                if (mTime != null)
                {
                    mTime.setValue(TrackInformation.getCurrentTimeString());
                }

                if (mSpeed != null && location != null)
                {
                    double spd = location.getSpeed();
                    long ms = (long)SystemJava.currentTimeMillis();
                    // A negative speed from the provider is treated as missing and replaced by
                    // distance over time since the previous fix; 0.05 km in 10000 ms gives 50 m /
                    // 10 s = 5 m/s.
                    if (spd < 0)
                    {
                        if (mPrevLocation != null)
                        {
                            //now calculate speed;
                            int diff_in_ms = (int)(ms - mPrevLocationTimeStamp);
                            double diff_in_km = mPrevLocation.getLocation().distance(location.getLocation());
                            // The km distance times 1000 over the elapsed seconds gives m/s.
                            spd = (diff_in_km * 1000) / (diff_in_ms / 1000.0);
                        }
                    }

                    // The fix is remembered even when the provider supplied a speed, so the next
                    // derived speed measures from it.
                    mPrevLocation = location;
                    mPrevLocationTimeStamp = ms;

                    // Meters per second times 3.6 gives km/h, truncated: 5 m/s shows as 18 km/h.
                    mSpeed.setValue(java.lang.StringJava.valueOf((int)(spd * 3.6)) + " km/h");

                }

                if (mGraph != null && op_track != null && location != null)
                {
                    // The graph position moves only for tracks gaining more than 6 m in altitude.
                    if (op_track.mTrackStatistic.mAltitudeGain > 6)
                    {
                        mGraph.setValue(op_track.mTrackStatistic.getTrackLength(location.getLocation()));
                    }
                }
                repaint();
            }
            catch (Exception e)
            {
                Log.logErrorNoUi("TrackStatistic.onLocationChanged", e);
            }
        }

        /// <summary>
        /// Adds an altitude graph row sized to a third of the screen height. When less room remains
        /// above the rows, it uses that space minus 20 if at least 60 pixels remain; otherwise no
        /// graph is added and null is returned. Example: screen height 480 gives 160; with mPosY =
        /// 100 the graph gets 80, and with mPosY = 50 it gets none.
        /// </summary>
        public virtual TrackGraphItem addItem(Track track)
        {
            if (track == null || !track.containsAltitudeInfo() || track.mGraph.size() == 0)
            {
                return null;
            }
            TrackGraphItem item = null;
            int h = getHeight() / 3;
            if (mPosY < h)
            {
                if (mPosY >= 60)
                {
                    h = mPosY - 20;
                }
                else
                {
                    h = 0;
                }
            }
            if (h > 0 && track.hasAltRange())
            {
                item = new TrackGraphItem(getWidth() - 10, h, track);
                mPosY -= item.mHeight + 2;
                item.mX = 5;
                item.mY = mPosY;
                mItems.add(item);
                mPaintedHeight = getHeight() - mPosY;
            }
            if (item == null)
            {
                return null;
            }

            // The graph position starts at the last known fix, or at the map location before any
            // fix has arrived.
            Coordinate c;
            if (mPrevLocation == null)
            {
                c = TrackStatistic.mApp.getMap().getLocation();
            }
            else
            {
                c = mPrevLocation.getLocation();
            }


            item.setValue(track.mTrackStatistic.getTrackLength(c));
            return item;
        }
        /// <summary>
        /// Sizes the row to the dialog width minus 10, places it 2 pixels above the previous row at
        /// x = 5, and records the covered height for getPaintedHeight.
        /// </summary>
        public virtual TrackInfoItem addtem(TrackInfoItem item, String label, String value)
        {
            item.setupItem(getWidth() - 10, label, value);
            mPosY -= item.mHeight + 2;
            item.mX = 5;
            item.mY = mPosY;
            mItems.add(item);
            mPaintedHeight = getHeight() - mPosY;
            return item;
        }
        public virtual TrackInfoItem addItem(String label, String value)
        {
            return addtem(new TrackInfoItem(), label, value);
        }

        public override int getPaintedHeight()
        {
            return mPaintedHeight;
        }

        /// <summary>
        /// Sets every info row's label width to the widest label so that all values start in one
        /// column, then limits the collection to the dialog height; it returns 0.
        /// </summary>
        public override int doItemAutoSize()
        {
            int s = mItems.size();
            int maxWidth = 0;
            int height = 0;
            for (int i = 0; i < s; i++)   // Determine maximum label width to begin aligning values
            {
                WmRenderObject ro = mItems.getChild(i);
                if (ro is TrackInfoItem)
                {
                    int lw = ((TrackInfoItem)ro).mLabelWidth;
                    if (lw > maxWidth)
                    {
                        maxWidth = lw;
                    }
                }
            }
            for (int i = 0; i < s; i++)   // Apply maximum label width to all items
            {
                WmRenderObject ro = mItems.getChild(i);
                if (ro is TrackInfoItem)
                {
                    ((TrackInfoItem)ro).mLabelWidth = maxWidth;
                }
                height += ro.mHeight;
            }
            mItems.setMaxHeight(getHeight());
            return 0;
        }


        public override void paintClientArea(Graphics g)
        {
            mItems.draw(0, mOffsetY, g);
        }

        /// <summary>
        /// The back command closes the dialog. The graph command re-checks the opened track, closes
        /// this dialog and shows a TrackInfo view for it, or just closes when the track no longer
        /// qualifies.
        /// </summary>
        public virtual void commandAction(Command cmd, Displayable d)
        {
            if (cmd == mBackCommand)
            {
                hide();
            }
            else
            {
                if (cmd == mGraphCommand)
                {
                    Track track = TrackStatistic.mApp.getTrack().getOpenedTrackApp();
                    if (track != null && track.getTrackPointCount() > 0 && track.containsAltitudeInfo() && track.hasAltRange())
                    {
                        pelvabex.track.TrackInfo ti = TrackInfoBuilder.createInstance(track);
                        hide();
                        GuiMaster.getDefaultDisplay().setCurrent((javax.microedition.lcdui.Displayable)ti);
                    }
                    else
                    {
                        hide();
                    }
                }
            }
        }

        /// <summary>
        /// Selecting the menu item rebuilds the rows for the current tracks.
        /// </summary>
        public virtual void onMenuItemSelected(Object context)
        {
            onLocationChanged(true, null);
        }

        /// <summary>
        /// Game action 1 closes the dialog.
        /// </summary>
        public virtual void keyPressedUnhandled(int k)
        {
            if (getGameAction(k) == 1)
            {
                hide();
            }
        }

        public override bool keyReleased(int keyCode)
        {
            return base.keyReleased(keyCode);
        }

        public class NavigateToStartButton : TrackInfoItemButton
        {
            public NavigateToStartButton()
            {
            }


            /// <summary>
            /// Opens a geo intent from the current map location to the first point of the opened
            /// track; an exception, for instance when no track is open, is logged instead of
            /// propagating.
            /// </summary>
            public override void buttonClicked()
            {
                try
                {
                    GraphicsEx.click();
                    Coordinate myCoord = TrackStatistic.mApp.getMap().getLocation();
                    Track op_track = TrackStatistic.mApp.getTrack().getOpenedTrackApp();
                    TrackPoint tp = op_track.getTrackPoint(0);
                    AlertBox.showIntentGeo(myCoord, tp);
                }
                catch (Exception e)
                {
                    Log.logErrorNoUi("Fehlerhafter Track", e);
                }
            }
        }

    }
}
