/*
 * Keeps one GPS track in memory: its points, waypoints, bounding box and properties, all held in
 * the TrackData created in initMembers, which TrackStatistic and TrackNavigation also wrap. Points
 * arrive either live through addTrackPoint, which handles segment markers, a point cap, heart
 * rate, filtering and auto-save, or from loadString, loadGpx and loadBinary, which read a
 * line-based text format, GPX or a binary stream. Saving writes the text format or GPX through
 * nested FileIo subclasses whose process callback calls back into save; append and finish saves
 * are queued on the SAVE_TRACK executor. setMapDescriptor and fillPixelPos project points to pixel
 * positions for the current map and rebuild the thinned "smart" point list. Tracks flagged dynamic
 * guard point-list access with the SEM loading lock, while the loaders, setMapDescriptor and the
 * stream save lock on the instance. The class also receives heart-rate samples and exposes
 * waypoints as POIs.
 */
using System;
using java.lang;
using shared.valderen.util;
using Executor = pelvabex.util.Executor;
using ExecutorId = pelvabex.util.ExecutorId;
using TrackUtil = pelvabex.track.TrackUtil;
using Tuple2f = pelvabex.track.Tuple2f;
namespace shared.valderen.track
{
	using Coordinate = shared.valderen.location.Coordinate;
	using IElevationModel = shared.valderen.elevation.IElevationModel;
	using IMapDescriptor = shared.valderen.map.IMapDescriptor;
	using TrackpointCluster = shared.valderen.track.cluster.TrackpointCluster;
	using GpxImporter = pelvabex.track.TrackLoaderGpx;
	using TrackPosition = shared.valderen.track.navigation.TrackPosition;
	using NearestTrackPositionInfo = shared.valderen.track.navigation.NearestTrackPositionInfo;
	using TrackNavigationUtil = shared.valderen.track.navigation.TrackNavigationUtil;
	using SAXException = org.xml.sax.SAXException;
	using Poi = shared.valderen.mapobject.Poi;
	using PoiCollection = shared.valderen.mapobject.PoiCollection;
	using OsmCategories = shared.valderen.mapobject.importer.OsmCategories;
	using IHeartRateChoice = shared.valderen.services.IHeartRateChoice;
	using IHeartRateReceiver = shared.valderen.services.IHeartRateReceiver;
	using FileIo = pelvabex.io.FileIo;
	using ValderenLogger = shared.valderen.log.ValderenLogger;
	using StringTable = shared.valderen.langjava.StringTable;
	using BufferedReader2 = shared.valderen.io.BufferedReader2;
	
	public class Track : ObjectJava, IHeartRateReceiver, ITrack
	{
		/// <summary>
		/// Latest sample from onHeartRateSampleReceived. addHeartRateToTrackpoint copies its rate
		/// onto each new point. It stays null until the first sample arrives, and nothing in this
		/// class clears it afterwards.
		/// </summary>
		public HeartRateMeasurement lastHeartRateMeasurement;
		
		/// <summary>
		/// Pairs a heart rate with the estimated timestamp passed to the receiver callback; only
		/// heartRate is read in this class.
		/// </summary>
		public class HeartRateMeasurement : ObjectJava {
			public int heartRate;
			public long timestamp;
			
			public HeartRateMeasurement(int heartRate, long timestamp)
			{
				this.heartRate = heartRate;
				this.timestamp = timestamp;
			}
		}
		public Coordinate mCurrentLengthCoordinate = null;

		/// <summary>
		/// Parser states for loadString, visited in the order SECTION, TOP_LEFT, BOTTOM_RIGHT,
		/// PROPERTIES, POINTS; READ_TOP_LEFT is also the value save passes to sectiontype2str and
		/// toStringFormat for the header.
		/// </summary>
		public const int READ_SECTION = 1;

		public const int READ_TOP_LEFT = 2;

		public const int READ_BOTTOM_RIGHT = 3;

		public const int READ_PROPERTIES = 4;

		public const int READ_POINTS = 5;

		public const int SAVE_ALL_POINTS = 0;

		public const int SKIP_LAST_POINT = 1;

		/// <summary>
		/// Used in two places: processAutoSave compares elapsed seconds since the last auto-save
		/// against it, and isHandMade compares the first-to-last timestamp span against it.
		/// </summary>
		public const int AUTO_SAVE_INTERVALL_SECONDS = 600;

		/// <summary>
		/// processAutoSave saves only when this point count and the seconds interval are both
		/// exceeded.
		/// </summary>
		public const int AUTO_SAVE_INTERVALL_POINTS = 20;

		public const string PROPERTY_AUTO_SAVE_INTERVALL_POINTS = "auto save points";

		public const string PROPERTY_USE_TRACK_FILTER = "use filter";

		public const string PROPERTY_USE_NEW_TRACK_AT_START = "new track at start";

		public const int PROPERTY_AUTO_TRACK_MODE_OFF = 0;

		public const string PROPERTY_USE_APE_DIR = "use ape dir";

		public const int TYPE_UNDEF = 0;

		public const int TYPE_POINTS = 1;

		public const int TYPE_TRACK = 2;

		public const int TYPE_TRACK_HANDMADE = 3;

		public TrackPoint mCurrentViewTrackPoint = null;

		/// <summary>
		/// loadString sets both to the same empty placeholder point when the graph holds at most
		/// one entry; hasAltRange only checks that both are non-null.
		/// </summary>
		public TrackPoint mMinAltTrackPoint = null;

		public TrackPoint mMaxAltTrackPoint = null;

		/// <summary>
		/// Packed integer entries decoded by getXYGraph. A size of at most one is the "add"
		/// condition in loadString and loadQualified that enables simplification and distance
		/// adjustment.
		/// </summary>
		public pelvabex.util.VectorNS mGraph;

		public int mTypeIdx;

		/// <summary>
		/// Taken from parameters.isDynamic(). It turns on SEM locking, makes setMapDescriptor
		/// refresh pixel positions without reloading, suppresses start/end POIs and makes waypoint
		/// POIs writable.
		/// </summary>
		public bool mDynamicallyChanged = false;

		/// <summary>
		/// Set when TrackUtil.minimize reports true during a smart-list rebuild; loadString resets
		/// it for every point read while no map descriptor is set.
		/// </summary>
		public bool mMinimized = false;

		/// <summary>
		/// Set when a preview load thinned the points. save(stream, ...) refuses to write such a
		/// track, and every loadString call clears it first.
		/// </summary>
		public bool mPreviewed;

		/// <summary>
		/// Set once in the constructor from the initial name; isLicTrack checks the current name
		/// instead.
		/// </summary>
		public bool mNeedLic;

		/// <summary>
		/// Sticky: loadString, loadQualified and loadTracks only ever turn it on.
		/// </summary>
		public bool mHandMade;

		/// <summary>
		/// When true, getSmartTrackPoints and getSmartTrackPointsWithRanges use the full point
		/// list, and getPois skips the start/end POIs.
		/// </summary>
		public bool mEditable = false;

		public bool mEditableDelete = false;

		public bool mHasMapDescriptorChanged = false;

		/// <summary>
		/// Owns points, waypoints, corners, properties and the cluster indexes; one instance is
		/// created per Track in initMembers and given this track.
		/// </summary>
		public TrackData mTrackData;

		public TrackStatistic mTrackStatistic;

		public TrackNavigation mTrackNavigation;

		public IMapDescriptor mMapDescriptor = null;

		/// <summary>
		/// Path used for all file I/O; mirror() and loadInternal may replace it with a mirrored
		/// file name.
		/// </summary>
		public string mTrackName = null;

		/// <summary>
		/// Cached result of getPrintName; setName does not clear it.
		/// </summary>
		public string mTrackPrintName = null;

		/// <summary>
		/// Guard for saveFinish: cleared when a finish save is queued and set back only in
		/// TrackFinishFileIo.finish, and only when the track length statistic is zero. Otherwise
		/// later saveFinish calls do nothing.
		/// </summary>
		public bool mSaveFinish;

		public Coordinate mCurCoordinate;

		public TrackPoint mCurrentLengthTrackPoint = null;

		/// <summary>
		/// A point kept outside mPoints. getTrackPointCount counts it, getTrackPoint returns it for
		/// any index at or past the list size, idxTrackPoint reports it as index size, and
		/// startSegment(true) commits it to the list.
		/// </summary>
		public TrackPoint mCurrentRecTrackPoint = null;

		public Coordinate mLastPosition = null;

		public TrackPoint mDirectionPoint;

		public int mTrackLengthLastItemNr;

		public bool mMinimizedAllowed;

		/// <summary>
		/// Smallest pixel-to-meter factor seen so far. Starting at double.MaxValue means the first
		/// descriptor with points present always takes the reload path in setMapDescriptor.
		/// </summary>
		public double mMinPixelMeterFactor;

		/// <summary>
		/// Countdown set to 10 by startSegment(false). Each following point within 200 m of the
		/// last stored point decrements it. The first point 200 m or more away while the countdown
		/// is positive gets the new-segment marker and zeroes it. Example: 10, then points 50 m and
		/// 80 m away bring it to 8, and a 350 m jump marks a segment. If it reaches 0 by
		/// decrements, no marker is added.
		/// </summary>
		public int mNewSegment = 0;

		/// <summary>
		/// One-shot flag from startSegment(true): the next added point gets the new-segment marker
		/// and is not filtered.
		/// </summary>
		public bool mForceNewSegment = false;

		/// <summary>
		/// Index written by the fallback path of getNearestPointInterpolated and by
		/// setCurrentDisplIdx.
		/// </summary>
		public int mCurrentDisplIdx = 0;

		/// <summary>
		/// Number of track points and waypoints already written. An append save starts from these
		/// indices and then moves them to the new totals; the loaders set them to the loaded counts
		/// so earlier points are not written again.
		/// </summary>
		public int mAutoSavePosition = 0;

		public int mAutoSavePositionWaypoints = 0;

		/// <summary>
		/// Points added and the start time in milliseconds since the last auto-save, both reset by
		/// processAutoSave after it schedules an append.
		/// </summary>
		public int mAutoSavePointCount = 0;

		public long mAutoSaveTimeStamp = 0;

