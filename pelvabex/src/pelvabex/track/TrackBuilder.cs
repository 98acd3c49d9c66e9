/*
 * Lets the user draw or edit a track by tapping map positions, merging routes from a routing
 * service when a routing mode is set. notifyEdit queues an EditTask on the router executor: its
 * init runs edit there, and its show updates the info pane and calls onEditTrackChanged. edit
 * appends or inserts a point, deletes a point lying within mDIST pixels of the tap, or routes from
 * the last point to the tap through startRouting. Each of these changes pushes a command onto
 * mUndoStack, and undoOneDrawingStep pops and runs the newest one. finishTrackEditing clears
 * mTrack and then either saves the track on a thread and reopens it, or reopens the stored file;
 * EditingFinishedRunnable completes the run on the UI thread.
 */
using System;
using java.lang;
using shared.valderen.location;
using shared.valderen.services;
using shared.valderen.track;
using shared.valderen.track.navigation;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.nav.gui;
using shared.valderen.lang;

namespace pelvabex.track
{
/// <summary>
/// Functionality for drawing a new track or changing one. May use a
/// routing service to use existing roads.
/// </summary>
public abstract class TrackBuilder : java.lang.ObjectJava, ITrackDrawingSettingsHost, ITrackEditListener {
    /// <summary>
    /// Filled by edit, startRouting and deleteTrackPoint with commands that reverse their change;
    /// undoOneDrawingStep pops and runs them newest first.
    /// </summary>
    public pelvabex.util.CommandStack mUndoStack;
    public shared.valderen.track.Track mTrack;
    /// <summary>
    /// Tap radius in screen pixels: edit divides the meter distance by the map's pixel-to-meter
    /// factor before comparing. With mDIST 12 and a factor of 2, a point 20 m away is 10 px away
    /// and is deleted rather than a new one added.
    /// </summary>
    public int mDIST;
    /// <summary>
    /// Null means expand-mode taps add straight points; otherwise they are routed through
    /// startRouting in this mode.
    /// </summary>
    public shared.valderen.services.RoutingMode mUsedRoutingMode;
    /// <summary>
    /// Passed to addRouteToTrack and to UndoDeleteRouteCommand; when true, startRouting also forces
    /// a POI reload.
    /// </summary>
    public bool mAddWaypointsAsWell;
    /// <summary>
    /// True: taps only extend or shorten the track at its last point. False: taps insert between,
    /// or delete, the points of the nearest segment.
    /// </summary>
    public bool mExpandMode;
    public string mWidgetId;
    public TrackDrawingSettings mTrackDrawingSettings;
    public pelvabex.nav.gui.QuickAddNavpointList mQuickAddNavpoint;

    /// <summary>
    /// Life cycle functions
    /// </summary>
    private void initMembers() {
        mUndoStack = new pelvabex.util.CommandStack(4);
        // Converted to pixels so it can be compared with the pixel distances computed in edit.
        mDIST = javax.microedition.midlet.MIDlet.dpToPx(6);
        // New builders start in append-only mode until setTrackAppendOnly(false).
        mExpandMode = true;
    }

    /// Ctor
    ///
    /// @param track, if this is not null, start drawing
    ///
    public TrackBuilder(shared.valderen.track.Track track) {
        // Members are set up first because setTrack is virtual and a subclass may rely on them.
        initMembers();
        setTrack(track);
    }

    /// Sets a new track to be drawn
    ///
    /// @param track the track to be drawn
    ///
    public virtual void setTrack(shared.valderen.track.Track track) {
        mTrack = track;

        // More than one point prompts for editing; zero or one point prompts for the start point;
        // no track clears the prompt.
        if (track != null) {
            if (track.getTrackPointCount() > 1) {
                setText(StringTable.mTrackDraw_EditPoint);
            } else {
                setText(StringTable.mTrackDraw_StartPoint);
            }
        } else {
            setText(null);
        }
    }