		/// <summary>
		/// In preview loads, counts every point line consumed, including the raw lines skipped by
		/// the thinning logic.
		/// </summary>
		public int mAllPoints = 0;

		/// <summary>
		/// When positive, addTrackPointInternal drops the oldest points to keep the count below
		/// this cap, and isSpurTrack returns true.
		/// </summary>
		public int mMaxPoints = 0;

		/// <summary>
		/// Line format passed to toStringFormat; save(int) stores it and the FileIo helpers read it
		/// back.
		/// </summary>
		public int mPointStyle;

		/// <summary>
		/// Enables processAutoSave on each live point, selects append mode in save(stream, ...),
		/// and skips the requalify-and-rename step after a save or finish save.
		/// </summary>
		public bool mAutoSave = false;

		public bool mFilter = false;

		public bool mInvDir = false;

		/// <summary>
		/// True while mTrackName refers to a mirrored file; mirror() toggles it and loadInternal
		/// sets it when a mirror file is found.
		/// </summary>
		public bool mHasMirror = false;

		/// <summary>
		/// One-shot: the next load with more than one point reverses the data and clears this flag.
		/// </summary>
		public bool mForceMirror = false;

		/// <summary>
		/// Loading lock; waitForlock and releaseLock use it only for dynamic tracks.
		/// </summary>
		public Lock SEM = new Lock();

		public IElevationModel mModel = null;

		public int counter = 0;

		public int mSpeedErr;

		/// <summary>
		/// Two-int scratch buffer that every fillPixelPos call passes to TrackUtil.fillPixelPos.
		/// </summary>
		public int[] mPixel_pos;

		/// <summary>
		/// Wall-clock milliseconds when the current pause began; zero means not paused.
		/// </summary>
		public long mRecordingPausedTimeStamp;

		/// <summary>
		/// Accumulated pause time in seconds; -1 means not yet initialised, which
		/// notifyStartRecording handles on its first call.
		/// </summary>
		public long mRecordingPausedDurationSeconds;
		/// <summary>
		/// Milliseconds at construction, returned as the recording start time.
		/// </summary>
		public long mTrackCreationTimeStamp;

		/// <summary>
		/// Set true by notifyStartRecording(), false by notifyStopRecording().
		/// </summary>
		public bool mIsRecordingTrack = false;

		public TrackParameters mTrackParameters;

		/// <summary>
		/// Sets defaults only. The constructor calls it first so that values from the parameters,
		/// such as the speed error, overwrite these.
		/// </summary>
		private void  initMembers()
		{
			this.mTrackCreationTimeStamp = SystemJava.currentTimeMillis();
			this.mGraph = new pelvabex.util.VectorNS();
			this.mTypeIdx = - 1;
			this.mTrackData = new TrackData(this);
			this.mTrackStatistic = new TrackStatistic(this);
			this.mTrackNavigation = new TrackNavigation(this);
			this.mMapDescriptor = null;
			this.mTrackName = null;
			this.mTrackPrintName = null;
			this.mSaveFinish = true;
			this.mTrackLengthLastItemNr = 1;
			this.mMinimizedAllowed = true;
			this.mMinPixelMeterFactor = double.MaxValue;
			this.mPointStyle = 4;
			this.mSpeedErr = 50;
			this.mPixel_pos = new int[2];
			this.mRecordingPausedDurationSeconds = - 1;
		}
		
		/// <summary>
		/// The name may be null. The properties table is always replaced with an empty one, and a
		/// name containing ".pk" marks the track as needing a licence.
		/// </summary>
		public Track(TrackParameters parameters, System.String track_name)
		{
			initMembers();
			mTrackParameters = parameters;
			mDynamicallyChanged = parameters.isDynamic();
			mTrackData.mProperties = new MyHashtable();
			
			mTrackName = track_name;
			mSpeedErr = parameters.getSpeedErr();
			if (track_name != null && StringEx.indexOf(track_name, ".pk") != - 1)
			{
				mNeedLic = true;
			}
		}
		
		/// <summary>
		/// Chains with a null name, so mTrackName stays null unless a loader sets it. Text and
		/// binary formats have their own loaders; GPX always parses in encoding-safe mode here.
		/// </summary>
		public Track(TrackParameters parameters, java.io.InputStream istream):this(parameters, (System.String) null)
		{
			if (parameters.getFormat() == TrackFormat.FORMAT_STRING) {
			    loadString(istream, parameters.isPreview(), null, false);
			} else if (parameters.getFormat() == TrackFormat.FORMAT_GPX) {
			    loadGpx(istream, true);
			} else {
			    loadBinary(istream);
			}
		}
		
		/// <summary>
		/// Loads with the preview setting from the parameters and no filter.
		/// </summary>
		public static Track loadTrack(TrackParameters parameters, System.String file_name)
		{
			Track track = new Track(parameters, file_name);
			track.load(file_name, parameters.isPreview(), null, false);
			return track;
		}
		
		/// <summary>
		/// Loads twice with plainRead set: first in preview mode, then fully. Each loadString pass
		/// resets the track data and clears mPreviewed, so the result is a full, savable load.
		/// mAllPoints from the preview pass and a sticky mHandMade survive the second pass.
		/// </summary>
		public static Track loadTrackNoFiltering(TrackParameters parameters, System.String file_name)
		{
			bool fast = true;
			Track track = new Track(parameters, file_name);
			track.load(file_name, true, null, fast);
			track.load(file_name, false, null, fast);
			return track;
		}
		
		/// <summary>
		/// Returns null for an empty array. The new name joins print names with "_" under the first
		/// track's directory, e.g. tracks "a" and "b" in "/t/" give "/t/a_b.trk". The result is
		/// built but not saved.
		/// </summary>
		public static Track mergeTracks(Track[] tracks)
		{
			Track track = null;
			if (tracks.Length > 0)
			{
				System.String name = "";
				
				foreach (Track i in tracks)
				{
					if (StringEx.Length(name) > 0)
					{
						name += "_";
					}
					name += i.getPrintName();
				}
				track = new Track(tracks[0].mTrackParameters, tracks[0].getPath() + name + ".trk");
				track.loadTracks(tracks);
			}
			return track;
		}
		
		
		public virtual bool isDynamicallyChangedTrack()
		{
			return mDynamicallyChanged;
		}
		
		/// <summary>
		/// No-op for tracks that are not dynamic; every caller pairs it with releaseLock in a
		/// finally block.
		/// </summary>
		public virtual void  waitForlock()
		{
			if (mDynamicallyChanged)
			{
				SEM.waitForLoadingLock(this);
			}
		}
		
		public virtual void  releaseLock()
		{
			if (mDynamicallyChanged)
			{
				SEM.relaseLoadingLock(this);
			}
		}
		
		public virtual void  enabledAutoSave(bool f)
		{
			mAutoSave = f;
		}
		
		public virtual void  setMaxPoints(int pts)
		{
			mMaxPoints = pts;
		}
		
		public virtual void  forceMirrorRead(bool force)
		{
			mForceMirror = force;
		}


        /// <summary>
        /// A null model is ignored and the previous model kept; otherwise the model is stored and
        /// the track data altitudes are adjusted with it.
        /// </summary>
        public virtual void adjustAltitudeWithModel(IElevationModel model)
		{
			if (model != null)
			{
				this.setModel(model);
                    if (mTrackData != null && model != null)
                    {
                        mTrackData.adjustAltitude(model);
                    }
			}
		}

		public virtual void setModel(IElevationModel model)
		{
			mModel = model;
		}
		
		public virtual IElevationModel getModel()
		{
			return mModel;
		}
		
		/// <summary>
		/// Toggles between the regular and mirrored file. Going to mirror: if no mirrored file
		/// exists, the data is reversed, distances are recomputed, and the track is renamed and
		/// saved with point style 4 as a new file; an existing file is simply adopted. Going back:
		/// the current file is deleted only when the regular file can be found, and if it cannot,
		/// mHasMirror stays true.
		/// </summary>
		public virtual void  mirror()
		{
			if (!mHasMirror)
			{
				System.String ext = FileIo.getExt(mTrackName);
				System.String mirroredTrack = TrackUtil.getMirrorTrackName(mTrackName, true);
				System.String mFinalName = FileIo.searchMatch(mirroredTrack);
				
				if (mFinalName == null)
				{
					mTrackData.mirror();
					
					TrackUtil.adjustDistanceWithAltitude(this, true);
					
					mTrackName = (mirroredTrack + ext);
					// save throws before writing when the name contains ".pk".
					save(4);
				}
				else
				{
					mTrackName = mFinalName;
				}
				mHasMirror = true;
			}
			else
			{
				System.String filteredTrack = TrackUtil.getRegularTrackName(mTrackName);
				filteredTrack = FileIo.searchMatch(filteredTrack);
				if (filteredTrack != null)
				{
					FileIo.delete(mTrackName);
					mTrackName = filteredTrack;
					mHasMirror = false;
				}
			}
		}
		
		public virtual bool isSpurTrack()
		{
			return (mMaxPoints > 0);
		}
		
		public virtual void  setDirectionPoint(TrackPoint tp)
		{
			mDirectionPoint = tp;
		}
		
		public virtual TrackPoint getDirectionPoint()
		{
			return mDirectionPoint;
		}

        public virtual void  setMinimizedAllowed(bool allowed)
		{
			mMinimizedAllowed = allowed;
		}
		