    /// @return The track that is currently drawn - might be null if none is
    /// drawn
    public virtual shared.valderen.track.Track getTrack() {
        return mTrack;
    }

    /// <summary>
    /// Called with finish false after each edit and undo, and with finish true from
    /// EditingFinishedRunnable once saving or reopening is done.
    /// </summary>
    public abstract void onEditTrackChanged(shared.valderen.track.TrackPoint tp, bool finish);

    /// Notify an edit at the given position. The edit is run as a task on the
    /// router executor; a position within the minimal distance of an existing
    /// point deletes that point instead.
    ///
    /// @param point the edited position
    public virtual void notifyEdit(shared.valderen.location.Coordinate point) {

        // we make this MT safe here
        pelvabex.util.Executor.exec(new EditTask(point, this, this), pelvabex.util.ExecutorId.ROUTER_TASK_ID);
    }

    public virtual bool hasExpandMode() {
        return mExpandMode;
    }

    /// <summary>
    /// Uses the current map scale and the builder's own mode.
    /// </summary>
    public virtual shared.valderen.track.TrackPoint edit(shared.valderen.location.Coordinate editPos) {
        return edit(editPos, Application.getInstance().getMap().getPixe2MeterFactor(), mExpandMode);
    }

    /// <summary>
    /// Returns the new point, or null when a point was deleted or no nearest segment was found. In
    /// routed expand mode the returned point is not yet in the track; startRouting adds it after
    /// the route. Requires mTrack to be non-null, which EditTask.init checks.
    /// </summary>
    public virtual shared.valderen.track.TrackPoint edit(shared.valderen.location.Coordinate editPos, double pix2m, bool expandMode) {
        int trackPointCount = mTrack.getTrackPointCount();

        shared.valderen.track.TrackPoint tp = null;
        int startPointIndex = -1;
        int endPointIndex = -1;

        // The first point of an empty track gets timestamp 0 and no undo command.
        if (trackPointCount <= 0) {
            tp = new shared.valderen.track.TrackPoint(editPos, null, null, 0);
            mTrack.addTrackPointNativ(tp);
            return tp;
        }


        shared.valderen.track.navigation.TrackPosition newTur = null;

        // With a single point, start and end refer to the same point, so a tap near it deletes it
        // and any other tap adds a point.
        if (trackPointCount == 1) {
            startPointIndex = 0;
            endPointIndex = 0;
        } else {
            // The nearest position carries a fractional point index along the track.
            newTur = mTrack.getNearestTrackPosition(editPos);

            if (newTur != null) {
                double tp_idx = newTur.getTrackPointIndex();
                // The index is truncated to the segment start and clamped to the last point; the
                // end is the next point, clamped the same way. With 5 points, 2.6 gives start 2
                // and end 3, and 4.0 gives 4 and 4.
                startPointIndex = (int) tp_idx < trackPointCount ? (int) tp_idx : trackPointCount - 1;
                endPointIndex = startPointIndex + 1 < trackPointCount ? startPointIndex + 1 : startPointIndex;
            }
        }

        shared.valderen.track.TrackPoint startPoint = (startPointIndex >= 0 ? mTrack.getTrackPoint(startPointIndex) : null);
        shared.valderen.track.TrackPoint endPoint = (endPointIndex >= 0 ? mTrack.getTrackPoint(endPointIndex) : null);

        if (!expandMode) {
            if (startPoint != null && endPoint != null) {
                // the meter offset is needed to get encounter of different calculation of the raw meters
                // and the base on a pixel resolution
                double diffToStart = editPos.calMeterDiv(startPoint) / pix2m;
                double diffToEnd = editPos.calMeterDiv(endPoint) / pix2m;

                // The start point is checked first, so a tap within range of both neighbours
                // deletes the start point.
                if (diffToStart < mDIST) {
                    deleteTrackPoint(startPoint, expandMode);
                } else if (diffToEnd < mDIST) {
                    deleteTrackPoint(endPoint, expandMode);
                } else {
                    // An altitude below 1 is treated as missing and taken from the nearest track
                    // position.
                    if (editPos.getAltitude() < 1 && newTur != null) {
                        editPos.setAltitude(newTur.getTrackPointCoordinate().mAltitude);
                    }

                    // The timestamp is the mean of the neighbours' timestamps, e.g. 1000 and 3000
                    // give 2000.
                    tp = new shared.valderen.track.TrackPoint(editPos, null, null, (startPoint.mTimeStamp + endPoint.mTimeStamp) / 2);

                    // this part is just to have start and end in the geomeric sequence
                    if (newTur != null && newTur.getTrackPointIndex() < 0.01f) {
                        mTrack.insertTrackPointNativ(tp, 0);
                    } else {
                        // A tap beyond the last point is appended and returns early, after its
                        // undo command is pushed.
                        if (startPointIndex == (trackPointCount - 1)) {
                            // Here endPointIndex equals startPointIndex, so the point is appended
                            // after the last point.
                            mTrack.addTrackPointNativ(tp);
                            mUndoStack.pushCommand(new UndoAddPointCommand(mTrack, tp));
                            return tp;
                        }

                        // Placed at the end point's index, between the two neighbours of the
                        // segment.
                        mTrack.insertTrackPointNativ(tp, endPointIndex);
                    }

                    mUndoStack.pushCommand(new UndoAddPointCommand(mTrack, tp));
                }
            }
        } else {
            // Append-only mode looks only at the current last point.
            shared.valderen.track.TrackPoint startPointNormal = mTrack.getLastTrackPoint();

            if (editPos.calMeterDiv(startPointNormal) / pix2m < mDIST) {
                // With expandMode true, a last point that carries a route removes that whole
                // route.
                deleteTrackPoint(startPointNormal, expandMode);
            } else {
                // The new point reuses the last point's timestamp.
                tp = new shared.valderen.track.TrackPoint(editPos, null, null, startPointNormal.mTimeStamp);

                if (mUsedRoutingMode != null) {
                    // The command tag marks the point as a new segment; startRouting clears the
                    // tag once a route was returned.
                    tp.mMetaInfo = shared.valderen.track.TrackPointMetaInfo.createCommandMetaInfo("#CMDNewSegment");
                    // Routing runs synchronously on the calling thread, normally the router
                    // executor via EditTask.
                    startRouting(new shared.valderen.location.Coordinate[] { startPointNormal, tp });
                    // Stops the ticker that startRouting started, also after routing failed and
                    // was only logged.
                    pelvabex.gui.GuiMaster.startProgressAnimationTicker(false, null);
                } else {
                    mTrack.addTrackPointNativ(tp);
                    // Without a routing mode the tap becomes a straight-line point with its own
                    // undo.
                    mUndoStack.pushCommand(new UndoAddPointCommand(mTrack, tp));
                }
            }
        }

        return tp;
    }