		/// <summary>
		/// A null descriptor returns false and changes nothing. Storing the same descriptor again,
		/// or any descriptor while mPoints is null, only stores it. Otherwise non-dynamic tracks
		/// either reload from file or rebuild the smart list from memory, and dynamic tracks only
		/// refresh pixel positions. Any non-null descriptor returns true.
		/// </summary>
		public virtual bool setMapDescriptor(IMapDescriptor md)
		{
            
			lock (this)
			{
				System.Boolean retValue = true;
                if (md == null)
				{
					retValue = false;
				}
				else
				{
					IMapDescriptor oldMMapDescriptor = mMapDescriptor;
					mMapDescriptor = md;

                    if (md == oldMMapDescriptor || mTrackData.mPoints == null)
                    {
						retValue = true;
					}
					else
					{
						bool reloaded = false;
						if (!mDynamicallyChanged)
						{
							double ps = 1.0;
							
							
							ps = md.getPixel2MeterFactor();
							// Example: the stored minimum is 2.0 and a descriptor with 1.5
							// arrives, so the track reloads and 1.5 becomes the minimum. Returning
							// to 2.0 fails the test and rebuilds from memory instead.
							if (oldMMapDescriptor == null || ps < mMinPixelMeterFactor)
							{
								mMinPixelMeterFactor = ps;
								
								mTrackData.mSmartPoints = null;
							    mTrackData.mSmartPointCluster = null;
								// load(false) returns true whenever the track has a name, even if
								// loading logged an error, so the waypoint and corner refresh
								// below is then skipped.
								reloaded = load(false);
							}
							else
							{
								int size = mTrackData.mPoints.size();
								System.Object[] points = mTrackData.mPoints.getAllElements();
								
								mTrackData.mSmartPoints = new VectorNS<TrackPoint>();
	                            
								for (int i = 0; i < size; i++)
								{
									TrackPoint tp = (TrackPoint) points[i];
									
									fillPixelPos(tp);
									if (tp != null)
									{
										mTrackData.mSmartPoints.addElement(tp);
										// Runs after each append once the source has more than 300
										// points, so the smart list is minimised while it grows;
										// mMinimized only ever becomes true here.
										if (mMinimizedAllowed && size > 300 && TrackUtil.minimize(mTrackData.mSmartPoints))
										{
											mMinimized = true;
										}
									}
								}
								
								// Rebuilt from the new smart list so range queries in
								// getSmartTrackPointsWithRanges use the same points.
								mTrackData.mSmartPointCluster = new TrackpointCluster(mTrackData.mSmartPoints);
							}
						}
						else
						{
							int size = mTrackData.mPoints.size();
							System.Object[] points = mTrackData.mPoints.getAllElements();
							
							
							for (int i = 0; i < size; i++)
							{
								TrackPoint tp = (TrackPoint) points[i];
								fillPixelPos(tp);
							}
						}
						
						// The reload path skips this step; the in-memory paths refresh waypoints,
						// the pending recording point and both corners.
						if (!reloaded)
						{
							int size_wp = mTrackData.mWaypoints.size();
							System.Object[] points_wp = mTrackData.mWaypoints.getAllElements();
							
							
							for (int i = 0; i < size_wp; i++)
							{
								TrackPoint tp_wp = (TrackPoint) points_wp[i];
								fillPixelPos(tp_wp);
							}
							
							
							if (mCurrentRecTrackPoint != null)
							{
								fillPixelPos(mCurrentRecTrackPoint);
							}
							
							fillPixelPos(mTrackData.mTopLeft);
							fillPixelPos(mTrackData.mBottomRight);
						}
						retValue = true;
					}
				}
				return retValue;
			}
		}
		
		public virtual void  setFilter(bool enable)
		{
			mFilter = enable;
		}
		
		public virtual bool isFilter()
		{
			return mFilter;
		}
		
		public virtual IMapDescriptor getMapDescriptor()
		{
			return mMapDescriptor;
		}
		
		public virtual bool isMinimized()
		{
			return mMinimized;
		}
		
		public virtual bool isLicTrack()
		{
			return ((mTrackName != null) && (StringEx.indexOf(mTrackName, ".pk") != - 1));
		}
		
		public virtual bool shouldSimplify()
		{
			return (mTrackParameters.isSimplifyPoints());
		}
		
		public override System.String ToString()
		{
			return this.mTrackName;
		}
		
		public virtual int getType()
		{
			return (mTrackData.mType);
		}
		
		/// <summary>
		/// Computed once and cached. It cuts from after the last '/' to the first '#', or to the
		/// last '.' if there is no '#'. Example: "/tours/alp#2.trk" gives "alp" and
		/// "/tours/alp.trk" gives "alp". A name without '/' or with the end mark before the slash
		/// is used whole, extension included. A null name returns "" without caching.
		/// </summary>
		public virtual System.String getPrintName()
		{
			if (mTrackPrintName == null)
			{
				if (mTrackName == null)
				{
					return "";
				}
				else
				{
					int dirIdx = StringEx.lastIndexOf(mTrackName, '/');
					int endIdx = StringEx.indexOf(mTrackName, '#');
					if (endIdx == - 1)
					{
						endIdx = StringEx.lastIndexOf(mTrackName, '.');
					}
					
					// if we have an extension
					if (dirIdx != - 1 && endIdx > dirIdx)
					{
						mTrackPrintName = StringEx.substring(mTrackName, dirIdx + 1, endIdx);
					}
					else
					{
						mTrackPrintName = mTrackName;
					}
				}
			}
			return mTrackPrintName;
		}
		
		public virtual void  setPrintName(System.String n)
		{
			mTrackPrintName = n;
		}
		
		
		public virtual System.String getName()
		{
			return mTrackName;
		}

        /// <summary>
        /// Gets the file path without file name.
        /// </summary>
        /// <returns>full dir name (with slash) or empty string if no dir is contained in name field.</returns>
		public virtual System.String getPath()
		{
			if (mTrackName == null)
			{
				return "";
			}
			else
			{
				int dirIdx = StringEx.lastIndexOf(mTrackName, '/');
                // Example: "/x/y/t.trk" gives "/x/y/"; unlike getDirectory, the slash is kept.
                return dirIdx == -1 ? "" : StringEx.substring(mTrackName, 0, dirIdx + 1);
			}
		}
		
		public virtual void  setName(System.String name)
		{
			mTrackName = name;
		}
		
		public virtual TrackPoint getTopLeft()
		{
			return mTrackData.mTopLeft;
		}
		
		public virtual TrackPoint getBottomRight()
		{
			return mTrackData.mBottomRight;
		}
		
		/// <summary>
		/// Includes the pending recording point, which getTrackPoint serves at the index equal to
		/// the list size.
		/// </summary>
		public virtual int getTrackPointCount()
		{
				if (mCurrentRecTrackPoint != null)
				{
					return mTrackData.mPoints.size() + 1;
				}
				else
				{
					return mTrackData.mPoints.size();
				}
		}
		
		public virtual int getWayPointCount()
		{
				if (mTrackData.mWaypoints != null)
				{
					return mTrackData.mWaypoints.size();
				}
				else
				{
					return 0;
				}
		}
		
		public virtual TrackPoint getWayPoint(int nr)
		{
				if (mTrackData.mWaypoints != null && mTrackData.mWaypoints.size() > nr)
				{
					return mTrackData.mWaypoints.elementAt(nr);
				}
				else
				{
					return null;
				}
		}
		
		/// <summary>
		/// Also counts the pending recording point.
		/// </summary>
		public virtual int getPointCount()
		{
			return getWayPointCount() + getTrackPointCount();
		}
		

		/// <summary>
		/// Any index at or past the list size returns the pending recording point if there is one;
		/// otherwise it throws IllegalArgumentException naming the index and the last valid one.
		/// The lock is released in all cases.
		/// </summary>
		public virtual TrackPoint getTrackPoint(int nr)
		{
				try
				{
					waitForlock();
					int size = mTrackData.mPoints.size();  // to avoid recalculation here for getTrackPointCount()
					if (nr >= size)
					{
						if (mCurrentRecTrackPoint != null)
						{
							return mCurrentRecTrackPoint;
						}
                        else
                        {
                            throw new java.lang.IllegalArgumentException(StringHelper.replaceVariables(StringTable.mError_0086, new System.String[]{nr.ToString(), (getTrackPointCount() - 1).ToString()}));
                        }
					}
					else
					{
						return mTrackData.mPoints.elementAt(nr);
					}
				}
				finally
				{
					releaseLock();
				}
			
		}
		
		public virtual TrackPoint getLastTrackPoint()
		{
			return mTrackData.mPoints.lastElement();
		}
		
		public virtual TrackPoint getFirstTrackPoint()
		{
			return mTrackData.mPoints.firstElement();
		}
		
		public virtual VectorNS<TrackPoint> getTrackPoints()
		{
			return mTrackData.mPoints;
		}
		
		/// <summary>
		/// Editable tracks, and tracks whose smart list has not been built, get the full list.
		/// </summary>
		public virtual VectorNS<TrackPoint> getSmartTrackPoints()
		{
			if (mEditable || mTrackData.mSmartPoints == null)
			{
				return mTrackData.mPoints;
			}
			else
			{
				return mTrackData.mSmartPoints;
			}
		}
		
		/// <summary>
		/// Picks the index ranges nearest pos from the smart cluster when allowed, then from the
		/// full-point cluster, and otherwise wraps the full list with no ranges. pos is read only
		/// when a cluster exists.
		/// </summary>
		public virtual VectorNsWithRanges<TrackPoint> getSmartTrackPointsWithRanges(Coordinate pos)
		{
			if (!mEditable && mTrackData.mSmartPointCluster != null)
			{
				return new VectorNsWithRanges<TrackPoint>(mTrackData.mSmartPoints, mTrackData.mSmartPointCluster.getNearestRanges(pos.getLatitude(), pos.getLongitude(), null), false);
			}
			else if (mTrackData.mPointCluster != null)
			{
				return new VectorNsWithRanges<TrackPoint>(mTrackData.mPoints, mTrackData.mPointCluster.getNearestRanges(pos.getLatitude(), pos.getLongitude(), null), false);
			}
			else
			{
				return new VectorNsWithRanges<TrackPoint>(mTrackData.mPoints, null, false);
			}
		}
		
		public virtual VectorNS<TrackPoint> getWayPoints()
		{
			return mTrackData.mWaypoints;
		}
		
		public virtual TrackNavigation getTrackNavigation()
		{
			return mTrackNavigation;
		}
		
		public virtual void  setWayPoints(VectorNS<TrackPoint> wps)
		{
			mTrackData.mWaypoints = wps;
		}
		
		public virtual TrackPoint getCurrentRecTrackPoint()
		{
			return mCurrentRecTrackPoint;
		}
		
		public virtual MyHashtable getProperties()
		{
			return mTrackData.mProperties;
		}
		
		/// <summary>
		/// True only when there are no waypoints, no track points and no pending recording point.
		/// </summary>
		public virtual bool isEmpty()
		{
			return getPointCount() == 0;
		}
		
		/// <summary>
		/// True for the pairs (points, waypoints) = (1,0), (1,1) and (0,1); the pending recording
		/// point is not counted here.
		/// </summary>
		public virtual bool isSinglePoint()
		{
			bool ret;
			int track_size = mTrackData.mPoints.size();
			int wp_size = mTrackData.mWaypoints.size();
			
			if (track_size == 1 && wp_size == 0 || track_size == 1 && wp_size == 1 || track_size == 0 && wp_size == 1)
			{
				ret = true;
			}
			else
			{
				ret = false;
			}
			return ret;
		}
		
		/// <summary>
		/// Does nothing while the list is empty. The forced branch commits the pending recording
		/// point before the flag is set, so that point is not marked and the next added point
		/// starts the segment.
		/// </summary>
		public virtual void  startSegment(bool force)
		{
			if (mTrackData.mPoints.size() > 0)
			{
				if (force)
				{
					// Beendet ein Segment forcieren
					if (mCurrentRecTrackPoint != null)
					{
						addTrackPointInternal(mCurrentRecTrackPoint, null, false, false);
					}
					mForceNewSegment = true;
					mLastPosition = null;
				}
				else
				{
					// Beendet erstmal gar nix, sondern startet
					// erst dann ein neues Segment, nachdem
					// mindestens 10 weitere Punkte registriert sind und dann deren
					// Abstand bestimmt werden konnte.
					mNewSegment = 10;
				}
			}
		}
		

		public virtual TrackPoint addTrackPoint(Coordinate coordinate_pt, System.String meta_info_str, bool filter)
		{
			return addTrackPointInternal(coordinate_pt, meta_info_str, filter, true);
		}
		