    public virtual void setText(string t) {
        // Shared by setTrack and EditTask.show to show the current prompt in the info pane.
        pelvabex.apps.common.Application.getInstance().getGui().setInfoPaneText(t, -1);
    }

    /// Calculate the route between two points and add the resulting track(s) to the main track
    ///
    /// @param pointsToRoute start and target point
    public virtual void startRouting(shared.valderen.location.Coordinate[] pointsToRoute) {
        // Passed unchanged to addRouteToTrack.
        bool async = true;

        shared.valderen.services.IRoutingService rs = platform.services.ServiceManager.me().getRoutingService();
        // Without a routing service nothing happens, so the tapped point is not added at all.
        if (rs != null) {
            pelvabex.gui.GuiMaster.startProgressAnimationTicker(true, StringTable.mTrackPane_GetRoute);

            try {
                // The second coordinate must be a TrackPoint, as the casts below require; edit
                // passes the new point there.
                shared.valderen.track.Track route = rs.getRoute(pointsToRoute, StringTable.mLanguage, mUsedRoutingMode);
                // change TrackPoint, so that it does not have the navigation link
                ((shared.valderen.track.TrackPoint) pointsToRoute[1]).mMetaInfo = null;

                // jetzt route einsortieren

                lock(this) {
                    // add the point after the route was routed!
                    int locIndex = mTrack.indexOfTrackPointFromLast(((shared.valderen.track.TrackPoint) pointsToRoute[1]));

                    // Unless the endpoint is the first point of the track, it is added to the
                    // end of the route as a TrackPointWithRoute that links back to the route, so
                    // deleting that point later removes the whole route. When it is already in
                    // the track at an index above 0, it is removed from there.
                    if (locIndex != 0) {
                        route.addTrackPointNativ(new TrackPointWithRoute(route, ((shared.valderen.track.TrackPoint) pointsToRoute[1])));
                        // locIndex is -1 when the endpoint is not in the track, as for points
                        // coming from edit, and nothing is removed then.
                        if (locIndex > 0) {
                            mTrack.mTrackData.mPoints.removeElementAt(locIndex); // Delete old last track point.
                        }
                    }

                    // The route is merged into the main track; the command pushed below removes
                    // the same route again.
                    shared.valderen.track.TrackPointWithRoute.addRouteToTrack(mTrack, route, async, mAddWaypointsAsWell);

                    if (mAddWaypointsAsWell) {
                        // Forces a reload so that POIs added while routing appear.
                        pelvabex.poi.PoiProvider.getInstance().enforceReloadPois();
                    }

                    mUndoStack.pushCommand(new UndoAddRouteCommand(mTrack, route));
                }
            } catch (System.Exception e) {
                // Any failure is only logged; the track may then lack the tapped point and no undo
                // command is pushed.
                shared.valderen.util.Log.logErrorNoUi("startRouting", e);
            }
        }
    }

    public virtual void deleteTrackPoint(shared.valderen.track.TrackPoint tp, bool expandMode) {
        // In append-only mode a point that ends a route stands for the whole route.
        if (expandMode && tp is TrackPointWithRoute) {
            shared.valderen.track.Track route = ((TrackPointWithRoute) tp).mRoute;

            if (route != null) {
                // The route's last point is searched from the back of the main track to find where
                // the route sits.
                int idx = mTrack.mTrackData.mPoints.lastIndexOf(route.mTrackData.mPoints.elementAt(route.mTrackData.mPoints.size() - 1));
                if (idx >= 0) {
                    // An index other than 0 is passed on as the append flag when the route is
                    // added back on undo.
                    bool addFirstPointOnUndo = idx != 0;
                    mUndoStack.pushCommand(new UndoDeleteRouteCommand(mTrack, route, addFirstPointOnUndo, mAddWaypointsAsWell));
                }

                // The route is removed even when its last point was not found and no undo was
                // pushed.
                TrackPointWithRoute.deleteRouteFromTrack(mTrack, route);

                return;
            }
        }

        int indexOfPointToDelete = mTrack.indexOfTrackPointFromLast(tp);

        // The last point gets index -1 so that undo appends it. With 5 points and the point at
        // index 4, 5 - 4 = 1 gives -1.
        if ( (mTrack.getTrackPointCount() - indexOfPointToDelete) == 1) {
            indexOfPointToDelete = -1;
        }

        // Pushed before the deletion so it holds the point and its position.
        mUndoStack.pushCommand(new UndoDeletePointCommand(mTrack, tp, indexOfPointToDelete));

        // In append-only mode only the last point is removed; edit passes only the last point in
        // that mode.
        if (!expandMode || indexOfPointToDelete == -1) {
            mTrack.delTrackPointNativ(tp);
        }
    }

    public virtual void setUsedRoutingMode(shared.valderen.services.RoutingMode routingMode) {
        mUsedRoutingMode = routingMode;
    }

    public virtual shared.valderen.services.RoutingMode getUsedRoutingMode() {
        return mUsedRoutingMode;
    }

    /// <summary>
    /// Append-only is the same flag as expand mode.
    /// </summary>
    public virtual void setTrackAppendOnly(bool flag) {
        mExpandMode = flag;
    }