		/// <summary>
		/// The corners are widened before the lock is taken, and their returned flags decide
		/// whether their pixel positions are refreshed. Any exception inside the locked part is
		/// discarded and the point is still returned. Auto-save runs after the lock is released and
		/// is forced when this point started a segment.
		/// </summary>
		public virtual TrackPoint addTrackPointInternal(Coordinate coordinate_pt, System.String meta_info_str, bool filter, bool autoSaveAllowed)
		{
			bool topLeftModified = mTrackData.mTopLeft.topleft(coordinate_pt);
			bool bottomRightModified = mTrackData.mBottomRight.bottomright(coordinate_pt);
			
			bool addingSegment = false;
			
			
			TrackPoint tp;
			if (coordinate_pt is TrackPoint)
			{
				tp = (TrackPoint) coordinate_pt;
				if (tp.mMetaInfo != null)
				{
					tp.mMetaInfo.mTrackPath = mTrackName;
				}
			}
			else
			{
				// Plain coordinates are wrapped in a new point; an existing TrackPoint is reused
				// and its meta info path is rewritten to this track.
				tp = new TrackPoint(coordinate_pt, meta_info_str, mTrackName);
			}
			try
			{
				waitForlock();
				// getTrackPointCount includes the pending recording point. Example: cap 100 with
				// 100 stored points removes one, and the add below brings the count back to 100.
				while (mMaxPoints > 0 && getTrackPointCount() >= mMaxPoints)
				{
                    mTrackData.mPoints.removeElementAt(0);
				}
				
				if (mMapDescriptor != null)
				{
					if (topLeftModified)
					{
						fillPixelPos(mTrackData.mTopLeft);
					}
					if (bottomRightModified)
					{
						fillPixelPos(mTrackData.mBottomRight);
					}
				}
				
				if (mTrackData.mPoints.size() > 0)
				{
					if (mForceNewSegment)
					{
						mForceNewSegment = false;
						
						// aktueller Punkt bekommt den Hinweis, dass er der erste im
						// neuen Segment ist.
						mNewSegment = 0;
						// Replaces any meta info the point already carried.
						tp.mMetaInfo = TrackPointMetaInfo.createCommandMetaInfo("#CMDNewSegment");
						addingSegment = true;
						filter = false;
					}
					else if (mNewSegment > 0)
					{
						TrackPoint lastTrackPoint = mTrackData.mPoints.lastElement();
						if (mNewSegment <= 10 && lastTrackPoint.distance(tp) < 200.0)
						{
							mNewSegment = mNewSegment - 1;
						}
						else
						{
							// aktueller Punkt bekommt den Hinweis, dass er der erste im
							// neuen Segment ist.
							mNewSegment = 0;
							tp.mMetaInfo = TrackPointMetaInfo.createCommandMetaInfo("#CMDNewSegment");
							addingSegment = true;
						}
						filter = false; // no filter for new segments
					}
					// Runs whenever the list already had points, whether or not a segment started.
					mTrackData.adjustStartAltitude(3);
				}
				
				addHeartRateToTrackpoint(tp);
				// The true flag differs from the false used by the public addQualifiedPoint and
				// the loaders.
				mTrackData.addQualifiedPoint(tp, true);
				
				// filter zur Mittelwertsberechnung
				if (filter)
				{
					// The filter runs over the whole track data after the point is added.
					TrackUtil.filterTrackPoints(mTrackData);
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				releaseLock();
			}
			if (autoSaveAllowed && mAutoSave)
			{
				processAutoSave(addingSegment);
			}
			
			return tp;
		}

		public virtual void addHeartRateToTrackpoint(TrackPoint tp)
		{
			if (tp != null && lastHeartRateMeasurement != null)
			{
                tp.mHeartRate = lastHeartRateMeasurement.heartRate;
            }
		}
		
		/// <summary>
		/// Adds without the lock, cap, corner update, segment logic or auto-save used by
		/// addTrackPoint.
		/// </summary>
		public virtual TrackPoint addQualifiedPoint(TrackPoint tp)
		{
			addHeartRateToTrackpoint(tp);
			return mTrackData.addQualifiedPoint(tp, false);
		}
		
		public virtual void  addTrackPoint(Coordinate tp, System.String meta_info_str)
		{
			addTrackPoint(tp, meta_info_str, false);
		}
		
		public virtual void  addTrackPoint(Coordinate tp)
		{
			addTrackPoint(tp, null, false);
		}
		
		public virtual void  addFilteredTrackPoint(Coordinate tp)
		{
			addTrackPoint(tp, null, true);
		}
		
		/// <summary>
		/// Appends raw without statistics or corner updates; only the point's pixel position is
		/// computed.
		/// </summary>
		public virtual void  addTrackPointNativ(TrackPoint tp)
		{
			try
			{
				waitForlock();
				mTrackData.mPoints.addElement(tp);
				
				fillPixelPos(tp);
			}
			finally
			{
				releaseLock();
			}
		}
		
		public virtual int indexOfTrackPointFromLast(TrackPoint tp)
		{
			try
			{
				waitForlock();
				return mTrackData.mPoints.lastIndexOf(tp);
			}
			finally
			{
				releaseLock();
			}
		}
		
		public virtual void  insertTrackPointNativ(TrackPoint tp, int idx)
		{
			try
			{
				waitForlock();
				mTrackData.mPoints.insertElementAt(tp, idx);
				fillPixelPos(tp);
			}
			finally
			{
				releaseLock();
			}
		}
		
		/// <summary>
		/// Resets the nearest-point index to -1 on every removal; insertions leave it as it is.
		/// </summary>
		public virtual void  delTrackPointNativ(TrackPoint tp)
		{
			try
			{
				waitForlock();
				mTrackData.mNearestPoint = - 1;
				mTrackData.mPoints.removeElement(tp);
			}
			finally
			{
				releaseLock();
			}
		}
		
		/// <summary>
		/// The pending recording point reports the list size as its index, matching getTrackPoint.
		/// </summary>
		public virtual int idxTrackPoint(TrackPoint tp)
		{
			try
			{
				waitForlock();
				if (tp == mCurrentRecTrackPoint)
				{
					return mTrackData.mPoints.size();
				}
				else
				{
					return mTrackData.mPoints.indexOf(tp);
				}
			}
			finally
			{
				releaseLock();
			}
		}
		
		public virtual void  save(int point_style)
		{
			save(point_style, false);
		}
		
		/// <summary>
		/// A ".pk" name throws before anything else. An empty track deletes its file instead of
		/// writing. ".gpx" names go to the GPX exporter; other names are written in full through
		/// TrackSaveFileIo with mode 3, then requalified and renamed when auto-save is off.
		/// </summary>
		public virtual void  save(int point_style, bool handmade)
		{
			bool gpxSave = StringEx.endsWith(StringEx.toLowerCase(mTrackName), ".gpx");
			
			mPointStyle = point_style;

            if (StringEx.indexOf(mTrackName, ".pk") != -1)
            {
                throw new System.Exception("Touren sind nicht speicherbar!");
            }
            if (getPointCount() >= 1)
			{
                if (gpxSave)
                {
                    new shared.valderen.track.importexport.TrackExporterGpx().saveGPX(this);
                }
                else
                {
                    new Track.TrackSaveFileIo(mTrackName, 3, handmade, this).process();
                    if (!mAutoSave)
                    {
                        loadQualified(false);
                        TrackUtil.renameTrackWithDetail(this, true);
                    }
                }
			}
			else
			{
				FileIo.delete(mTrackName);
			}
		}
		
		public virtual void  saveAppend()
		{
			saveAppendInternal(0);
		}
		
		/// <summary>
		/// Needs more than two points beyond the held-back ones: 3 points while holding back 1
		/// leaves 2, so nothing is written. The write runs asynchronously on the SAVE_TRACK
		/// executor.
		/// </summary>
		public virtual void  saveAppendInternal(int dontSaveLastNPoints)
		{
			
			if (getPointCount() - dontSaveLastNPoints > 2)
			{
				Executor.exec(new Track.TrackAppendFileIo(mTrackName, 3, dontSaveLastNPoints, this), ExecutorId.SAVE_TRACK);
            }
		}
		
		/// <summary>
		/// Stamps the last stored point with the current time in seconds, the unit isHandMade
		/// compares against AUTO_SAVE_INTERVALL_SECONDS, and then queues a full save.
		/// TrackFinishFileIo.finish runs the callback.
		/// </summary>
		public virtual void  saveFinish(java.lang.Runnable call)
		{
			
			if (getPointCount() > 0)
			{
				if (mSaveFinish)
				{
					mSaveFinish = false;
					if (mTrackData.mPoints.size() > 0)
					{
						mTrackData.mPoints.lastElement().mTimeStamp = SystemJava.currentTimeMillis() / 1000;
					}
					Executor.exec(new Track.TrackFinishFileIo(mTrackName, 3, this, call, this), ExecutorId.SAVE_TRACK);
				}
			}
		}
		
		
		/// <summary>
		/// Writes ISO-8859-1 text with CRLF line ends. Mode 3 writes the header and every point.
		/// Other modes hold back dontSaveLastNPoints, and with auto-save on and earlier output they
		/// skip the header and start at the saved positions. Example: 50 points, 20 saved, hold
		/// back 1 writes indices 20 to 48 and sets the position to 49.
		/// </summary>
		public virtual void  save(java.io.OutputStream ostream, int point_style, int dontSaveLastNPoints, bool handmade, int fileMode)
		{
			lock (this)
			{
				if (mPreviewed)
				{
					throw new java.lang.RuntimeException(StringTable.mError_0088);
				}
				
				java.io.OutputStreamWriter writer = new java.io.OutputStreamWriter(ostream, "ISO-8859-1");
				bool saveAll = (3 == fileMode);

				int save_point_count = (saveAll)?mTrackData.mPoints.size():mTrackData.mPoints.size() - dontSaveLastNPoints;
				int singlePointCount = 0;
				int singlePointWaypointsCount = 0;
				if (!saveAll && mAutoSave && mAutoSavePosition > 0)
				{
					// this part handles append of trackpoint data
					singlePointCount = mAutoSavePosition;
					singlePointWaypointsCount = mAutoSavePositionWaypoints;
				}
				else
				{
					TrackData md = this.mTrackData;
						
					if (handmade)
					{
						println(writer, TrackUtil.sectiontype2str(READ_TOP_LEFT));
					}
					else
					{
						println(writer, TrackUtil.sectiontype2str(READ_TOP_LEFT));
					}
					
					println(writer, md.mTopLeft.toStringFormat(READ_TOP_LEFT) + "            ");
					println(writer, md.mBottomRight.toStringFormat(READ_TOP_LEFT) + "            ");
					md.mProperties.save(writer);
					println(writer, "--start--");
				}

				//---PointOutput---
				for (int i = singlePointCount; i < save_point_count; i++)
				{
					TrackPoint point = mTrackData.mPoints.elementAt(i);
					println(writer, point.toStringFormat(point_style));
				}

				int waypoints_count = mTrackData.mWaypoints.size();
				System.Object[] waypointObjects = mTrackData.mWaypoints.getAllElements();
				for (int i = singlePointWaypointsCount; i < waypoints_count; i++)
				{
					TrackPoint point = (TrackPoint) waypointObjects[i];
					// Only waypoints with non-temporary meta info are written, but the saved
					// waypoint position below still advances past all of them.
					if (point.hasMetaInfoNotTemp())
					{
						println(writer, point.toStringFormat(point_style));
					}
				}
				mAutoSavePosition = save_point_count;
				mAutoSavePositionWaypoints = waypoints_count;
				
				writer.flush();
			}
		}
		
		public static void  println(java.io.OutputStreamWriter writer, System.String str)
		{
			writer.write(str, 0, StringEx.Length(str));
			writer.write("\r\n", 0, 2);
		}
		
		
		/// <summary>
		/// Returns false only when the track has no name; load errors are logged and still return
		/// true. load_full marks the track dynamic for the duration of the load and restores the
		/// previous flag afterwards.
		/// </summary>
		public virtual bool load(bool load_full)
		{
			bool success = false;
			if (mTrackName != null)
			{
				try
				{
					bool saveDynamicallyChanged = mDynamicallyChanged;
					
					if (load_full)
					{
						mDynamicallyChanged = true;
					}
					load(mTrackName, false, null, false);
					if (load_full)
					{
						mDynamicallyChanged = saveDynamicallyChanged;
					}
				}
				catch (System.Exception ex)
				{
					ValderenLogger.error("load Track Err:", ex);
				}
				finally
				{
					success = true;
				}
			}
			return success;
		}

        /// <summary>
        /// Internally calls loadInternal(), tries again with encoding_save mode.
        /// </summary>
		public virtual void  load(System.String file_name, bool preview, ITrackLoadFilter filter, bool plainRead)
		{
			try
			{
				// Only a SAXException triggers the retry, and the encoding-safe flag only reaches
				// loadGpx through TrackLoadFileIo.
				loadInternal(file_name, preview, filter, false, plainRead);
            }
			catch (SAXException)
			{
				loadInternal(file_name, preview, filter, true, plainRead);
			}
		}
		
		public virtual void  loadInternal(string file_name, bool preview, ITrackLoadFilter filter, bool encoding_save_mode, bool plainRead)
		{

            bool gpxFile = StringEx.endsWith(StringEx.toLowerCase(file_name), ".gpx");

			// When a counterpart found through the mirror naming contains ".mirror", the track
			// adopts that name and mHasMirror; the FileIo below is still opened on file_name.
			System.String profileFile = FileIo.searchMatch(TrackUtil.getMirrorTrackName(file_name, false));
			if (FileIo.exists(profileFile) && StringEx.contains(profileFile, ".mirror"))
			{
				mTrackName = profileFile;
				mHasMirror = true;
			}
			else
			{
				mTrackName = file_name;
			}
			
			new Track.TrackLoadFileIo(file_name, filter, gpxFile, preview, plainRead, encoding_save_mode, this).process();
			
			// The full-point cluster is rebuilt after every load, whatever the format.
			mTrackData.mPointCluster = new TrackpointCluster(mTrackData.mPoints);
        }
		
		/// <summary>
		/// Reads a type byte, an int count and that many points, appending them without clearing
		/// existing data. A point that fails to parse is logged and the loop continues from
		/// wherever the stream stopped. The auto-save positions are set to the resulting counts.
		/// </summary>
		public virtual void  loadBinary(java.io.InputStream istream)
		{
			lock (this)
			{
				mTrackData.mNearestPoint = - 1;
				java.io.DataInputStream data_istream = null;
				if (istream is java.io.DataInputStream)
				{
					data_istream = (java.io.DataInputStream) istream;
				}
				else
				{
					data_istream = new java.io.DataInputStream(istream);
				}
				
				mTrackData.mType = data_istream.readByte();
				TrackUtil.checkType(mTrackData.mType);
				
				//---PointInput---
				int size = data_istream.readInt();
				for (int i = 0; i < size; i++)
				{
					try
					{
						mTrackData.mPoints.addElement(new TrackPoint(data_istream));
					}
					catch (System.Exception ex)
					{
						ValderenLogger.error(StringTable.mError_0126, ex);
					}
				}
				
				mAutoSavePosition = getTrackPointCount() - 0;
				mAutoSavePositionWaypoints = mTrackData.mWaypoints.size();
			}
		}
		
		/// <summary>
		/// Clears track data and waypoints, then parses. Encoding-safe mode reads the whole stream
		/// in 2048-byte chunks, blanks every byte above 127 and every '&amp;', and starts parsing
		/// at the first byte that was not blanked. Example: bytes 200, 201, '&lt;' become two
		/// spaces and '&lt;', and parsing starts at offset 2. mNativeSize then records the parsed
		/// point count.
		/// </summary>
		public virtual void  loadGpx(java.io.InputStream istream, bool encoding_save_mode)
		{
			lock (this)
			{
				resetTrackData(true);
				
				GpxImporter gpxGe = new GpxImporter();
				
				// Encoding save mode: all non-ASCII characters and '&' are replaced by spaces before parsing.
				if (encoding_save_mode)
				{
					java.io.ByteArrayOutputStream baOutStream = new java.io.ByteArrayOutputStream();
					byte[] buff = new byte[2048];
					while (true)
					{
						int nd = istream.read(buff);
						if (nd <= 0)
							break;
						baOutStream.write(buff, 0, nd);
					}
					int firstGpxPos = - 1;
					byte[] buffFinal = baOutStream.toByteArray();
					for (int i = 0; i < buffFinal.Length; i++)
					{
						byte b = buffFinal[i];
						if (b < 0 || b > 127 || b == '&')
						{
							buffFinal[i] = (byte) ' ';
						}
						else
						{
							if (firstGpxPos < 0)
							{
								firstGpxPos = i;
							}
						}
					}
					
					java.io.ByteArrayInputStream finalFileStream = new java.io.ByteArrayInputStream(buffFinal, firstGpxPos, (buffFinal.Length - firstGpxPos));
					gpxGe.load(this, finalFileStream);
				}
				else
				{
					//initial: Parse data without any encoding save handling
					gpxGe.load(this, istream);
				}
				mTrackData.mNativeSize = mTrackData.mPoints.size();
			}
		}
		
		
		/// <summary>
		/// Rebuilds statistics from the current point list. It checks hand-made status from the
		/// first and last timestamps, optionally clears the graph, captures the point array before
		/// initAddQualifiedPoint(false) resets the qualified state, and then feeds each non-null
		/// point back through addQualifiedPoint. With the add condition and more than one point, it
		/// applies a pending mirror and appends a final (length, altitude) simplification pair.
		/// </summary>
		public virtual void  loadQualified(bool forceLoadTrackInfo)
		{
			object[] points;
			bool add;
			
			if (mTrackData.mPoints.size() > 0)
			{
				TrackPoint tpLoad_first = mTrackData.mPoints.firstElement();
				TrackPoint tpLoad_last = mTrackData.mPoints.lastElement();
				mHandMade = (mHandMade)?mHandMade:isHandMade(tpLoad_first, tpLoad_last);
			}
			
			if (forceLoadTrackInfo)
			{
				mGraph.clear();
			}

            points = mTrackData.mPoints.getAllElements();
			
			add = (mGraph.size() <= 1);
			
			mTrackStatistic.mTrackLength = 0;
			mTrackData.initAddQualifiedPoint(false);
			
			for (int i = 0; i < points.Length; i++)
			{
				TrackPoint tp = (TrackPoint) points[i];
				if (tp != null)
				{
					mTrackData.addQualifiedPoint(tp, false);
				}
			}
			
			if (mTrackData.mPoints.size() > 1 & add == true)
			{
				if (mForceMirror)
				{
					mForceMirror = false;
					mTrackData.mirror();
				}
				TrackPoint tpLast = mTrackData.mPoints.lastElement();
				mTrackData.mSimplifyPoints.addElement(new Tuple2f(mTrackStatistic.mTrackLength, tpLast.getAltitude()));
			}
			
			if (add == true)
			{
				isFilter();
			}
			
			TrackUtil.adjustDistanceWithAltitude(this, add);
		}
		

		/// <summary>
		/// Takes the first track's descriptor and properties. It overwrites the first point of
		/// every source track with a new-track command carrying that track's cached print name,
		/// which mergeTracks fills by calling getPrintName beforehand, and then adds all points in
		/// order through addQualifiedPoint.
		/// </summary>
		public virtual void  loadTracks(Track[] tracks)
		{
			VectorNS<TrackPoint> allTrackPoints = new VectorNS<TrackPoint>();
			mMapDescriptor = tracks[0].mMapDescriptor;
			mTrackData.mProperties = tracks[0].mTrackData.mProperties;
			
			foreach (Track i_track in tracks)
			{
				if (!mHandMade)
				{
					mHandMade = i_track.mHandMade;
				}
				i_track.mTrackData.mPoints.firstElement().mMetaInfo = new TrackPointMetaInfo(new System.String[]{"#CMDNewTrack", i_track.mTrackPrintName});
				allTrackPoints.addAll(i_track.mTrackData.mPoints);
			}


			foreach(TrackPoint trackPoint in allTrackPoints)
			{
				mTrackData.addQualifiedPoint(trackPoint, false);
			}
		}
		
		/// <summary>
		/// Timestamps are compared in seconds. Example: first 1000 and last 1500 differ by 500,
		/// which is under 600, so the track counts as hand-made.
		/// </summary>
		public virtual bool isHandMade(TrackPoint tf, TrackPoint tl)
		{
			return (MathJava.abs(tf.mTimeStamp - tl.mTimeStamp) < Track.AUTO_SAVE_INTERVALL_SECONDS);
		}
		
		/// <summary>
		/// Reads the text format line by line through the section state machine. Each trimmed line
		/// that is empty or starts with ';' is skipped in every state. Point handling depends on
		/// whether a map descriptor is set and on the preview and plainRead flags. Afterwards the
		/// corners, simplification, distances and auto-save positions are updated.
		/// </summary>
		public virtual void  loadString(java.io.InputStream istream, bool preview, ITrackLoadFilter filter, bool plainRead)
		{
			lock (this)
			{
				int read_section = READ_SECTION;
				BufferedReader2 reader = new BufferedReader2(istream);
				string line = null;
				
				int skip_points_counter = 0;
				TrackPoint tpPreviev = null;
				TrackPoint lastAddedPoint = new TrackPoint();
				bool add = (mGraph.size() <= 1);

				if (preview)
				{
					mAllPoints = 0;
				}
				
				if (add)
				{
					mMinAltTrackPoint = lastAddedPoint;
					mMaxAltTrackPoint = lastAddedPoint;
				}
				
				resetTrackData(true);
				mTrackStatistic.mTrackLength = 0;
				mPreviewed = false;

                string handmadeSectionTitle = null;
				// Comment and empty lines are filtered before any state test, which keeps the
				// charAt(line, 0) checks in the helpers from seeing an empty string.
				while ((line = reader.readLine()) != null)
				{
					line = StringEx.trim(line);
					if (!isComment(line))
					{
						switch (read_section)
						{
							
							// Lines before the first '[' line are ignored. The title is normalised
							// through str2sectiontype and sectiontype2str and remembered so
							// repeated headers can be recognised among the points.
							case READ_SECTION: 
								
								//--is section?--
								if (isSectionStart(line))
								{
									handmadeSectionTitle = TrackUtil.sectiontype2str(TrackUtil.str2sectiontype(line));
									read_section = READ_TOP_LEFT;
								}
								break;
							
							// The first '(' line is always consumed as the top-left line; it is
							// rejected, keeping the reset corner, when invalid or when its
							// longitude is exactly 179.0.
							case READ_TOP_LEFT: 
								
								//--point?--
								if (isPoints(line))
								{
									TrackPoint tp = new TrackPoint(line, mTrackName);
									if (tp.isValid() && tp.getLongitude() != 179.0)
									{
										mTrackData.mTopLeft = tp;
									}
									read_section = READ_BOTTOM_RIGHT;
								}
								break;
							
							// Same as top-left with longitude -179.0, and a fresh properties table
							// is started here.
							case READ_BOTTOM_RIGHT: 
								
								//--point?--
								if (isPoints(line))
								{
									TrackPoint tp = new TrackPoint(line, mTrackName);
									if (tp.isValid() && tp.getLongitude() != -179.0)
									{
										mTrackData.mBottomRight = tp;
									}
									mTrackData.mProperties = new MyHashtable();
									
									//->Nächsten Schritt ausführen
									read_section = READ_PROPERTIES;
								}
								break;
							
							// Every line up to "--start--" is handed to setValueString; the
							// hand-made flag comes from the section title containing "handmade".
							case READ_PROPERTIES: 
								
								// is "--start--"?
								if (isPointsStart(line))
								{
									read_section = READ_POINTS;
									mHandMade = (mHandMade)?mHandMade:isPointsStartHandmade(handmadeSectionTitle);
								}
								else
								{
									// else: try tp read properties
									mTrackData.mProperties.setValueString(line);
								}							 
						
								break;
							
							case READ_POINTS: 

								// A repeated section title is skipped together with the next three
								// raw lines, which are read without trimming or comment checks.
								if (handmadeSectionTitle != null && StringEx.startsWith(line, handmadeSectionTitle))
								{
									reader.readLine();
									reader.readLine();
									reader.readLine();
						
								}
								else if (isPoints(line))
								{
									try
									{
										tpPreviev = new TrackPoint(line, mTrackName);
										if (tpPreviev.getMetaInfo() != null && tpPreviev.isNewTrackSeparator())
										{
											tpPreviev.getMetaInfoText();
										}
										
										// Counts every point line that parsed, whichever branch
										// below handles it.
										mTrackData.mNativeSize++;
										
										// With a descriptor set, points are always qualified,
										// whatever the preview and plainRead flags say.
										if (mMapDescriptor != null)
										{
											lastAddedPoint = mTrackData.addQualifiedPoint(tpPreviev, false);
										}
										else
										{
											// Preview thinning: a point is kept when its
											// calDoubleDiv against the last kept point exceeds
											// 1E-4, for the first point, or once 100 points were
											// dropped in a row. After a kept point the next
											// skip_points_counter raw lines are discarded. The
											// counter resets to 1 on a jump above 3E-4 and
											// otherwise grows with each dropped point. Example: 3
											// drops raise it from 1 to 4, and the next kept point
											// skips 4 lines.
											if (preview)
											{
												double mul = lastAddedPoint.calDoubleDiv(tpPreviev);
												
												if (mul > 1E-4 || skip_points_counter == 0 || skip_points_counter >= 100)
												{
													mTrackData.mPoints.addElement(tpPreviev);
													
													mTrackData.mTopLeft.topleft(tpPreviev);
													mTrackData.mBottomRight.bottomright(tpPreviev);
													lastAddedPoint = tpPreviev;
													
													if (mul > 3E-4 || skip_points_counter == 0)
													{
														skip_points_counter = 1;
													}
													
													for (int j = 0; j < skip_points_counter; j++)
													{
														string dummy = reader.readLine();
														if (dummy == null)
														{
															break;
														}
														mAllPoints++;
													}
												}
												else
												{
													skip_points_counter++;
												}
												mAllPoints++;
												mPreviewed = true;
											}
											else if (plainRead)
											{
												// Points whose meta info is not a command go to the
												// waypoints; all others go straight into the point
												// list without qualification.
												if (tpPreviev.hasMetaInfoNoCommand())
												{
													mTrackData.mWaypoints.addElement(tpPreviev);
												}
												else
												{
													mTrackData.mPoints.addElement(tpPreviev);
												}
											}
											else
											{
												lastAddedPoint = mTrackData.addQualifiedPoint(tpPreviev, false);
											}
											mMinimized = false;
										}
									}
									catch (System.Exception ex)
									{
										// Parse errors abort a preview load but are only logged
										// during a full load, which continues with the next line.
										if (preview)
										{
											throw ex;
										}
										ValderenLogger.error(StringTable.mError_0127, ex);

									}
								}
								break;
							}
					}
				}
				// With more than one point, a pending mirror is applied. Hand-made status is
				// checked only in preview, and the simplification pair is appended only in a full
				// load.
				if (mTrackData.mPoints.size() > 1)
				{
					if (mForceMirror)
					{
						mForceMirror = false;
						mTrackData.mirror();
					}
					TrackPoint tpLoad_first = mTrackData.mPoints.firstElement();
					TrackPoint tpLoad_last = mTrackData.mPoints.lastElement();
					if (preview && mAllPoints > 1 && mTrackData.mPoints.size() > 0)
					{
						mHandMade = (mHandMade)?mHandMade:isHandMade(tpLoad_first, tpLoad_last);
					}
					if (!preview)
					{
						mTrackData.mSimplifyPoints.addElement(new Tuple2f(mTrackStatistic.mTrackLength, tpLoad_last.getAltitude()));
					}
				}
				else if (preview && tpPreviev != null && !tpPreviev.Equals(lastAddedPoint))
				{
					mTrackData.mPoints.addElement(tpPreviev);
					mTrackData.mTopLeft.topleft(tpPreviev);
					mTrackData.mBottomRight.bottomright(tpPreviev);
				}
				
				if (add == true)
				{
					TrackUtil.simplifyPoints(this);
				}
				
				// A negative altitude gain is clamped to zero, and in that case the distance
				// adjustment is skipped.
				if (mTrackStatistic.mAltitudeGain < 0)
				{
					mTrackStatistic.mAltitudeGain = 0;
				}
				else
				{
					TrackUtil.adjustDistanceWithAltitude(this, add);
				}
				
				// A reference comparison: when the last parsed point is not the object recorded as
				// last added, it gets a pixel position, is appended unless it carries
				// non-temporary meta info, and receives the current track length.
				if (tpPreviev != null && tpPreviev != lastAddedPoint)
				{
					fillPixelPos(tpPreviev);
					if (!tpPreviev.hasMetaInfoNotTemp())
					{
						mTrackData.mPoints.addElement(tpPreviev);
					}
					tpPreviev.mTrackAltLength = (int) mTrackStatistic.mTrackLength;
				}
				
				if (mMapDescriptor != null)
				{
					fillPixelPos(mTrackData.mTopLeft);
					fillPixelPos(mTrackData.mBottomRight);
				}
				
				mAutoSavePosition = getTrackPointCount();
				mAutoSavePositionWaypoints = mTrackData.mWaypoints.size();
			}
		}
		
		/// <summary>
		/// The flag decides whether initAddQualifiedPoint also resets the waypoints. The native
		/// count and the full-point cluster are always cleared.
		/// </summary>
		public virtual void  resetTrackData(bool withWaypoints)
		{
			mTrackData.initAddQualifiedPoint(withWaypoints);
			mTrackData.mNativeSize = 0;
			mTrackData.mPointCluster = null;
		}
		

		public virtual bool isSectionStart(System.String line)
		{
			return (StringEx.charAt(line, 0) == '[');
		}
		
		public virtual bool isComment(System.String line)
		{
			return (StringEx.Length(line) == 0 || StringEx.charAt(line, 0) == ';');
		}
		
		public virtual bool isPointsStart(System.String line)
		{
			return StringEx.startsWith(line, "--start--");
		}
		
		public virtual bool isPointsStartHandmade(System.String line)
		{
			return StringEx.contains(line, "handmade");
		}
		
		public virtual bool isPoints(System.String line)
		{
			return (StringEx.charAt(line, 0) == '(');
		}
		
		public virtual bool isPointsEnd(System.String line)
		{
			return StringEx.startsWith(line, "--end--");
		}
		
		public virtual bool isPreviewed()
		{
			return (mPreviewed);
		}

        #region .. Binary-Ende Methods ..
		/// <summary>
		/// Each entry packs x in the low 18 bits, scaled by 4, and y in the bits above, shifted
		/// arithmetically. Example: (5 &lt;&lt; 18) | 100 gives x = 400 and y = 5. The result
		/// interleaves x and y, and every entry must be a java.lang.Integer.
		/// </summary>
		public virtual int[] getXYGraph()
		{
			int size = mGraph.size();
			int[] graph_int = new int[size * 2];
			// je 2 int = x und y
			
			int x;
			int y;
			int d;
			int i = 0;
			int j = 0;
			while (i < size)
			{
				d = ((java.lang.Integer) mGraph.elementAt(i)).intValue();
				
				x = (d & 0x0003ffff) * 4; // Grenze 2^18
				y = (d >> 18);
				graph_int[j] = x;
				graph_int[j + 1] = y;
				i++;
				j += 2;
			}
			return graph_int;
		}
		
		public virtual void  fillPixelPos(TrackPoint tp)
		{
            TrackUtil.fillPixelPos(tp, mMapDescriptor, mPixel_pos);
		}

        /// <summary>
        /// Appends the track to its file if force_save is set or if both AUTO_SAVE_INTERVALL_POINTS points and AUTO_SAVE_INTERVALL_SECONDS seconds are exceeded.
        /// </summary>
		public virtual void  processAutoSave(bool force_save)
		{
			bool checkForSave = false;
			mAutoSavePointCount++;
		    
			if (mAutoSaveTimeStamp == 0)
			{
				mAutoSaveTimeStamp = SystemJava.currentTimeMillis();
			}
			try
			{
				if (((int) (SystemJava.currentTimeMillis() - mAutoSaveTimeStamp) / 1000) > AUTO_SAVE_INTERVALL_SECONDS &&
                    mAutoSavePointCount > AUTO_SAVE_INTERVALL_POINTS)
				{
					checkForSave = true;
				}
				
				if ((force_save || checkForSave) && mTrackName != null && StringEx.Length(StringEx.trim(mTrackName)) > 0)
				{
					saveAppendInternal(1);
					mAutoSavePointCount = 0;
					mAutoSaveTimeStamp = SystemJava.currentTimeMillis();
				}
			}
			catch (System.Exception ex)
			{
				ValderenLogger.error(StringTable.mError_0091 + ex);
			}
		}
		
		public virtual TrackPosition getNearestTrackPosition(Coordinate c)
		{
			NearestTrackPositionInfo npos = mTrackNavigation.calcCurrentNearestTrackPosition(c, LocationSourceSlot.Map);
			if (npos != null)
			{
				return (npos.getPosNoPenalties());
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// A position found by the double-index search over the nearest ranges is returned without
		/// touching mCurrentDisplIdx; only the fallback interpolation updates it, through a
		/// one-element out array.
		/// </summary>
		public virtual Coordinate getNearestPointInterpolated(Coordinate c)
		{
			NearestTrackPositionInfo npos = TrackNavigationUtil.getNearestPointDoubleIndex(c, getSmartTrackPointsWithRanges(c));

			if (npos != null)
			{
				return (npos.getPosNoPenalties().getTrackPointCoordinate());
			}
			
			int[] idx = new int[1];
			Coordinate tbc;

			tbc = TrackUtil.getNearestPointInterpolated(c, getSmartTrackPoints(), idx);
			mCurrentDisplIdx = idx[0];
			return (tbc);
		}
		
		public virtual int getNearestDisplPoint()
		{
			return mCurrentDisplIdx;
		}
		
		public virtual void  setCurrentDisplIdx(bool iv, int i)
		{
			mCurrentDisplIdx = i;
			mInvDir = iv;
		}
		
		/// <summary>
		/// Samples only the middle point, e.g. index 4 of 9, which can be the pending recording
		/// point; its altitude must exceed 0.1.
		/// </summary>
		public virtual bool containsAltitudeInfo()
		{
			int size = getTrackPointCount();
			if (size > 0)
			{
				float alt = getTrackPoint(size / 2).getAltitude();
				return (alt != - 1 && alt > 0.1);
			}
			else
			{
				return (false);
			}
		}
		
		/// <summary>
		/// Full write in mode 3, with nothing held back and no hand-made header flag.
		/// </summary>
		public virtual void  save(java.io.OutputStream ostream, int point_style)
		{
			save(ostream, point_style, 0, false, 3);
		}
        #endregion .. Binary-Ende Methods ..
		
		/// <summary>
		/// Checks only the first point's timestamp.
		/// </summary>
		public virtual bool containsTimestampInfo()
		{
			return getTrackPointCount() > 0 && getTrackPoint(0).getTimeStamp() != 0;
		}
		
		/// <summary>
		/// Requires a map descriptor; c is converted to pixel coordinates before the segment test.
		/// </summary>
		public virtual bool isPointNearLineSegent(Coordinate c, TrackPoint t1, TrackPoint t2)
		{
			int[] mc = mMapDescriptor.toXyPoint(c, null);
			return TrackUtil.isPointNearLineSegent(mc[0], mc[1], t1, t2);
		}
		

		
		/// <summary>
		/// Delegates to the track data; GetHashCode forwards here so both hash methods agree.
		/// </summary>
		public override int hashCode()
		{
			if (this.mTrackData != null)
			{
				return this.mTrackData.hashCode();
			}
			else
			{
				return 0;
			}
		}

        public override int GetHashCode()
        {
            return hashCode();
        }
		
		public virtual bool hasAltRange()
		{
			return (mMinAltTrackPoint != null && mMaxAltTrackPoint != null);
		}
		
		/// <summary>
		/// Throws for an unnamed track. Unlike getPath, the trailing slash is dropped: "/a/b/t.trk"
		/// gives "/a/b".
		/// </summary>
		public virtual System.String getDirectory()
		{
			System.String ret = this.getName();
			if (ret == null)
			{
				throw new System.Exception("Track.getDirectory() must not be called for tracks without a name url!");
			}
			return StringEx.substring(ret, 0, StringEx.lastIndexOf(ret, '/'));
		}
		
		/// <summary>
		/// Passes every point to the current corners' topleft and bottomright without resetting
		/// them first; pixel positions are not refreshed.
		/// </summary>
		public virtual void  updateBoundingBox()
		{
			int size = mTrackData.mPoints.size();
			object[] pt = mTrackData.mPoints.getAllElements();
			
			for (int j = 0; j < size; j++)
			{
				TrackPoint tp_new = (TrackPoint) pt[j];
				
				mTrackData.mTopLeft.topleft(tp_new);
				mTrackData.mBottomRight.bottomright(tp_new);
			}
		}
		
		/// <summary>
		/// The first call sets the pause total to the gap between creation and the last stored
		/// point, both in seconds. Example: created at 1,000,000 ms and last point at 900 s gives
		/// 100 s, or 0 with no points. A pending pause then adds its length, e.g. paused at 50,000
		/// ms and resumed at 80,000 ms adds 30 s.
		/// </summary>
		public virtual void  notifyStartRecording()
		{
			if (mRecordingPausedDurationSeconds < 0)
			{
			    // set the recoding pause duration from the last track point's timestamp (when saving a track)
				if (mTrackData.mPoints.size() > 0)
				{
                    TrackPoint lastTp = mTrackData.mPoints.lastElement();
					mRecordingPausedDurationSeconds = (mTrackCreationTimeStamp / 1000) - lastTp.mTimeStamp;
				}
				else
				{
					mRecordingPausedDurationSeconds = 0;
				}
			}
			if (mRecordingPausedTimeStamp > 0)
			{
				mRecordingPausedDurationSeconds += (SystemJava.currentTimeMillis() - mRecordingPausedTimeStamp) / 1000;
			}
			
			mIsRecordingTrack = true;
			mRecordingPausedTimeStamp = 0;
		}
		

		/// <summary>
		/// Calling it again during a pause restarts the pause time, so the earlier part of that
		/// pause is not counted.
		/// </summary>
		public virtual void  notifyPauseRecording()
		{
			mRecordingPausedTimeStamp = SystemJava.currentTimeMillis();
		}
		
		public virtual bool isRecordingPaused()
		{
			return (mRecordingPausedTimeStamp > 0);
		}
		
		public virtual void  notifyStopRecording()
		{
			mIsRecordingTrack = false;
		}
		
		public virtual bool isRecordingTrack()
		{
			return mIsRecordingTrack;
		}
		
		public virtual long getRecordingStartTimeStamp()
		{
			return mTrackCreationTimeStamp;
		}
		
		public virtual long getRecordingPauseDurationSeconds()
		{
			return mRecordingPausedDurationSeconds;
		}
		
		public virtual long getRecordingPausedTimeStamp()
		{
			return mRecordingPausedTimeStamp;
		}
		
		/// <summary>
		/// An existing track POI is deleted and then re-added as a new waypoint at the end of the
		/// list.
		/// </summary>
		public virtual void  addOrUpdatePoi(Poi poi)
		{
			if (poi is TrackPoi)
			{
				((TrackPoi) poi).delete();
			}
			getWayPoints().addElement(convertPoi2Trackpoint(poi));
		}
		
		/// <summary>
		/// Start/end POIs are added only when requested and the track is not dynamic. A waypoint
		/// POI passes when it shows always, when there is no category filter, or when its category
		/// is listed. Waypoint POIs are read-only unless the track is editable or dynamic.
		/// </summary>
		public virtual void  getPois(PoiCollection retPois, bool addStartEnd, VectorNS<java.lang.Integer> categories)
		{
			if (addStartEnd && !mDynamicallyChanged)
			{
				requestInsertStartEndPoints(retPois);
			}
			
			foreach (object wayPointObject in getWayPoints())
			{
				TrackPoint tp = (TrackPoint)wayPointObject;
				Poi poi = TrackPoi.convertTrackpoint2Poi(this, tp);
				if (poi != null){
				if (poi.showAlways() || categories == null || categories.contains(poi.getCategory()))
					{
						poi.setReadOnly(!mEditable && !mDynamicallyChanged);
						retPois.addPoi(poi);
					}
				}
			}
		}
		
		/// <summary>
		/// Start/end POIs are included only for tracks that are not editable.
		/// </summary>
		public virtual void  getPois(PoiCollection retPois, VectorNS<java.lang.Integer> categories)
		{
			getPois(retPois, (!mEditable), categories);
		}
		
		/// <summary>
		/// Needs at least two segment start/end points and two track points. A "doc" property is
		/// resolved against the track's directory, e.g. name "/t/a.trk" and doc "info.html" give
		/// "/t/info.html", and only the first POI receives it along with the start name. All these
		/// POIs are read-only.
		/// </summary>
		public virtual void  requestInsertStartEndPoints(PoiCollection retPois)
		{
			System.Object[] tpPoints = mTrackData.mSegmentStartEndPoints.getAllElements();
			int size = mTrackData.mSegmentStartEndPoints.size();
			if (size > 1 && mTrackData.mPoints.size() > 1)
			{
				TrackPoint tpFirst = (TrackPoint) tpPoints[0];
				System.String docName = null;
				if (getProperties() != null)
				{
					docName = getProperties().getString("doc");
					if (docName != null && StringEx.Length(docName) > 0)
					{
						System.String dirName = getName();
						dirName = StringEx.substring(dirName, 0, StringEx.lastIndexOf(dirName, '/'));
						docName = StringHelper.ensureSlashAtTheEnd(dirName) + docName;
					}
				}
				
				for (int i = 0; i < size; i++)
				{
					TrackPoint tp = (TrackPoint) tpPoints[i];
					Poi poiTrackPoint = TrackPoi.convertTrackpoint2Poi(this, tp);
					if (poiTrackPoint != null)
					{
						if (i == 0 && docName != null && StringEx.Length(docName) > 0)
						{
							poiTrackPoint.setDocumentUrl(docName);
							poiTrackPoint.setName(StringTable.mNavStartTour);
						}
						poiTrackPoint.setReadOnly(true);
						retPois.addPoi(poiTrackPoint);
					}
				}
			}
		}
		
		
		/// <summary>
		/// Meta info fields are an empty first entry, the POI name, its category as text and its
		/// properties text.
		/// </summary>
		public static TrackPoint convertPoi2Trackpoint(Poi poi)
		{
			TrackPoint tp = new TrackPoint(poi.getPosition().getCoordinate(), "", "");
			System.String propText = poi.getProperties().ToString();
			System.String[] metaInfoStrs = new System.String[]{"", poi.getName(), java.lang.StringJava.valueOf(poi.getCategory()), propText};
			TrackPointMetaInfo meta = new TrackPointMetaInfo(metaInfoStrs, metaInfoStrs.Length, 0);
			tp.setMetaInfo(meta);
			return tp;
		}
		
		
		/// <summary>
		/// Uses the first point, which is the pending recording point when the list is empty.
		/// </summary>
		public virtual System.String getPrintStartTime()
		{
			if (getTrackPointCount() > 0)
			{
				return DateHelper.date2string(new java.util.Date(getTrackPoint(0).getTimeStamp()));
			}
			else
			{
				return null;
			}
		}
		
		public virtual System.String getPrintEndTime()
		{
			if (getTrackPointCount() > 0)
			{
				return DateHelper.date2string(new java.util.Date(getTrackPoint(getTrackPointCount() - 1).getTimeStamp()));
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Builds the same POI list getPois would return and reports whether any has the general
		/// nav-point category.
		/// </summary>
		public virtual bool hasNavPois()
		{
            PoiCollection poiCollection = new PoiCollection();
			getPois(poiCollection, null);
			VectorNS<Poi> navPois = poiCollection.getPois();
            for (int i = 0; i < navPois.size(); i++)
			{
                if (navPois.elementAt(i).getCategory() == OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory())
				{
					return (true);
				}
			}
			return false;
		}
		
		public virtual void  onHeartRateStateChanged(int state, System.String errorInfo)
		{
			
		}
		
		/// <summary>
		/// Only the latest sample is kept; earlier ones are overwritten.
		/// </summary>
		public virtual void  onHeartRateSampleReceived(long estTimestamp, int heartRate)
		{
			lastHeartRateMeasurement = new HeartRateMeasurement(heartRate, estTimestamp);
		}

		public virtual void  onHeartRateAddingChoice(IHeartRateChoice choice, bool isLast)
		{
		}

		/// <summary>
		/// Only the first waypoint is considered. It is returned when it lies in md (or md is null)
		/// and its category is the general destination point.
		/// </summary>
		public virtual TrackPoint getDestinationPoint(System.String destinationPointText, IMapDescriptor md)
		{
			TrackPoint tp = getWayPoint(0);
			if (tp != null)
			{
			    if (md == null || md.containsLocation(tp))
			    {
			        if (tp.getMetaInfo() != null && tp.getMetaInfo().getCategory() == OsmCategories.getInstance().GENERAL_DESTPOINT.getCategory())
			        {
			            return tp;
			        }
			    }
			}
			return null;
		}

		/// <summary>
		/// File callback for a full synchronous save; the mode given to the base class reaches save
		/// as fileMode.
		/// </summary>
		public class TrackSaveFileIo : FileIo
		{
			private bool handmade;
			private Track mTrack;

			public TrackSaveFileIo(string path, int mode, bool handmade, Track track) : base(path, mode)
			{
				this.handmade = handmade;
				this.mTrack = track;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				mTrack.save(ostream, mTrack.mPointStyle, 0, handmade, mMode);
			}
		}

		/// <summary>
		/// File callback queued by saveAppendInternal; it holds back the given number of newest
		/// points.
		/// </summary>
		public class TrackAppendFileIo : FileIo
		{
			private int dontSaveLastNPoints;
			private Track mTrack;

			public TrackAppendFileIo(string path, int mode, int dontSaveLastNPoints, Track track) : base(path, mode)
			{
				this.dontSaveLastNPoints = dontSaveLastNPoints;
				this.mTrack = track;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				mTrack.save(ostream, mTrack.mPointStyle, dontSaveLastNPoints, false, mMode);
			}
		}

		/// <summary>
		/// In saveFinish, track and owner are the same object. finish requalifies and renames only
		/// when the length statistic is zero and auto-save is off, re-arms mSaveFinish only for
		/// zero length, and always runs the callback if one is given.
		/// </summary>
		public class TrackFinishFileIo : FileIo
		{
			private Track track;
			private java.lang.Runnable call;
			private Track mOwner;

			public TrackFinishFileIo(string path, int mode, Track track, java.lang.Runnable call, Track owner) : base(path, mode)
			{
				this.track = track;
				this.call = call;
				this.mOwner = owner;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				mOwner.save(ostream, mOwner.mPointStyle, 0, false, mMode);
			}

			public override void finish()
			{
				if (this.track.mTrackStatistic.mTrackLength == 0)
				{
					if (!mOwner.mAutoSave)
					{
						try
						{
							mOwner.loadQualified(false);
						}
						catch (System.Exception ex)
						{
							ExceptionEx.printStackTrace(ex);
						}
						TrackUtil.renameTrackWithDetail(this.track, true);
					}
					mOwner.mSaveFinish = true;
				}
				if (call != null)
				{
					call.run();
				}
			}
		}

		public class TrackLoadFileIo : FileIo
		{
			private ITrackLoadFilter filter;
			private bool gpxFile;
			private bool preview;
			private bool plainRead;
			private bool encoding_save_mode;
			private Track mTrack;

			public TrackLoadFileIo(string path, ITrackLoadFilter filter, bool gpxFile, bool preview, bool plainRead, bool encoding_save_mode, Track track) : base(path)
			{
				this.filter = filter;
				this.gpxFile = gpxFile;
				this.preview = preview;
				this.plainRead = plainRead;
				this.encoding_save_mode = encoding_save_mode;
				this.mTrack = track;
			}

			/// <summary>
			/// GPX preview loads the raw points. A full GPX load reparses only when nothing was
			/// loaded natively or the native count exceeds the current points, and then always
			/// requalifies. Text files go to loadString.
			/// </summary>
			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				if (gpxFile)
				{
					if (preview)
					{
						mTrack.loadGpx(istream, encoding_save_mode);
					}
					else
					{
						if (mTrack.mTrackData.mNativeSize > mTrack.mTrackData.mPoints.size() || mTrack.mTrackData.mNativeSize == 0)
						{
							mTrack.loadGpx(istream, encoding_save_mode);
						}
						mTrack.loadQualified(false);
					}
				}
				else
				{
					mTrack.loadString(istream, preview, this.filter, plainRead);
				}
			}
		}
	}
}