    public virtual bool getTrackAppendOnly() {
        return mExpandMode;
    }

    /// Sets the name of the track
    ///
    /// @param name the new name
    public virtual void setTrackNameFullPath(string name) {
        mTrack.setName(name);
    }

    public virtual bool undoOneDrawingStep() {
        // Pops the newest command; an empty stack returns null, and the method returns false.
        pelvabex.util.ICommand c = mUndoStack.popCommand();
        if (c != null) {
            c.execute();
            // The finish flag is false because editing continues after an undo.
            onEditTrackChanged(null, false);

            return true;
        }

        return false;
    }

    public static bool reopenTrackAsync(shared.valderen.track.Track editedTrack, java.lang.Runnable executeWhenFinished) {
        // The current track app is closed before any reload starts.
        Application.getInstance().getTrack().closeTrackApp();

        // reload the track
        if (editedTrack != null && editedTrack.getName() != null && pelvabex.io.FileIo.exists(editedTrack.getName())) {
            pelvabex.gui.GuiMaster.startProgressAnimationTicker(true, StringTable.mCmdOpenTrack + "...");

            // The thread opens the track and then queues the callback on the UI thread.
            new ReopenTrackThread(StringTable.mCmdOpenTrack, editedTrack, executeWhenFinished).start();

            return true;
        }

        if (executeWhenFinished != null) {
            // Without a file the callback still runs, queued on the UI thread.
            pelvabex.gui.GuiMaster.callSerially(executeWhenFinished);
        }

        return false;
    }

    public virtual void finishTrackEditing(bool save) {
        // Stops the progress ticker and reports finish true once saving or reopening is done.
        java.lang.Runnable runWhenFinishedTask = new EditingFinishedRunnable(this);
        shared.valderen.track.Track oldTrack = mTrack;

        // Editing ends at once: isEditing turns false and the prompt is cleared before saving
        // starts.
        setTrack(null);

        if (save) {
            if (oldTrack != null) {
                // A track with no points and no waypoints is not saved or reopened; only an error
                // is logged.
                if (oldTrack.getTrackPointCount() < 1 && oldTrack.getWayPointCount() < 1) {
                    shared.valderen.util.Log.logError(StringTable.mSaveEmptyTrack);
                    return;
                }

                // EditingFinishedRunnable stops this ticker when the save and the reopen are done.
                pelvabex.gui.GuiMaster.startProgressAnimationTicker(true, StringTable.mSave + "...");

                saveTrackAsync(oldTrack, runWhenFinishedTask);
                return;
            }
        } else {
            // Discarding reloads the stored file, so in-memory edits are lost.
            reopenTrackAsync(oldTrack, runWhenFinishedTask);
        }
    }

    public virtual void saveTrackAsync(shared.valderen.track.Track editedTrack, java.lang.Runnable trackSaveFinished) {
        // SaveTrackThread reopens the track after saving, whether or not the save succeeded.
        new SaveTrackThread("", editedTrack, trackSaveFinished, this).start();
    }

    /// Clear begin and end info on whole track
    ///
    public virtual void resetStartEndInfo() {
        int trackPointCount = mTrack.getTrackPointCount();

        // With fewer than two points nothing is cleared.
        if (trackPointCount > 1) {
            mTrack.getTrackPoint(0).setMetaInfo(null);
            mTrack.getTrackPoint(trackPointCount - 1).setMetaInfo(null);
        }
    }

    /// Sets whether this track editing is visible
    ///
    /// @param en the platform uses this flag to determine whether a "go back"
    /// event should just remove this track editing
    /// or "completely" go back to the map
    public virtual void showTrackEditing(bool en) {
        // The widget work is queued on the UI thread.
        pelvabex.gui.GuiMaster.callSerially(new ShowTrackEditingRunnable(en, this, this));
    }

    public virtual bool isEditing() {
        // Editing lasts from setTrack with a track until finishTrackEditing clears it.
        return mTrack != null;
    }

    public virtual void setAddNavpoisDuringRouting(bool f) {
        mAddWaypointsAsWell = f;
    }

    /// <summary>
    /// Same flag as mAddWaypointsAsWell.
    /// </summary>
    public virtual bool getAddNavpoisDuringRouting() {
        return mAddWaypointsAsWell;
    }

    /// Runs the edit of a point as a task and reports the result on the UI
    public class EditTask : shared.valderen.util.UITask {
        private shared.valderen.location.Coordinate point;
        private TrackBuilder tb;
        /// <summary>
        /// notifyEdit passes the builder as both tb and outer.
        /// </summary>
        private TrackBuilder outer;


        public EditTask(shared.valderen.location.Coordinate point, TrackBuilder tb, TrackBuilder outer) {
            this.point = point;
            this.tb = tb;
            this.outer = outer;
        }

        public EditTask(bool flag, shared.valderen.location.Coordinate point, TrackBuilder tb, TrackBuilder outer)
         : base(flag) {
            this.point = point;
            this.tb = tb;
            this.outer = outer;
        }

        public override void init() {
            // Runs on the router executor; an edit queued after editing ended is skipped.
            if (outer.mTrack != null) {
                outer.edit(point);
            }
        }

        public override void show() {
            // A set mErr is logged together with its stack trace; otherwise the edit prompt is
            // shown.
            if (mErr != null) {
                shared.valderen.util.Log.logError(StringTable.mError_0006, mErr);
                System.ExceptionEx.printStackTrace(mErr);
            } else {
                outer.setText(StringTable.mTrackDraw_EditPoint);
            }

            // Only a tapped TrackPoint is passed on; the point created by edit is not.
            if (point is shared.valderen.track.TrackPoint) {
                tb.onEditTrackChanged((shared.valderen.track.TrackPoint) point, false);
            } else {
                tb.onEditTrackChanged(null, false);
            }
        }

    }

    /// Reopens the edited track in the background
    public class ReopenTrackThread : pelvabex.util.ThreadLight {
        private shared.valderen.track.Track editedTrack;
        private java.lang.Runnable executeWhenFinished;


        public ReopenTrackThread(shared.valderen.track.Track editedTrack, java.lang.Runnable executeWhenFinished) {
            this.editedTrack = editedTrack;
            this.executeWhenFinished = executeWhenFinished;
        }

        public ReopenTrackThread(bool flag, shared.valderen.track.Track editedTrack, java.lang.Runnable executeWhenFinished)
         : base(flag) {
            this.editedTrack = editedTrack;
            this.executeWhenFinished = executeWhenFinished;
        }

        public ReopenTrackThread(string name, shared.valderen.track.Track editedTrack, java.lang.Runnable executeWhenFinished)
         : base(name) {
            this.editedTrack = editedTrack;
            this.executeWhenFinished = executeWhenFinished;
        }

        public ReopenTrackThread(string name, bool flag, shared.valderen.track.Track editedTrack, java.lang.Runnable executeWhenFinished)
         : base(name, flag) {
            this.editedTrack = editedTrack;
            this.executeWhenFinished = executeWhenFinished;
        }

        public override void runProtected() {
            // Loads the track from the file named by the edited track and opens it as an internal
            // reopen.
            Application.getInstance().getTrack().openTrackApp(shared.valderen.track.Track.loadTrack(shared.valderen.track.TrackParameterFactory.getInstance().getParameters(false, true), editedTrack.getName()), false, OpenTrackReason.ReopenTrackInternal);

            if (executeWhenFinished != null) {
                // The callback runs on the UI thread after the track is open.
                pelvabex.gui.GuiMaster.callSerially(executeWhenFinished);
            }
        }

    }

    /// <summary>
    /// Runs the same reload as ReopenTrackThread.
    /// </summary>
    public class ReopenTrackThread2 : pelvabex.util.ThreadLight {
        private shared.valderen.track.Track editedTrack;
        private java.lang.Runnable executeWhenFinished;


        public ReopenTrackThread2(shared.valderen.track.Track editedTrack, java.lang.Runnable executeWhenFinished) {
            this.editedTrack = editedTrack;
            this.executeWhenFinished = executeWhenFinished;
        }

        public ReopenTrackThread2(bool flag, shared.valderen.track.Track editedTrack, java.lang.Runnable executeWhenFinished)
         : base(flag) {
            this.editedTrack = editedTrack;
            this.executeWhenFinished = executeWhenFinished;
        }

        public ReopenTrackThread2(string name, shared.valderen.track.Track editedTrack, java.lang.Runnable executeWhenFinished)
         : base(name) {
            this.editedTrack = editedTrack;
            this.executeWhenFinished = executeWhenFinished;
        }

        public ReopenTrackThread2(string name, bool flag, shared.valderen.track.Track editedTrack, java.lang.Runnable executeWhenFinished)
         : base(name, flag) {
            this.editedTrack = editedTrack;
            this.executeWhenFinished = executeWhenFinished;
        }

        public override void runProtected() {
            Application.getInstance().getTrack().openTrackApp(shared.valderen.track.Track.loadTrack(shared.valderen.track.TrackParameterFactory.getInstance().getParameters(false, true), editedTrack.getName()), false, OpenTrackReason.ReopenTrackInternal);

            if (executeWhenFinished != null) {
                pelvabex.gui.GuiMaster.callSerially(executeWhenFinished);
            }
        }

    }

    public class EditingFinishedRunnable : java.lang.Runnable {
        private TrackBuilder outer;


        public EditingFinishedRunnable(TrackBuilder outer) {
            this.outer = outer;
        }

        /// <summary>
        /// Runs on the UI thread after a save or a reopen.
        /// </summary>
        public virtual void run() {
            // Reloads POIs so that changes made while editing are shown.
            Application.getInstance().getPois().enforceReloadPois(); // reload changed pois (with nav links)
            pelvabex.gui.GuiMaster.startProgressAnimationTicker(false, null);
            // Reports the end of editing; mTrack is already null by now.
            outer.onEditTrackChanged(null, true);
        }
    }

    public class SaveTrackThread : pelvabex.util.ThreadLight {
        private shared.valderen.track.Track editedTrack;
        private java.lang.Runnable trackSaveFinished;
        private TrackBuilder outer;


        public SaveTrackThread(shared.valderen.track.Track editedTrack, java.lang.Runnable trackSaveFinished, TrackBuilder outer) {
            this.editedTrack = editedTrack;
            this.trackSaveFinished = trackSaveFinished;
            this.outer = outer;
        }

        public SaveTrackThread(bool flag, shared.valderen.track.Track editedTrack, java.lang.Runnable trackSaveFinished, TrackBuilder outer)
         : base(flag) {
            this.editedTrack = editedTrack;
            this.trackSaveFinished = trackSaveFinished;
            this.outer = outer;
        }

        public SaveTrackThread(string name, shared.valderen.track.Track editedTrack, java.lang.Runnable trackSaveFinished, TrackBuilder outer)
         : base(name) {
            this.editedTrack = editedTrack;
            this.trackSaveFinished = trackSaveFinished;
            this.outer = outer;
        }

        public SaveTrackThread(string name, bool flag, shared.valderen.track.Track editedTrack, java.lang.Runnable trackSaveFinished, TrackBuilder outer)
         : base(name, flag) {
            this.editedTrack = editedTrack;
            this.trackSaveFinished = trackSaveFinished;
            this.outer = outer;
        }

        public override void runProtected() {
            try {
                // A track without a name is not saved, yet it is still passed to the reopen below.
                if (editedTrack.getName() != null) {
                    shared.valderen.elevation.IElevationModel model = global::valderen.elevation.Elevations.getDefaultModel();
                    // Hand-made tracks get their altitudes from the default elevation model, when
                    // one exists.
                    if (editedTrack.mHandMade && model != null) {
                        editedTrack.adjustAltitudeWithModel(model);
                    }

                    editedTrack.save(4, true);
                }
            } finally {
                // In finally, so the reopen and its callback also run when saving throws.
                TrackBuilder.reopenTrackAsync(editedTrack, trackSaveFinished);
            }
        }

    }

    /// <summary>
    /// Runs the same save and reopen as SaveTrackThread.
    /// </summary>
    public class SaveTrackThread2 : pelvabex.util.ThreadLight {
        private shared.valderen.track.Track editedTrack;
        private java.lang.Runnable trackSaveFinished;
        private TrackBuilder outer;


        public SaveTrackThread2(shared.valderen.track.Track editedTrack, java.lang.Runnable trackSaveFinished, TrackBuilder outer) {
            this.editedTrack = editedTrack;
            this.trackSaveFinished = trackSaveFinished;
            this.outer = outer;
        }

        public SaveTrackThread2(bool flag, shared.valderen.track.Track editedTrack, java.lang.Runnable trackSaveFinished, TrackBuilder outer)
         : base(flag) {
            this.editedTrack = editedTrack;
            this.trackSaveFinished = trackSaveFinished;
            this.outer = outer;
        }

        public SaveTrackThread2(string name, shared.valderen.track.Track editedTrack, java.lang.Runnable trackSaveFinished, TrackBuilder outer)
         : base(name) {
            this.editedTrack = editedTrack;
            this.trackSaveFinished = trackSaveFinished;
            this.outer = outer;
        }

        public SaveTrackThread2(string name, bool flag, shared.valderen.track.Track editedTrack, java.lang.Runnable trackSaveFinished, TrackBuilder outer)
         : base(name, flag) {
            this.editedTrack = editedTrack;
            this.trackSaveFinished = trackSaveFinished;
            this.outer = outer;
        }

        public override void runProtected() {
            try {
                if (editedTrack.getName() != null) {
                    shared.valderen.elevation.IElevationModel model = global::valderen.elevation.Elevations.getDefaultModel();
                    if (editedTrack.mHandMade && model != null) {
                        editedTrack.adjustAltitudeWithModel(model);
                    }

                    editedTrack.save(4, true);
                }
            } finally {
                TrackBuilder.reopenTrackAsync(editedTrack, trackSaveFinished);
            }
        }

    }

    public class ShowTrackEditingRunnable : java.lang.Runnable {
        private bool en;
        private ITrackDrawingSettingsHost host;
        private TrackBuilder outer;


        public ShowTrackEditingRunnable(bool en, ITrackDrawingSettingsHost host, TrackBuilder outer) {
            this.en = en;
            this.host = host;
            this.outer = outer;
        }

        public virtual void run() {
            // Widgets are shown only for a named track; otherwise any open widgets are hidden.
            if (en && outer.mTrack != null && outer.mTrack.getName() != null) {
                outer.mQuickAddNavpoint = new pelvabex.nav.gui.QuickAddNavpointList();
                outer.mQuickAddNavpoint.getWidget().showWidget();

                // The file name without its path and extension becomes the settings title.
                string name = pelvabex.io.FileIo.removeExt(pelvabex.io.FileIo.getFileFromPath(outer.mTrack.getName()));
                outer.mTrackDrawingSettings = new TrackDrawingSettings(name, host);
                outer.mTrackDrawingSettings.getWidget().showWidget();
            } else {
                if (outer.mTrackDrawingSettings != null) {
                    outer.mTrackDrawingSettings.getWidget().hideWidget();
                    outer.mTrackDrawingSettings = null;
                }

                if (outer.mQuickAddNavpoint != null) {
                    outer.mQuickAddNavpoint.getWidget().hideWidget();
                    outer.mQuickAddNavpoint = null;
                }

                // Fired with the current track, which is null after editing ends.
                Application.fireApplicationEvent(IApplicationCallbackImpl.EVENT_TRACK_OPENED, outer.mTrack);
            }
        }
    }

}
}
