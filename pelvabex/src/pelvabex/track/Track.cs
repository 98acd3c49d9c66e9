/*
 * Holds a track's points, waypoints and map projection in a TrackData and TrackStatistic, records
 * live location fixes, and reads and writes tracks as text, GPX or a binary stream. Constructors
 * call initMembers and then either add one point or load a file, through load, loadInternal and
 * LoadTrackFileIo.process, into loadString or loadGpx. Recording runs locationUpdated, then
 * addTrackPoint and addTrackPointInternal, which may start a segment and trigger processAutoSave,
 * saveAppendInternal, AppendTrackFileIo and finally save(OutputStream…). Loaders and savers share
 * mAutoSavePosition, the index where an appending save resumes. When mDynamicallyChanged is set,
 * point access is bracketed by waitForlock and releaseLock on SEM.
 */
namespace pelvabex.track {
	using System;
    using pelvabex.gui;
	using pelvabex.util;
	using pelvabex.lang;
	using pelvabex.io;
	using pelvabex.location;
	using pelvabex.map;
	using pelvabex.gps;
    using java.lang;
    using java.io;
	/// <summary>
	/// Implements ILocationListener so that a location provider can push fixes into
	/// locationUpdated, which turns them into recorded points.
	/// </summary>
	public class Track : ObjectJava,ILocationListener{
        /// <summary>
        /// States of the line parser in loadString, in the order the text file is laid out: section
        /// header, top-left corner, bottom-right corner, property lines, then point lines.
        /// </summary>
        public const int READ_SECTION = 1;
        public const int READ_TOP_LEFT = 2;
        public const int READ_BOTTOM_RIGHT = 3;
        public const int READ_PROPERTIES = 4;
        public const int READ_POINTS = 5;
        /// <summary>
        /// Values for the dontSaveLastNPoints argument; processAutoSave passes SKIP_LAST_POINT, so
        /// the newest point stays unwritten until the next append or full save.
        /// </summary>
        public const int SAVE_ALL_POINTS	= 0;
        public const int SKIP_LAST_POINT	= 1;
        /// <summary>
        /// processAutoSave saves only when both limits are exceeded: more than 600 seconds since
        /// the last save and more than 20 points added.
        /// </summary>
        public const int AUTO_SAVE_INTERVALL_SECONDS	= 600;
		public const int AUTO_SAVE_INTERVALL_POINTS	= 20;
        /// <summary>
        /// Property keys looked up through PropertyManagerMe; the meters interval, error speed,
        /// auto track length and auto track mode keys are the ones read in this class.
        /// </summary>
        public const string PROPERTY_RECORD_INTERVALL_SECONDS = "record intervall seconds";
        public const string PROPERTY_RECORD_INTERVALL_METERS = "record intervall meters";
        public const string PROPERTY_AUTO_SAVE_INTERVALL_POINTS = "auto save points";
        public const string PROPERTY_AUTO_TRACK_LENGTH_POINTS = "auto track length";
        public const string PROPERTY_USE_TRACK_FILTER = "use filter";
        public const string PROPERTY_USE_NEW_TRACK_AT_START = "new track at start";
        public const string PROPERTY_AUTO_TRACK_MODE = "auto track mode";
        /// <summary>
        /// Values of the auto track mode property; getAutoSpurTrack returns null for OFF and builds
        /// a track for either of the other two.
        /// </summary>
        public const int PROPERTY_AUTO_TRACK_MODE_OFF = 0;
        public const int PROPERTY_AUTO_TRACK_MODE_NOT_WHEN_TRACK = 1;
        public const int PROPERTY_AUTO_TRACK_MODE_ALWAYS = 2;
        public const string PROPERTY_TRACK_ERR_SPEED = "trk.error_speed";
        public const int TYPE_UNDEF = 0;
        public const int TYPE_POINTS = 1;
        public const int TYPE_TRACK = 2;
        /// <summary>
        /// Stream formats for the stream constructor; STRING and GPX pick their own loaders, and
        /// any other value, BINARY included, goes to loadBinary.
        /// </summary>
        public const int FORMAT_BINARY = 1;
        public const int FORMAT_STRING = 2;
        public const int FORMAT_GPX = 3;
		/// <summary>
		/// Milliseconds at construction; the first recorded point receives it in seconds, and
		/// notifyStartRecording measures the initial pause from it.
		/// </summary>
		public long mTrackCreationTimeStamp;
		public pelvabex.location.Coordinate mCurrentLengthCoordinate;
		public TrackPoint mCurrentViewTrackPoint;
		public TrackPoint mMinAltTrackPoint;
		public TrackPoint mMaxAltTrackPoint;
		/// <summary>
		/// Packed x/y entries decoded by getXYGraph; a size of one or less counts as an empty
		/// graph, which makes loadString and loadQualified rebuild the simplified points.
		/// </summary>
		public pelvabex.util.VectorNS mGraph;
		/// <summary>
		/// mDynamicallyChanged turns on SEM locking, mPreviewed makes save refuse to write,
		/// mHandMade stays true once set, and mEditable makes getSmartTrackPoints return the full
		/// point list.
		/// </summary>
		public int mTypeIdx;
		public bool mDynamicallyChanged,
				mMinimized,
				mPreviewed,
				mNeedLic,
				mHandMade,
				mEditable,
				mHasMapDescriptorChanged;
		public TrackData mTrackData;
		public TrackStatistic mTrackStatistic;
		public MapDescriptor mMapDescriptor;
		public string mTrackName;
		public string mTrackPrintName;
		/// <summary>
		/// Keeps saveFinish from queuing a second finish job; FinishTrackFileIo.finish sets it back
		/// to true only when the track length is zero.
		/// </summary>
		public bool mSaveFinish;
		public pelvabex.location.Coordinate mCurCoordinate;
		public TrackPoint mCurrentLengthTrackPoint;
		/// <summary>
		/// The latest fix, held outside mPoints; getTrackPointCount counts it as one more point and
		/// getTrackPoint returns it for any index past the list.
		/// </summary>
		public TrackPoint mCurrentRecTrackPoint;
		public TrackPoint mDirectionPoint;
		public int mTrackLengthLastItemNr;
		public bool mMinimizedAllowed;
		/// <summary>
		/// Starts at double.MaxValue so the first map descriptor always counts as finer;
		/// setMapDescriptor lowers it as finer maps arrive.
		/// </summary>
		public double mMinPixelMeterFactor;
		/// <summary>
		/// Countdown set to 10 by a soft startSegment; addTrackPointInternal decrements it for each
		/// nearby point until a distant point or zero ends the check.
		/// </summary>
		public int mNewSegment;
		/// <summary>
		/// Set by a forced startSegment; the next added point gets the new-segment command meta
		/// info without any distance check.
		/// </summary>
		public bool mForceNewSegment;
		public int mCurrentDisplIdx;
		/// <summary>
		/// Index of the first point (and waypoint) not yet written; each save and each load resets
		/// it to the current count, and an appending save starts there.
		/// </summary>
		public int mAutoSavePosition;
		public int mAutoSavePositionWaypoints;
		/// <summary>
		/// Points added and start time of the current auto-save interval, both reset after each
		/// auto-save.
		/// </summary>
		public int mAutoSavePointCount;
		public long mAutoSaveTimeStamp;
		/// <summary>
		/// Point lines seen during a preview read, including those skipped by sampling.
		/// </summary>
		public int mAllPoints;
		/// <summary>
		/// When greater than zero, caps the track: addTrackPointInternal removes points from the
		/// front until there is room, and isSpurTrack reports true.
		/// </summary>
		public int mMaxPoints;
		/// <summary>
		/// Format code passed to toStringFormat when writing points; save(int…) overwrites it
		/// before the write job runs.
		/// </summary>
		public int mPointStyle;
		public bool mAutoSave;
		public bool mFilter;
		public bool mInvDir;
		/// <summary>
		/// Latched once a fix with at least 3 satellites arrives; from then on fixes with fewer
		/// satellites are dropped.
		/// </summary>
		public bool mHasSatellites;
		/// <summary>
		/// mHasMirror tells whether mTrackName points at the mirrored file; mForceMirror asks the
		/// next full load to reverse the points once.
		/// </summary>
		public bool mHasMirror;
		public bool mForceMirror;
		public int counter;
		/// <summary>
		/// Last coordinate that was added as a point; null makes the next accepted fix count
		/// regardless of distance.
		/// </summary>
		public Coordinate mLastPosition;
		/// <summary>
		/// Minimum whole meters between recorded fixes; defaults to 10 and is overridden by the
		/// meters property in the (bool, string) constructor.
		/// </summary>
		public int mDistanceUpdateIntervall;
		public int mSpeedErr;
		/// <summary>
		/// Scratch buffer reused by every fillPixelPos call.
		/// </summary>
		public int[] mPixel_pos;
		/// <summary>
		/// Millisecond time of the current pause, 0 when not paused.
		/// </summary>
		public long mRecordingPausedTimeStamp;
		/// <summary>
		/// Accumulated pause in seconds; -1 means notifyStartRecording has not run yet.
		/// </summary>
		public long mRecordingPausedDurationSeconds;
		public bool mIsRecordingTrack;
		/// <summary>
		/// Defaults shared by all constructors; those chaining to this(false, null) get them
		/// through that constructor.
		/// </summary>
		void initMembers(){
			mTrackCreationTimeStamp = SystemJava.currentTimeMillis();
			mGraph = new VectorNS( );
			mTypeIdx = -1;
			mTrackData = new TrackData(this);
			mTrackStatistic = new TrackStatistic(this);
			mMapDescriptor = null;
			mTrackName = null;
			mTrackPrintName = null;
			mSaveFinish = true;
			mTrackLengthLastItemNr = 1;
			mMinimizedAllowed = true;
			mMinPixelMeterFactor = double.MaxValue;
			mPointStyle = 4;
			mDistanceUpdateIntervall = 10; //min distance between 2 trackpoints
			mSpeedErr = 50;
			mPixel_pos = new int[2];
			mRecordingPausedDurationSeconds = -1;
		}
		/// <summary>
		/// Loading lock, taken only when the track is dynamically changed.
		/// </summary>
		public Lock SEM = new Lock( );
		/// <summary>
		/// Starts an empty track with an empty property table; if the meters property can't be
		/// read, the default of 10 meters stays.
		/// </summary>
		public Track( bool dynamic, string track_name ) {
			initMembers();
			mDynamicallyChanged = dynamic;
			mTrackData.mProperties = new MyHashtable( );
			mTrackName = track_name;
			try{
				this.mDistanceUpdateIntervall = PropertyManagerMe.getInstance().getPropertyInt(Track.PROPERTY_RECORD_INTERVALL_METERS);
			}catch(Exception ){
			}
		}

        /// <summary>
        /// A single-point track built without filtering; mTrackName is null, so the point carries
        /// no track path.
        /// </summary>
        public Track( Coordinate coordinate_pt ) : this(false,(string)null) {
			  this.addTrackPoint( coordinate_pt, null, false );  		
		}

		public Track( Coordinate coordinate_pt, string metaInfo ): this(false,(string)null)  {
			this.addTrackPoint( coordinate_pt, metaInfo, false );	
		}

		public Track( bool dynamic, int format, java.io.InputStream istream, bool preview ): this(		dynamic,
				 format, istream, preview, null)  {
				
		}

		/// <summary>
		/// Loads from a stream rather than a file, so mTrackName stays null. A descriptor given
		/// here seeds mMinPixelMeterFactor and makes loadString qualify and project each point as
		/// it is read.
		/// </summary>
		public Track( bool dynamic,
				int format, java.io.InputStream istream, bool preview, MapDescriptor desc ){
				initMembers();
			
			mMapDescriptor = desc;		
			try{
				this.mSpeedErr = PropertyManagerMe.getInstance().getPropertyInt(Track.PROPERTY_TRACK_ERR_SPEED);
			}catch(Exception ){
			}

			if(mMapDescriptor != null){
				this.mMinPixelMeterFactor = mMapDescriptor.getDetail().mPixelMeterFactor;
			}

			mDynamicallyChanged = dynamic;
			// GPX is always read with encoding_save_mode true here, so bytes above 127 and '&' are
			// blanked before parsing.
			if ( format == FORMAT_STRING ) {
				this.loadString( istream, preview, null, false );
			} else if(format==FORMAT_GPX){
				this.loadGpx(istream,true);
			} else {
				this.loadBinary( istream );
			}
		}

		/// <summary>
		/// Loads a named file, in preview or full form, with the error speed taken from properties
		/// when available.
		/// </summary>
		public Track( bool dynamic, string file_name, bool preview ) {
			initMembers();
			mDynamicallyChanged = dynamic;
			try{
				mSpeedErr = PropertyManagerMe.getInstance().getPropertyInt(Track.PROPERTY_TRACK_ERR_SPEED);
			}catch(Exception ){
			}
			this.load( file_name, preview, null, false );
			// Any name containing ".pk" sets mNeedLic, and save later refuses to write such names.
			if ( file_name != null && file_name.IndexOf(".pk", StringComparison.Ordinal) != -1 ) {
				mNeedLic = true;
			}
		}

        public Track(string file_name) : this(file_name, false) { }

        /// <summary>
        /// Runs two passes over the same file: a preview pass and then a full pass. Each pass
        /// repeats the mirror-name lookup in loadInternal, and the second pass re-parses every
        /// line.
        /// </summary>
        public Track(string file_name, bool plainRead) {
			initMembers();
			try{
				mSpeedErr = PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_TRACK_ERR_SPEED);
			}catch(Exception ){
			}
			this.load( file_name, true, null, plainRead );// get metaInfo            
            this.load( file_name, false, null, plainRead );//get other infos
            
			if ( file_name != null && file_name.IndexOf(".pk", StringComparison.Ordinal) != -1 ) {
				mNeedLic = true;
			}
		}




		
		public virtual bool isDynamicallyChangedTrack() {
			return mDynamicallyChanged;
		}

		/// <summary>
		/// Does nothing for static tracks; every locking caller in this class pairs it with
		/// releaseLock in a finally block.
		/// </summary>
		public virtual void waitForlock() {
			if ( this.mDynamicallyChanged ) {
				this.SEM.waitForLoadingLock(this);
			}
		}

		public virtual void releaseLock() {
			if ( this.mDynamicallyChanged ) {
				this.SEM.relaseLoadingLock(this);
			}
		}

		public virtual void enabledAutoSave( bool f ) {
			this.mAutoSave = f;
		}

		/// <summary>
		/// Takes effect on the next addTrackPointInternal, which trims from the front until the
		/// count is below the cap.
		/// </summary>
		public virtual void setMaxPoints(int pts) {
			this.mMaxPoints = pts;
		}
		public virtual void forceMirrorRead(bool force){
			this.mForceMirror = force;
		}

		public virtual void adjustAltitudeWithModel( valderen.elevation.IElevationModel model ) {
			if (this.mTrackData != null) {
				this.mTrackData.adjustAltitude( model );
			}
		}

		/// <summary>
		/// Switches between the regular and the mirrored file. Without a mirror, a missing mirror
		/// file is created by reversing the points, recomputing distances and saving under the new
		/// name, while an existing one only changes mTrackName. With a mirror, the current file is
		/// deleted and the name reverts only if the regular file is found; otherwise nothing
		/// changes.
		/// </summary>
		public virtual void mirror() {
           
            if (!this.mHasMirror)
            {
                // The extension is kept aside because it is appended to the new base name before
                // saving.
                string ext = FileIo.getExt(this.mTrackName);
                string new_name = TrackUtil.getMirrorTrackName(this.mTrackName,true);
                string new_name2 = FileIo.searchMatch(new_name);
                // No existing match, so the mirrored track has to be built in memory and written.
                if (new_name2 == null)
                {
                    this.mTrackData.mirror();
                    TrackUtil.adjustDistanceWithAltitude(this, true);
                    this.mTrackName = new_name + ext;
                    this.save(4);
                }
                else
                {
                    // The points in memory are not reversed here; only the name moves to the
                    // existing file.
                    this.mTrackName = new_name2;
                }
                this.mHasMirror = true;
                
            }
            else
            {
                // If no regular file matches, mHasMirror stays true and the mirror file is kept.
                string new_name = TrackUtil.getRegularTrackName(this.mTrackName);
                new_name = FileIo.searchMatch(new_name);
                if (new_name != null)
                {                
                    FileIo.delete(this.mTrackName);                    
                    this.mTrackName = new_name;
                    this.mHasMirror = false;
                    
                }
            }

        }

		/// <summary>
		/// True whenever a point cap is set, as for the tracks built by getAutoSpurTrack.
		/// </summary>
		public virtual bool isSpurTrack() {
			return this.mMaxPoints > 0;
		}

		public virtual void setDirectionPoint( TrackPoint tp ) {
			this.mDirectionPoint = tp;
		}

		public virtual TrackPoint getDirectionPoint( ) {
			return this.mDirectionPoint;
		}

		public virtual void setMinimizedAllowed( bool allowed ) {
			this.mMinimizedAllowed = allowed;
		}

		/// <summary>
		/// Reprojects the track for a new map under a lock on this object, returning false only for
		/// a null descriptor. The same descriptor, or a track with no point list, returns true at
		/// once. Static tracks either reload from file or rebuild smart points, while dynamic
		/// tracks only reproject their points. Waypoints, the live point and both corners are then
		/// reprojected.
		/// </summary>
		public virtual bool setMapDescriptor( MapDescriptor md ) {
			lock (this) {
				if ( md != null ) {
					MapDescriptor old = this.mMapDescriptor;
					this.mMapDescriptor = md;
					// Both the same descriptor and a null point list end here before any
					// projection work.
					if ( md == old || this.mTrackData.mPoints == null ) {
						return true;
					}
					// Static tracks keep a reduced smart point list that depends on the map scale,
					// so it is rebuilt; dynamic tracks keep every point and need projection only.
					if ( !this.mDynamicallyChanged ) {
						double pixelMeterFactordouble = 1;
						pixelMeterFactordouble = md.getDetail().mPixelMeterFactor;
					
						// Example: with mMinPixelMeterFactor at 5.0, a map at 2.0 resets smart
						// points and reloads the file, leaving the minimum at 2.0, while a map at
						// 8.0 takes the else branch. load(false) returns true whenever mTrackName
						// is set, so the waypoint and corner projection below runs only for
						// unnamed tracks.
						if ( old == null || pixelMeterFactordouble < this.mMinPixelMeterFactor ) {
							// new map found, clear everything and load new points                            
							this.mMinPixelMeterFactor = pixelMeterFactordouble;
							this.mTrackData.mSmartPoints = null;
							if ( this.load( false ) ) {
								return true;
							}
						} else {
                              // The element array is taken once, and count bounds the loop over
                              // it.
                              int count = this.mTrackData.mPoints.size();
                              object[] temp = this.mTrackData.mPoints.getAllElements();
							// new map is more granular than previous one,
							// just add new Smartpoints might be 10 times more points :(
							// cause: we are forced to follow a meter restriction instead of a
							// pixel restriction
							this.mTrackData.mSmartPoints =  new VectorNS<TrackPoint>();
							for ( int i = 0; i < count; i++ ) {
								TrackPoint tp = (TrackPoint)temp[i];
								this.fillPixelPos( tp );
								if ( tp != null ) {
									this.mTrackData.mSmartPoints.addElement( tp );
									// Once the track has more than 300 points, minimize runs after
									// each appended point, on the list as it grows; a true result
									// marks the track minimized.
									if ( this.mMinimizedAllowed && count > 300 ) {
										if ( TrackUtil.minimize( this.mTrackData.mSmartPoints ) ) {
											this.mMinimized = true;
										}
									}
								}
							}
						}
					} else {
						
                        // Dynamic tracks only get their pixel positions refreshed, and
                        // mSmartPoints is left unchanged.
                        int count = this.mTrackData.mPoints.size();
                        object[] temp = this.mTrackData.mPoints.getAllElements();
                        for ( int i = 0; i < count; i++ ) {
							TrackPoint tp = (TrackPoint)temp[i];
							this.fillPixelPos( tp );
						}
					}
					

                    // Reached by every non-returning branch, so waypoints always get projected
                    // onto the new map.
                    int anz = this.mTrackData.mWaypoints.size();
                    object[] temp1 = this.mTrackData.mWaypoints.getAllElements();
					for ( int i = 0; i < anz; i++ ) {
                        TrackPoint tp = (TrackPoint)temp1[i];
						this.fillPixelPos( tp );
					}
					if ( this.mCurrentRecTrackPoint != null ) {
						this.fillPixelPos( this.mCurrentRecTrackPoint );
					}
					// The corners are projected as well, because drawing code reads their pixel
					// positions along with the points.
					this.fillPixelPos( this.mTrackData.mTopLeft );
					this.fillPixelPos( this.mTrackData.mBottomRight );
					
					return true;
				}
			}
			return false;
		}

		public virtual void setFilter( bool enable ) {
			this.mFilter = enable;
		}

		public virtual MapDescriptor getMapDescriptor() {
			return this.mMapDescriptor;
		}

		public virtual bool isMinimized() {
			return this.mMinimized;
		}

		public virtual bool isLicTrack() {
			return this.mTrackName != null && !(this.mTrackName.IndexOf(".pk", StringComparison.Ordinal) == -1);
		}

		public override string ToString() {
			return this.mTrackName;
		}

		/// <summary>
		/// Builds the capped, dynamic, unfiltered track used for automatic recording, with
		/// auto-save off. A length of 0 or mode OFF gives null, a negative length gives a track
		/// without a cap, and any exception from the property lookups also gives null.
		/// </summary>
		public static Track getAutoSpurTrack() {
			try {
				int l = PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_AUTO_TRACK_LENGTH_POINTS);
				int mode = PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_AUTO_TRACK_MODE);

				// Mode NOT_WHEN_TRACK is not checked here, so it builds a track just as ALWAYS
				// does.
				if ( l == 0 || mode == PROPERTY_AUTO_TRACK_MODE_OFF) {
					return null;
				}
				Track t = new Track( true, null); // dynamic but not filtered
				t.enabledAutoSave( false );
				// Example: a length of 500 caps the track at 500 points; -1 skips setMaxPoints, so
				// mMaxPoints stays 0 and the track is uncapped.
				if ( l >= 1 ) {
					t.setMaxPoints( l );
				}
				return t;
			} catch (Exception) {
				return null;
			}
		}

                
        /// <summary>
        /// Turns one fix into a live point and maybe a recorded point. A null provider starts a
        /// soft segment instead. A fix needs state 1, a location and a method other than 131072.
        /// Filters on precision, satellite count and distance then decide whether it becomes a
        /// recorded point.
        /// </summary>
        public virtual void locationUpdated(LocationProvider provider, ILocation gps_information) {
            // A null provider is taken as the signal to call startSegment(false).
            if (provider != null) {
                if (provider.getState() == 1 && gps_information != null) {
                    pelvabex.location.Coordinate c_oords = gps_information.getLocation();
                    if (gps_information.hasLocation()	&& gps_information.getLocationMethod() != 131072) {						
                        // The live point is replaced before the quality checks, so even a fix that
                        // is rejected below moves the live point.
                        this.mCurrentRecTrackPoint = new TrackPoint(c_oords, null, null);
                        if (this.mMapDescriptor != null) {
                            this.fillPixelPos( this.mCurrentRecTrackPoint);
                        }

						// -1 counts as unknown precision and passes; any other value below 0 or
						// above 1000 drops the fix.
						float precision = gps_information.getPrecision();						
                        if (precision != -1) {
                            if (precision < 0 || precision > 1000) {
                                // Too unprecise position!
                                return;
                            }
                        }
						// Only GPS information carries a satellite count; other location sources
						// skip this rule.
						if(gps_information is IGpsInformation){
							int satellitesInFix = ((IGpsInformation)gps_information).getSatelliteCount();
	
							//only use point with at least 3 satellites in fix, every loction until
							//then is ignored
							if(satellitesInFix < 3){ 
								
								if(this.mHasSatellites==true){	//if there were satellite already, and now they are <3 forget the point							
									return;
								}
							}else{
								this.mHasSatellites = true;
							}
                        }
						
                        // Example with the default interval of 10: a fix 10.9 m away truncates to
                        // 10 and is not recorded, while 11.2 m truncates to 11 and is recorded.
                        Coordinate last_pos_pt = this.mLastPosition;
                        if (last_pos_pt == null || (int) MathJava.abs(c_oords.distance(last_pos_pt)) > this.mDistanceUpdateIntervall) {
                            this.mLastPosition = c_oords;
                            pelvabex.location.Coordinate coordinate = c_oords;
                            TrackPoint ctrp = this.addTrackPoint(coordinate, null, this.mFilter);
                            // The first recorded point takes the creation time in seconds, so the
                            // track starts when the object was made rather than at the first fix.
                            if (this.mTrackData.mPoints.size() == 1) {
                                ctrp.mTimeStamp = this.mTrackCreationTimeStamp / 1000;
                            }

                        }
                        // Runs for every fix that passed the quality checks, including those too
                        // close to be recorded.
                        this.mTrackStatistic.addTemporaryAltitudeLengthOffset(c_oords);
                        return;
                    }
                }
            } else {
                // A null provider means the location stream broke off, so later points may start a
                // new segment.
                this.startSegment(false);
            }
        }

        public virtual int getPriority(){
            return 2;
        }

        public virtual int getType() {
			return this.mTrackData.mType;
		}

		/// <summary>
		/// Derives and caches a display name: the text between the last '/' and the first '#', or
		/// the last '.' when there is no '#'. setName does not clear the cache.
		/// </summary>
		public virtual string getPrintName() {
			if ( this.mTrackPrintName == null ) {
				if ( this.mTrackName == null ) {
					return "";
				}
				// Example: "maps/tracks/walk.trk" gives l=11 and k=16, so the name is "walk";
				// "tracks/tour#2.trk" gives "tour".
				int l = this.mTrackName.LastIndexOf( '/' );
				int k = this.mTrackName.IndexOf( '#' );
				if ( k == -1 ) {
					k = this.mTrackName.LastIndexOf( '.' );
				}
				// A name without '/', or with the '#' or '.' before the last '/', is used whole.
				if ( l != -1 && k > l ) {
					this.mTrackPrintName = this.mTrackName.Substring((l+1), k-(l+1));
				} else {
					this.mTrackPrintName = this.mTrackName;
				}
			}
			return this.mTrackPrintName;
		}

		public virtual void setPrintName( string n ) {
			this.mTrackPrintName = n;
		}

		public virtual string getName() {
			return this.mTrackName;
		}

		public virtual void setName( string name ) {
			this.mTrackName = name;
		}

		public virtual TrackPoint getTopLeft() {
			return this.mTrackData.mTopLeft;
		}

		public virtual TrackPoint getBottomRight() {
			return this.mTrackData.mBottomRight;
		}

		/// <summary>
		/// The live point counts as the last point, which matches the indexing of getTrackPoint and
		/// idxTrackPoint.
		/// </summary>
		public virtual int getTrackPointCount() {
			if (this.mCurrentRecTrackPoint != null) {
				return this.mTrackData.mPoints.size() + 1;
			}
			return this.mTrackData.mPoints.size();
		}

		public virtual int getWayPointCount() {
			if ( this.mTrackData.mWaypoints != null ) {
				return this.mTrackData.mWaypoints.size();
			}
			return 0;
		}

		/// <summary>
		/// Returns null when the waypoint list is missing or nr is past its end.
		/// </summary>
		public virtual TrackPoint getWayPoint( int nr ) {
			if ( this.mTrackData.mWaypoints != null && this.mTrackData.mWaypoints.size() > nr ) {
				return (TrackPoint)this.mTrackData.mWaypoints.elementAt( nr );
			}
			return null;
		}

		public virtual int getPointCount() {
		  return this.getWayPointCount() + this.getTrackPointCount();
		}

		/// <summary>
		/// Any index at or past the list size returns the live point if there is one; example: with
		/// 5 stored points and a live point, indexes 5 and 9 both return it.
		/// </summary>
		public virtual TrackPoint getTrackPoint( int nr ) {
			try {
				waitForlock();
				int anz = this.mTrackData.mPoints.size();
				// Without a live point, an index past the end throws an IllegalArgumentException
				// whose message holds nr and the last valid index.
				if ( nr >= anz ) {
					if ( this.mCurrentRecTrackPoint != null ) {
						return this.mCurrentRecTrackPoint;
					}
					throw new IllegalArgumentException( 
							StringHelper.replaceVariables( StringTable.mError_0086, new string[]{"" + nr, ""+(this.getTrackPointCount() - 1)})); //$NON-NLS-2$
				}
				return this.mTrackData.mPoints.elementAt( nr );
			} finally {
				releaseLock();
			}
		}

        public virtual TrackPoint getLastTrackPoint(){
            return this.mTrackData.mPoints.lastElement();
		}
		
        public virtual TrackPoint getFirstTrackPoint(){
            return this.mTrackData.mPoints.firstElement();
		}

        public virtual VectorNS<TrackPoint> getTrackPoints() {
			return this.mTrackData.mPoints;
		}

        /// <summary>
        /// Editable tracks and tracks with no reduced list use the full point list, so edits affect
        /// exactly what is shown.
        /// </summary>
        public virtual VectorNS<TrackPoint> getSmartTrackPoints() {
			if (this.mEditable || this.mTrackData.mSmartPoints == null) {
				return this.mTrackData.mPoints;
			}
			return this.mTrackData.mSmartPoints;
		}

        public virtual VectorNS<TrackPoint> getWayPoints() {
			return this.mTrackData.mWaypoints;
		}

        public virtual void setWayPoints(VectorNS<TrackPoint> wps) {
			this.mTrackData.mWaypoints = wps;
		}

		public virtual TrackPoint getCurrentRecTrackPoint() {
			return this.mCurrentRecTrackPoint;
		}

		public virtual MyHashtable getProperties() {
			return this.mTrackData.mProperties;
		}

		/// <summary>
		/// True for exactly these cases: one point and no waypoint, one point and one waypoint, or
		/// no point and one waypoint.
		/// </summary>
		public virtual bool isSinglePoint() {
			int anz = this.mTrackData.mPoints.size();
			int anz_way = this.mTrackData.mWaypoints.size();
			return (anz == 1 && anz_way == 0) || (anz == 1 && anz_way == 1) || (anz == 0 && anz_way == 1);
		}

		/// <summary>
		/// Has no effect on an empty track. A forced start commits the live point without
		/// auto-save, marks the next point as a segment start and clears mLastPosition, so the next
		/// fix is recorded whatever its distance. A soft start only arms the countdown.
		/// </summary>
		public virtual void startSegment( bool force ) {
			if (this.mTrackData.mPoints.size() > 0) {
				// The live point is added as the same object, so the segment ends exactly at the
				// last known fix.
				if (force) {
					if (mCurrentRecTrackPoint != null) {
						this.addTrackPointInternal(mCurrentRecTrackPoint, null, false, false);
					}
					mForceNewSegment = true;
					mLastPosition = null;
				}
				else{
					// addTrackPointInternal then marks a segment only if a point lands 200 m or
					// more from the last stored point before the countdown runs out.
					mNewSegment = 10; // allow 10 points withing 200m
				}
			}
		}

		public virtual TrackPoint addTrackPoint( Coordinate coordinate_pt,
				string meta_info_str, bool filter ) {
			return this.addTrackPointInternal(coordinate_pt,meta_info_str,filter,true);
		}

		/// <summary>
		/// Adds one point. The bounding box grows first, outside the lock, and a TrackPoint
		/// argument is stored as the same object, with its meta info given this track's path.
		/// Inside the lock it trims for the cap, projects changed corners, may mark a segment
		/// start, then qualifies the point and filters if asked. Exceptions are swallowed, and the
		/// point is returned and auto-save runs either way.
		/// </summary>
		public virtual TrackPoint addTrackPointInternal( Coordinate coordinate_pt,
				string meta_info_str, bool filter, bool autoSaveAllowed) {
			// Each returns whether the corner moved, so only corners that changed are projected
			// again below.
			bool top_left_changed = this.mTrackData.mTopLeft.topleft( coordinate_pt );
			bool bottom_right_changed = this.mTrackData.mBottomRight.bottomright( coordinate_pt );

			bool aded_new_segment = false;
			TrackPoint new_track_point;
			// Any other coordinate is wrapped in a new TrackPoint carrying the given meta info and
			// this track's name.
			if(coordinate_pt is TrackPoint){
				new_track_point = ((TrackPoint)coordinate_pt);
				if(new_track_point.mMetaInfo!=null){
					new_track_point.mMetaInfo.mTrackPath = this.mTrackName;//aktuelle Trackpfad bei Waypoints setzen
				}
			}else{
				new_track_point = 	new TrackPoint( coordinate_pt, meta_info_str, this.mTrackName );			
			}
			try {
				waitForlock();
				// The count includes the live point, so with a live point the cap is reached one
				// stored point earlier. Example: cap 100 with 100 stored points removes one, and
				// the add brings it back to 100.
				while (mMaxPoints > 0 && this.getTrackPointCount() >= mMaxPoints) {
					this.mTrackData.mPoints.removeElementAt( 0 );
				}
				if ( this.mMapDescriptor != null ) {
					if ( top_left_changed ) {
						this.fillPixelPos( this.mTrackData.mTopLeft );
					}
					if ( bottom_right_changed ) {
						this.fillPixelPos( this.mTrackData.mBottomRight );
					}
				}
				int size = this.mTrackData.mPoints.size();
				if( size > 0) {
					// Segment logic runs only when earlier points exist; the first point of a
					// track never carries a segment marker.
					if(this.mForceNewSegment) {
						this.mForceNewSegment = false;
						// immediately add new segment...
						this.mNewSegment = 0;
						new_track_point.mMetaInfo = TrackPointMetaInfo.createCommandMetaInfo("#CMDNewSegment");
						aded_new_segment = true;
						// DONT apply FILTER here
						filter = false;
					}
					else if ( this.mNewSegment > 0 ) {
						// The countdown starts at 10, so the first test depends on distance alone:
						// 200 m or more marks a segment and ends the check, while a nearer point
						// lowers the countdown by one. After 10 near points the check ends with no
						// segment.
						TrackPoint last = (TrackPoint)this.mTrackData.mPoints.lastElement();
						// Wenn: 10*2min=20 Min Standzeit oder (nach 30 min Standzeit maximal 200m)
						if ( this.mNewSegment > 10 || last.distance( new_track_point ) >= 200) {
							// Ein neues Segment anlegen
							this.mNewSegment = 0;
							new_track_point.mMetaInfo = TrackPointMetaInfo.createCommandMetaInfo("#CMDNewSegment" );
							aded_new_segment = true;
						} else {
							// Keines anlegen
							this.mNewSegment--;
						}
						// DONT apply FILTER here
						filter = false;
					}
					// Runs for every point after the first one.
					this.mTrackData.adjustStartAltitude(3);
				}
				// The true flag is passed here; addQualifiedPoint(TrackPoint) and loadQualified
				// pass false for the same call.
				this.mTrackData.addQualifiedPoint( new_track_point, true );
				if ( filter ) {
					TrackUtil.filterTrackPoints( this.mTrackData );
				}
			} catch (Exception ) {
			} finally{
				releaseLock();
			}
			// Runs after the lock is released. Adding a segment marker forces an auto-save
			// whatever the time and point limits say.
			if (autoSaveAllowed && this.mAutoSave) {
				this.processAutoSave( aded_new_segment );
			}
			return new_track_point;
		}

		/// <summary>
		/// Qualifies the point without locking, bounding-box updates, segment logic or auto-save.
		/// </summary>
		public virtual TrackPoint addQualifiedPoint( TrackPoint tp ) {
			return this.mTrackData.addQualifiedPoint( tp, false );
		}
		public virtual void addTrackPoint( Coordinate tp, string meta_info_str ) {
			addTrackPoint( tp, meta_info_str, false );
		}
		public virtual void addTrackPoint( Coordinate tp ) {
			addTrackPoint( tp, (string)null, false );
		}
		public virtual void addFilteredTrackPoint( Coordinate tp ) {
			addTrackPoint( tp, null, true );
		}

		/// <summary>
		/// Appends and projects under the lock, but does not update the bounding box, trim for the
		/// cap or mark segments.
		/// </summary>
		public virtual void addTrackPointNativ( TrackPoint tp ) {
			try {
				waitForlock();
				this.mTrackData.mPoints.addElement( tp );
				this.fillPixelPos( tp );
			} finally {
				releaseLock();
			}
		}
		/**
         *
         * @param tp the TrackPoint we are looking for
         * @return the index of the TrackPoint
         */
		public virtual int indexOfTrackPointFromLast( TrackPoint tp ) {
			try {
				waitForlock();
				return this.mTrackData.mPoints.lastIndexOf( tp );
			} finally {
				releaseLock();
			}
		}

		public virtual void insertTrackPointNativ( TrackPoint tp, int idx ) {
			try {
				waitForlock();
				this.mTrackData.mPoints.insertElementAt( tp, idx );
				this.fillPixelPos( tp );
			} finally {
				releaseLock();
			}
		}

		/// <summary>
		/// The cached nearest index is reset because removing a point shifts the indexes after it.
		/// </summary>
		public virtual void delTrackPointNativ( TrackPoint tp ) {
			try {
				waitForlock();
				this.mTrackData.mNearestPoint = -1;
				this.mTrackData.mPoints.removeElement( tp );
			} finally {
				releaseLock();
			}
		}

		/// <summary>
		/// The live point's index is the list size, which matches getTrackPoint.
		/// </summary>
		public virtual int idxTrackPoint( TrackPoint tp ) {
			try {
				waitForlock();
				if ( tp == this.mCurrentRecTrackPoint ) {
					return this.mTrackData.mPoints.size();
				}
				return this.mTrackData.mPoints.indexOf( tp );
			} finally {
				releaseLock();
			}
		}

		public virtual void save( int point_style ) {
			save( point_style, false); 
		}
		/// <summary>
		/// Writes the whole track. A ".gpx" name goes to the GPX exporter and returns without
		/// reloading. Other names are written at once through SaveTrackFileIo, and the statistics
		/// are rebuilt and the file renamed when auto-save is off. With no points at all, the file
		/// is deleted instead.
		/// </summary>
		public virtual void save( int point_style , bool handmade) {
			bool saveGPX= this.mTrackName.ToLower().EndsWith(".gpx");
			this.mPointStyle = point_style;
			// This check comes before any write, so an exception is thrown even for an empty track
			// with such a name.
			if (this.mTrackName.IndexOf(".pk") != -1) {
				throw new Exception("Touren sind nicht speicherbar!");
			}
			if ( getPointCount() >= 1 ) {
				if(saveGPX){
                    new pelvabex.track.importexport.TrackExporterGpx().saveGPX(this);
					return;
				}
                // process() runs on this thread and calls save(OutputStream…) with the stored
                // handmade flag and the job's mode.
                new Track.SaveTrackFileIo(mTrackName, 3, handmade, this ).process();
                // loadQualified recomputes length and graph from the points just written, and the
                // rename then uses those details.
                if (!this.mAutoSave) {
					this.loadQualified( false );
					TrackUtil.renameTrackWithDetail( this, true );
				}
			} else {
				// Saving an empty track removes its file rather than writing a header with no
				// points.
				FileIo.delete( this.mTrackName );
			}
		}

		public virtual void saveAppend( ) {
			this.saveAppendInternal( 0 );
		}


		/// <summary>
		/// Queues an appending write on the SAVE_TRACK executor. It needs more than 2 points after
		/// leaving out the last N; example: 3 points with one skipped gives 2, so nothing is
		/// written.
		/// </summary>
		public virtual void saveAppendInternal( int dontSaveLastNPoints ) {
            int pc = getPointCount() - dontSaveLastNPoints; 
			// The count is only a threshold; the rows actually written run from mAutoSavePosition
			// to the size minus the skipped points.
			if (pc > 2) {
                Executor.exec(new Track.AppendTrackFileIo( mTrackName, 3, dontSaveLastNPoints, this ), ExecutorId.SAVE_TRACK);
            }
		}

		/// <summary>
		/// Queues one final full save, after which the finish handler may reload statistics,
		/// rename, and call back on the GUI thread. mSaveFinish stops repeat calls from queuing
		/// more jobs.
		/// </summary>
		public virtual void saveFinish( Runnable call ){
			int pc = getPointCount();
			if ( pc > 0 ) {				
				if(this.mSaveFinish){
					this.mSaveFinish = false;
					// The last stored point is stamped with the current time in seconds, so the
					// end time of the track reflects when it was finished.
					if(this.mTrackData.mPoints.size() > 0){
						// update timestamp of last track point
						TrackPoint last = this.mTrackData.mPoints.lastElement();
						last.mTimeStamp = SystemJava.currentTimeMillis()/1000;
					}
                    // The track is passed twice because FinishTrackFileIo keeps separate track and
                    // thisTrack references.
                    Executor.exec(new Track.FinishTrackFileIo( mTrackName, 3, this, call, this ), ExecutorId.SAVE_TRACK);
                }
			}
		}


		/// <summary>
		/// Writes under a lock on this object and refuses tracks read only as a sampled preview.
		/// Mode 3 writes every point after a fresh header. Other modes with auto-save on and a
		/// non-zero position append from mAutoSavePosition with no header. Waypoints without
		/// non-temporary meta info are never written. The writer is flushed but not closed, so the
		/// caller keeps ownership of the stream.
		/// </summary>
		public virtual void save(OutputStream ostream, int point_style, int dontSaveLastNPoints, bool handmade, int fileMode) {
		    lock (this) {
				if ( this.mPreviewed ) {
					throw new RuntimeException(StringTable.mError_0088 ); //$NON-NLS-1$					
				}
				OutputStreamWriter writer = new OutputStreamWriter( ostream, "ISO-8859-1" ); //$NON-NLS-1$
                // Mode 3 ignores dontSaveLastNPoints, so a finishing save includes the point an
                // auto-save held back.
                bool saveAndFinish = 3 == fileMode;
				TrackData data = this.mTrackData;
				// Example: 50 points, position 30 and one point skipped writes indexes 30 to 48
				// and sets the position to 49, so the skipped point goes out with the next append.
				int anz = saveAndFinish?(this.mTrackData.mPoints.size()):this.mTrackData.mPoints.size() - dontSaveLastNPoints;
				int idx = 0, idx_way = 0;
				// A position of 0 writes the header even in append mode; loadString skips a header
				// found among point lines.
				if ( !saveAndFinish && this.mAutoSave && this.mAutoSavePosition > 0 ) {
					idx = this.mAutoSavePosition;
					idx_way = this.mAutoSavePositionWaypoints;
				} else {
					//Datei fuer komplettes Abspeichern neu aufsetzen
					println( writer, TrackUtil.sectiontype2str( READ_TOP_LEFT ) );
					println( writer, data.mTopLeft.toStringFormat( 2 ) + "            " ); //$NON-NLS-1$
					println( writer, data.mBottomRight.toStringFormat( 2 ) + "            " ); //$NON-NLS-1$
					data.mProperties.save( writer );
					if(handmade){
						println( writer, "--start--handmade--"); //$NON-NLS-1$				
					}else{
						println( writer, "--start--"); //$NON-NLS-1$
					}
				}
				// Rows come out in list order, one per line, in the format set by point_style.
				for ( int i = idx; i < anz; i++ ) {
					TrackPoint tp = (TrackPoint)this.mTrackData.mPoints.elementAt( i );
					println( writer, tp.toStringFormat( point_style ) );
				}
                // Waypoints follow the points, resuming from their own saved position when
                // appending.
                int anz_way = this.mTrackData.mWaypoints.size();
                object[] temp = this.mTrackData.mWaypoints.getAllElements();
				for ( int i = idx_way; i < anz_way; i++ ) {
                    TrackPoint tp = (TrackPoint)temp[i];
					if ( tp.hasMetaInfoNotTemp() ) {
						println( writer, tp.toStringFormat( point_style ) );
					}
				}
				// The next append starts after what was just written, or after all points when
				// finishing.
				this.mAutoSavePosition = anz;
				this.mAutoSavePositionWaypoints = anz_way;
				writer.flush();
			}
		}

		/// <summary>
		/// Writes the string followed by CRLF, the line ending this class uses for every line of
		/// the text format.
		/// </summary>
		public static void println( OutputStreamWriter writer, string str ) {
            writer.write(str, 0, str.Length);
            writer.write("\r\n", 0, 2);
		}

		/// <summary>
		/// Reloads from mTrackName, treating the track as dynamic during the load when load_full is
		/// set so the reader locks. Errors are logged, and because retval is set in finally, the
		/// result is true whenever a name exists and false only without one.
		/// </summary>
		public virtual bool load( bool load_full ) {
			bool retval = false;
			if ( this.mTrackName != null ) {
				try {
					// The original mode is kept so that a full load can switch to dynamic reading
					// and then switch back.
					bool org_mode = this.mDynamicallyChanged;
					if ( load_full ) {
						this.mDynamicallyChanged = true;
					}
					this.load( this.mTrackName, false, null, false);
					if ( load_full ) {
						this.mDynamicallyChanged = org_mode;
					}
				} catch (Exception e) {
				   Log.logErrorNoUi( "load Track Err:", e);
				} finally{
                    retval = true;
                }
			}
			return retval;
		}

		/// <summary>
		/// A SAXException makes it try once more with encoding_save_mode on, which only the GPX
		/// path uses to blank bytes above 127 and '&amp;' before parsing.
		/// </summary>
		public virtual void load( string file_name, bool preview, ITrackLoadFilter filter, bool plainRead) {
			try {
				this.loadInternal(file_name, preview, filter, false,plainRead);
			} catch ( org.xml.sax.SAXException) {
				this.loadInternal(file_name, preview, filter, true,plainRead);
			}
		}

		/// <summary>
		/// Chooses the track name and runs the loader job. If a matching mirror file exists and its
		/// name contains ".mirror", mTrackName and mHasMirror switch to it. The job is still built
		/// with file_name, so the bytes come from the requested file.
		/// </summary>
		public virtual void loadInternal( string file_name, bool preview, ITrackLoadFilter filter, bool encoding_save_mode, bool plainRead)
		{
			bool gpxFile= file_name.ToLower().EndsWith(".gpx");
			// A false flag is passed here, where mirror() passes true when it builds a new mirror
			// name.
			string mirrorName = TrackUtil.getMirrorTrackName(file_name,false);
			string newMirrorName = FileIo.searchMatch(mirrorName);
			if(FileIo.exists(newMirrorName) && newMirrorName.IndexOf(".mirror") != -1){
				this.mTrackName = newMirrorName;
				this.mHasMirror = true;
			}else{
				this.mTrackName = file_name;
			}
            // Format is decided by the ".gpx" extension of file_name alone.
            new Track.LoadTrackFileIo(file_name, filter, gpxFile, preview,plainRead, encoding_save_mode, this ).process();

		}

		
		/// <summary>
		/// Reads binary data under a lock: one type byte, an int count, then that many TrackPoint
		/// records, appended to any points already held. A record that throws is logged and reading
		/// continues with the next one.
		/// </summary>
		public virtual void loadBinary( InputStream istream ) {
            lock(this){
				this.mTrackData.mNearestPoint = -1;
				java.io.DataInputStream f_in = null;
				if ( istream is java.io.DataInputStream ) {
					f_in = (java.io.DataInputStream)istream;
				} else {
					f_in = new java.io.DataInputStream( istream );
				}
				// The type is checked before any points are read.
				this.mTrackData.mType = f_in.readByte();
				TrackUtil.checkType(mTrackData.mType);
				int w = f_in.readInt();
				for ( int i = 0; i < w; i++ ) {
					try {
						this.mTrackData.mPoints.addElement( new TrackPoint( f_in ) );
    				} catch (Exception e) {
						Log.logError( StringTable.mError_0126, e );
					}
				}
				// Auto-save positions move to the end, so a later append doesn't write the loaded
				// points again.
				this.mAutoSavePosition = this.getTrackPointCount();
				this.mAutoSavePositionWaypoints = this.mTrackData.mWaypoints.size();
			}
		}
		
		/// <summary>
		/// Writes the format that loadBinary reads. The count includes the live point, so it is
		/// written as an ordinary point and comes back as one.
		/// </summary>
		public virtual void toStream(DataOutputStream dout) {
			dout.writeByte(mTrackData.mType);
			
			int l_size = this.getTrackPointCount();
			dout.writeInt(l_size);
			for(int i=0;i< l_size;i++){
				this.getTrackPoint(i).toStream(dout);
			}			
		}
		
		/// <summary>
		/// Replaces the point list and imports GPX under a lock. In encoding-save mode the whole
		/// stream is buffered, bytes above 127 and '&amp;' become spaces, and parsing starts at the
		/// first byte that was kept. mNativeSize records how many points the import produced.
		/// </summary>
		public virtual void loadGpx(InputStream istream,bool encoding_save_mode) {
			lock (this) {
				mTrackData.mPoints = new VectorNS<TrackPoint>();
				var importer = new pelvabex.track.importexport.GpxImporter();
				// The stream is read in 2048-byte chunks until read returns 0 or less.
				if(encoding_save_mode){
					var temp = new ByteArrayOutputStream();
					byte[] buff= new byte[2048];
					while(true){
						int howm= istream.read(buff);
						if(howm <= 0){
							break;
						}
						temp.write(buff,0,howm);
					}
					byte[] data = temp.toByteArray();
					int istart = -1;
					// Example: bytes 0xC3,'<','g' become ' ','<','g' with istart 1, so the parser
					// sees "<g…".
					for(int i = 0; i < data.Length; ++i){
						var value= data[i];
						if(value < 0 || value > 127 || value == '&'){
							data[i]= (byte)' ';
						}else if(istart <0) {
							istart= i;
						}
					}
					ByteArrayInputStream dataBuffer= new ByteArrayInputStream(data, istart, data.Length - istart);
					importer.load(this, dataBuffer);
				}else{
					importer.load(this,istream);
				}
				// LoadTrackFileIo compares this count with the list size to decide whether a full
				// load has to import again.
				mTrackData.mNativeSize = mTrackData.mPoints.size();
			}
		}

		/// <summary>
		/// Rebuilds statistics from the points held. It rechecks the handmade flag, resets the
		/// length, and feeds every non-null point back through addQualifiedPoint. When the graph
		/// was empty it adds a closing simplify point, then simplifies and adjusts distances.
		/// forceLoadTrackInfo clears the graph first, which forces that rebuild.
		/// </summary>
		public virtual void loadQualified( bool forceLoadTrackInfo ) {
			if ( this.mTrackData.mPoints.size() > 0 ) {
				TrackPoint first = this.mTrackData.mPoints.firstElement();
				TrackPoint last = this.mTrackData.mPoints.lastElement();
				this.mHandMade = this.mHandMade?true:isHandMade(first,last);
			}
			if ( forceLoadTrackInfo ) {
				this.mGraph.clear();
			}
            // The array is taken before initAddQualifiedPoint resets the qualified state, so the
            // loop replays the points as they were.
            object[] temp = this.mTrackData.mPoints.getAllElements();
			bool graphEmpty = this.mGraph.size() <= 1;
			this.mTrackStatistic.mTrackLength = 0;
			// false is passed, where loadString passes true for a fresh read.
			this.mTrackData.initAddQualifiedPoint( false );
			for ( int i = 0; i < temp.Length; i++ ) {
				TrackPoint tp = (TrackPoint)temp[i];
				if(tp!=null){
					this.mTrackData.addQualifiedPoint( tp, false );
				}
			}
			//ADD missing points for graph painting, needed for small trackes of less than 24 points
			if(this.mTrackData.mPoints.size() > 1){
				// A pending forced mirror is applied here, and only when the graph is being
				// rebuilt.
				if ( graphEmpty ) {
					if(this.mForceMirror){
						this.mForceMirror = false;
						this.mTrackData.mirror();
					}
					TrackPoint tl = this.mTrackData.mPoints.lastElement();
					this.mTrackData.mSimplifyPoints.addElement(
							new Tuple2f( this.mTrackStatistic.mTrackLength, tl.getAltitude() ) );
				}
			}
            // Runs for an empty graph even with fewer than two points, where no closing simplify
            // point was added.
            if (graphEmpty) {
                TrackUtil.simplifyPoints(this);
			}
			// The flag tells the adjustment whether the graph was rebuilt in this call.
			TrackUtil.adjustDistanceWithAltitude( this, graphEmpty );
		}

		/// <summary>
		/// Builds a fresh two-entry list of start and end markers, copied from the first and last
		/// point; the live point is used as the end when present. Tracks with 2 or fewer points
		/// keep the old list.
		/// </summary>
		public virtual void initStartEndSegment(  ) {
			int anzPts = this.getTrackPointCount();			
			if(anzPts > 2){				
				this.mTrackData.mSegmentStartEndPoints = new VectorNS<TrackPoint>();
				this.mTrackData.mSegmentStartEndPoints.addElement(new TrackPoint(this.getTrackPoint( 0 ), StringTable.mNavStart, this.mTrackName));
				this.mTrackData.mSegmentStartEndPoints.addElement(new TrackPoint(this.getTrackPoint( anzPts-1 ), StringTable.mNavEnd, this.mTrackName));
			}
		}

		
		/// <summary>
		/// True when the first and last stamps differ by less than 600, in the units of mTimeStamp
		/// (seconds where this class sets them); example: 1000 and 1599 gives true, 1000 and 1600
		/// gives false.
		/// </summary>
		public virtual bool isHandMade( TrackPoint tf, TrackPoint tl) {
			return MathJava.abs( tf.mTimeStamp - tl.mTimeStamp ) < 600;
		}

		/// <summary>
		/// Parses the text format line by line under a lock, moving through READ_SECTION to
		/// READ_POINTS. Trimmed empty and ';' lines are skipped in every state. Points go through
		/// addQualifiedPoint when a map is set or on a normal full read, are sampled in preview, or
		/// are split into waypoints and points in plain mode. Afterwards it closes the graph,
		/// clamps altitude gain, makes sure the last point is held, projects the corners and resets
		/// auto-save positions.
		/// </summary>
		public virtual void loadString( InputStream istream, bool preview,
				ITrackLoadFilter filter, bool plainRead) {
			lock (this) {
				//should be rewritten cause of performance
				int read_mode = READ_SECTION;
				BufferedReader2 reader = new BufferedReader2( istream );
				string line = null;
				short skipMod = (short)0;
				TrackPoint lastTrackPoint = null;
				TrackPoint last_ret_ = new TrackPoint( );
				// An empty graph means this read has to rebuild it, so the min and max altitude
				// points start at a blank placeholder and simplifyPoints runs at the end.
				bool editableChanged = this.mGraph.size() <= 1;
				if ( preview ) {
					this.mAllPoints = 0;
				}
				if ( editableChanged ) {
					this.mMinAltTrackPoint = last_ret_;
					this.mMaxAltTrackPoint = last_ret_;
				}
				// true is passed for a fresh read, where loadQualified passes false.
				this.mTrackData.initAddQualifiedPoint( true );
				this.mTrackData.mNativeSize = 0;
				this.mTrackStatistic.mTrackLength = 0;
				this.mPreviewed = false;

				string headerLine = TrackUtil.sectiontype2str( READ_TOP_LEFT );				
				
				// Comment lines are dropped before the state test, which keeps the line[0] checks
				// below from seeing an empty string.
				while ( (line = reader.readLine( ) ) != null ) {
					line = line.Trim();
					if ( this.isComment( line ) ) {
						continue;
					}
					switch ( read_mode ) {
					// Lines before the first '[' are ignored.
					case READ_SECTION:
						if ( this.isSectionStart( line ) ) {
							TrackUtil.str2sectiontype( line );
							read_mode = READ_TOP_LEFT;
						}
						break;
					// Only the first '(' line after the section is taken as the corner, and it is
					// kept unless invalid or its longitude is exactly 179.
					case READ_TOP_LEFT:
						if ( this.isPoints( line ) ) {
							TrackPoint tp = new TrackPoint( line, mTrackName );
							if ( tp.isValid() && tp.getLongitude() != 179 ) {
								this.mTrackData.mTopLeft = tp;
							}
							read_mode = READ_BOTTOM_RIGHT;
						}
						break;
					case READ_BOTTOM_RIGHT:
						if ( this.isPoints( line ) ) {
							TrackPoint tp = new TrackPoint( line, mTrackName );
							// The bottom-right corner is kept unless invalid or its longitude is
							// exactly -179.
							if ( tp.isValid() && tp.getLongitude() != -179 ) {
								this.mTrackData.mBottomRight = tp;
							}
							// The property table is replaced once the corners are read, so
							// properties from an earlier read don't carry over.
							this.mTrackData.mProperties = new MyHashtable();
							read_mode = READ_PROPERTIES;
						}
						break;
					case READ_PROPERTIES:
						// Each line until "--start--" is parsed into the properties; the handmade
						// start marker sets mHandMade.
						if ( this.isPointsStart( line ) ) {
							read_mode = READ_POINTS;
							this.mHandMade = this.mHandMade?true:this.isPointsStartHandmade( line );
							continue;
						} else {
							this.mTrackData.mProperties.setValueString( line );
						}
						break;
					case READ_POINTS:
						{
							
							// A header among the points comes from an append that wrote a header
							// again. The three lines after it are dropped, and any further
							// non-point lines fail isPoints.
							if(line.StartsWith(headerLine)){
								line = reader.readLine( ); // top left
								line = reader.readLine( ); // bottom right
								line = reader.readLine( ); // header
								continue;
							}else if ( this.isPoints( line ) ) {
							try {
								// mNativeSize counts every parsed point line, whichever branch
								// stores it.
								lastTrackPoint = new TrackPoint( line, mTrackName );
								this.mTrackData.mNativeSize++;
								// With a map set, the qualified path is used even when preview or
								// plainRead is requested.
								if ( this.mMapDescriptor != null ) {
									last_ret_ = this.mTrackData.addQualifiedPoint( lastTrackPoint, false );
								} else {
									// Preview sampling: the first point is always kept. A kept
									// point more than 0.0003 from the previous kept one resets the
									// stride to 1, and that many following lines are skipped. A
									// point within 0.0001 is dropped and the stride grows by one,
									// and at a stride of 100 the next point is kept whatever its
									// distance.
									if ( preview ) {
										// Distance is measured from the last kept point, which
										// starts as the blank placeholder.
										double ddist = last_ret_.calDoubleDiv( lastTrackPoint );
										if ( ddist > 0.0001 || skipMod == 0 || skipMod >= 100) {
											this.mTrackData.mPoints.addElement( lastTrackPoint );
											this.mTrackData.mTopLeft.topleft( lastTrackPoint );
											this.mTrackData.mBottomRight.bottomright( lastTrackPoint );
											last_ret_ = lastTrackPoint;
											// Example: stride 1, a point at 0.00005 is dropped and
											// the stride becomes 2; a point at 0.0002 is then kept
											// and 2 lines are skipped; a point at 0.0005 resets
											// the stride to 1.
											if ( ddist > 0.0003 || skipMod == 0) {
												//more than meter distance, or less than 100 points -> skip lines
												skipMod = 1;
											}
											// Skipped lines are counted into mAllPoints without
											// being parsed, so waypoints or headers on them are
											// not read either.
											int count = 0;
											for ( count = 0; count < skipMod
												&& (line = reader.readLine() ) != null; count++ ) {
												this.mAllPoints++;
											}
										} else {
											// Each dropped point widens the gap to the next point
											// that is read.
											skipMod++;
										}
										this.mAllPoints++;
										this.mPreviewed = true;
									} else if ( plainRead ) {
										if (lastTrackPoint.hasMetaInfoNoCommand() ) {
											this.mTrackData.mWaypoints.addElement( lastTrackPoint );
										} else {
											this.mTrackData.mPoints.addElement( lastTrackPoint );
										}
									} else {
										last_ret_ = this.mTrackData.addQualifiedPoint( lastTrackPoint, false );
									}
									this.mMinimized = false;
								}
							} catch (Exception e) {
								// A bad line stops a preview, while a full read logs it and goes
								// on with the next line.
								if ( preview ) {
									throw e;
								} else {
									Log.logErrorNoUi( StringTable.mError_0127, e );
								}
							}
						}
						}
						break;
					}

				}
				// A forced mirror runs only with at least two points, and before the first and
				// last points are taken.
				if ( this.mTrackData.mPoints.size() > 1 ) {
					if ( this.mForceMirror ) {
						this.mForceMirror = false;
						this.mTrackData.mirror();
					}
						TrackPoint tf = this.mTrackData.mPoints.firstElement();
						TrackPoint tl = this.mTrackData.mPoints.lastElement();
					    // Preview tracks check handmade from the sampled endpoints; full reads add
					    // the closing simplify point at the total length and the last altitude.
					    if ( preview && this.mAllPoints > 1 && this.mTrackData.mPoints.size() > 0) {
							this.mHandMade = this.mHandMade?true:isHandMade(tf,tl); //if handmade mark stays, if something is stated
						}
						if ( !preview ) {
							this.mTrackData.mSimplifyPoints.addElement( new Tuple2f( this.mTrackStatistic.mTrackLength, tl.getAltitude() ) );
						}
				} else if (preview) {
					// A short preview still gets its last parsed point, unless that point is the
					// one already kept.
					if( lastTrackPoint != null && !lastTrackPoint.Equals(last_ret_) ) {
						this.mTrackData.mPoints.addElement( lastTrackPoint );
						this.mTrackData.mTopLeft.topleft( lastTrackPoint );
						this.mTrackData.mBottomRight.bottomright( lastTrackPoint );
					}
				}

				if ( editableChanged ) {
					TrackUtil.simplifyPoints(this);
				}
				// A negative gain is clamped to 0, and in that case the distance adjustment is
				// skipped.
				if ( this.mTrackStatistic.mAltitudeGain < 0 ) {
					this.mTrackStatistic.mAltitudeGain = 0;
				} else {
					TrackUtil.adjustDistanceWithAltitude( this, editableChanged );
				}
				
				// When the last parsed point is not what the last qualified add returned, it is
				// projected and, unless it has non-temporary meta info, appended so the track ends
				// at the last line. It also takes the total length.
				if ( lastTrackPoint != null && lastTrackPoint != last_ret_) {
					this.fillPixelPos( lastTrackPoint );
					if ( !lastTrackPoint.hasMetaInfoNotTemp() ) {
						this.mTrackData.mPoints.addElement( lastTrackPoint );
					}
					lastTrackPoint.mTrackAltLength = (int) this.mTrackStatistic.mTrackLength;
				}
				if ( this.mMapDescriptor != null ) {
					this.fillPixelPos( this.mTrackData.mTopLeft );
					this.fillPixelPos( this.mTrackData.mBottomRight );
				}

				// Auto-save positions match what was loaded, so the next append writes only new
				// points.
				this.mAutoSavePosition = this.getTrackPointCount();
				this.mAutoSavePositionWaypoints = this.mTrackData.mWaypoints.size();
			}
		}

		/// <summary>
		/// Callers must pass a non-empty line; loadString removes empty lines through isComment
		/// first.
		/// </summary>
		public virtual bool isSectionStart( string line ) {
			return line[0] == '[';
		}

		public virtual bool isComment( string line ) {
			return line.Length == 0 || line[0] == ';';
		}

		public virtual bool isPointsStart( string line ) {
			return line.StartsWith( "--start--" ); //$NON-NLS-1$
		}
		public virtual bool isPointsStartHandmade( string line ) {
			return line.StartsWith( "--start--handmade--" );//$NON-NLS-1$
		}

		/// <summary>
		/// Same precondition as isSectionStart: line[0] needs at least one character.
		/// </summary>
		public virtual bool isPoints( string line ) {
			return line[0] == '(';
		}

		public virtual bool isPointsEnd( string line ) {
			return line.StartsWith( "--end--" );//$NON-NLS-1$
		}

		public virtual bool isPreviewed() {
			return this.mPreviewed;
		}

		/// <summary>
		/// Unpacks each graph entry into an x,y pair: the low 18 bits (mask 262143) times 4 give x,
		/// and the bits from 18 up give y. Example: 1310820 = 5&lt;&lt;18 | 100 gives x=400, y=5.
		/// </summary>
		public virtual int[] getXYGraph() {
			int size = this.mGraph.size();
			int[] xys_new = new int[size * 2];
			int xtoy_index = 0;
			int xys_new_index = 0;
			while ( xtoy_index < size ) {
				int xy = ((java.lang.Integer) this.mGraph.elementAt( xtoy_index )).intValue();
				// The result array holds pairs in order, x at even and y at odd indexes.
				xys_new[xys_new_index] = (xy & 262143) * 4;
				xys_new[xys_new_index + 1] = xy >> 18;
				xtoy_index++;
				xys_new_index += 2;
			}
			return xys_new;
		}

		/// <summary>
		/// Projects with the current descriptor into the shared mPixel_pos buffer.
		/// </summary>
		public virtual void fillPixelPos( TrackPoint tp ) {
			TrackUtil.fillPixelPos( tp, this.mMapDescriptor, this.mPixel_pos );
		}

		/// <summary>
		/// Called after each added point. The first call starts the timer, and an append that holds
		/// back the newest point runs when both interval limits are exceeded or force_save is set.
		/// An empty or blank name skips the save and leaves the counters running. Exceptions are
		/// logged and not rethrown.
		/// </summary>
		public virtual void processAutoSave( bool force_save ) {
			try {
				bool save = false;
				this.mAutoSavePointCount++;
				if ( this.mAutoSaveTimeStamp == 0 ) {
					this.mAutoSaveTimeStamp = SystemJava.currentTimeMillis();
				}
				// Example: 25 points added over 11 minutes gives 660 s, and 660 > 600 together
				// with 25 > 20 triggers a save.
				int difSave = (int)(SystemJava.currentTimeMillis() - this.mAutoSaveTimeStamp ) / 1000;

				if ( difSave > AUTO_SAVE_INTERVALL_SECONDS && this.mAutoSavePointCount > AUTO_SAVE_INTERVALL_POINTS ) {
					save = true;
				}
				if ( force_save || save ) {
					// Counters reset only when an append was actually queued.
					if ( this.mTrackName != null && (this.mTrackName.Trim()).Length > 0) {
						this.saveAppendInternal( SKIP_LAST_POINT );
						this.mAutoSavePointCount = 0;
						this.mAutoSaveTimeStamp = SystemJava.currentTimeMillis();
					}
				}
			} catch (Exception e) {
				Log.logErrorNoUi( StringTable.mError_0091 + e);
			}

		}

		/// <summary>
		/// Reuses the cached index when it is in range and hasDiv(c) on that point returns false;
		/// otherwise it searches the smart point list again and caches the result.
		/// delTrackPointNativ and loadBinary reset the cache to -1.
		/// </summary>
		public virtual int getNearestPoint( Coordinate c ) {
			if ( this.mTrackData.mNearestPoint > -1 && this.mTrackData.mNearestPoint < this.getTrackPointCount()
					&& !this.getTrackPoint( this.mTrackData.mNearestPoint ).hasDiv( c ) ) {
				return this.mTrackData.mNearestPoint;
			}
			// The search covers the list that getSmartTrackPoints returns, which for reduced
			// static tracks differs from mPoints.
			this.mTrackData.mNearestPoint = TrackUtil.getNearestPoint( c, this.getSmartTrackPoints() );
			return this.mTrackData.mNearestPoint;
		}

		/// <summary>
		/// The interpolated coordinate is returned, and its index is stored in mCurrentDisplIdx,
		/// which getNearestDisplPoint reads.
		/// </summary>
		public virtual Coordinate getNearestPointInterpolated( Coordinate c ) {
			int[] res = new int[1];
			Coordinate ret_value = TrackUtil.getNearestPointInterpolated( c, this.getSmartTrackPoints(), res );
			this.mCurrentDisplIdx = res[0];
			return ret_value;
		}

		public virtual int getNearestDisplPoint() {
			return this.mCurrentDisplIdx;
		}

		public virtual void setCurrentDisplIdx( bool iv, int i ) {
			this.mCurrentDisplIdx = i;
			this.mInvDir = iv;
		}

		/// <summary>
		/// Samples the middle point only; example: 7 points check index 3. Values of 0.1 or less,
		/// including -1, count as no altitude.
		/// </summary>
		public virtual bool containsAltitudeInfo() {
			int size = getTrackPointCount();
			if ( size > 0 ) {
				// The live point can be the one sampled when the stored list is empty.
				float alt = getTrackPoint( size / 2 ).getAltitude();
				return alt != -1 && alt > 0.1;
			}
			return false;
		}
		/// <summary>
		/// A full save in mode 3 with nothing skipped and no handmade marker.
		/// </summary>
		public virtual void save( OutputStream ostream, int point_style) {
			save( ostream, point_style, 0, false, 3);
		}
		/// <summary>
		/// Only the first point's stamp is checked.
		/// </summary>
		public virtual bool containsTimestampInfo() {
			return getTrackPointCount() > 0 && getTrackPoint( 0 ).getTimeStamp() != 0;
		}

		/// <summary>
		/// Requires a map descriptor for the pixel projection of c.
		/// </summary>
		public virtual bool isPointNearLineSegent( Coordinate c, TrackPoint t1,	TrackPoint t2 ) {
			int[] pxyxy = this.mMapDescriptor.toXyPoint( c );
			return TrackUtil.isPointNearLineSegent( pxyxy[0], pxyxy[1], t1, t2 );
		}

		/// <summary>
		/// Delegates to the TrackData, and GetHashCode routes through here, so two tracks hash
		/// alike when their data does.
		/// </summary>
		public override int hashCode() {
			if ( this.mTrackData != null ) {
				return this.mTrackData.hashCode();
			}
			return 0;
		}
		public override int GetHashCode() {
			return hashCode();
		}
		public virtual bool hasAltRange( ) {
			return this.mMinAltTrackPoint != null && this.mMaxAltTrackPoint != null;
		}

		/// <summary>
		/// Returns the text before the last '/'. A null name throws, and a name must contain '/'
		/// for Substring to succeed.
		/// </summary>
		public virtual string getDirectory(){
			string url = getName();
			if(url == null){
				throw new Exception("Track.getDirectory() must not be called for tracks without a name url!");
			}
            return url.Substring(0, url.LastIndexOf('/'));
		}

		/// <summary>
		/// Extends the existing corners with every point, so the box can grow but never shrinks.
		/// </summary>
		public virtual void updateBoundingBox() {
			int cnt= mTrackData.mPoints.size();
            object[] values = mTrackData.mPoints.getAllElements();
			for(int i = 0; i < cnt; ++i){
				var im= (TrackPoint)values[i];
				mTrackData.mTopLeft.topleft(im);
				mTrackData.mBottomRight.bottomright(im);
			}
		}

		public virtual void notifyStartRecording(){
			if(mRecordingPausedDurationSeconds < 0){  // RecordingPausedDurationSeconds is only initial -1
				if(mTrackData.mPoints.size() > 0){
					var lastKnownTrackPoint= mTrackData.mPoints.lastElement();
					// Example: created at 1,000,000 ms (1000 s) with a last stored stamp of 940
					// gives an initial pause of 60 s, the gap since the previous recording.
					mRecordingPausedDurationSeconds = (mTrackCreationTimeStamp/1000) - lastKnownTrackPoint.mTimeStamp;
				}else{
					mRecordingPausedDurationSeconds = 0;
				}
			}
			// Resuming after notifyPauseRecording adds the paused time; example: a pause of 30 s
			// lifts 60 to 90.
			if(mRecordingPausedTimeStamp > 0){
				mRecordingPausedDurationSeconds += ((SystemJava.currentTimeMillis() - mRecordingPausedTimeStamp) / 1000);
			}
			mIsRecordingTrack = true;
			mRecordingPausedTimeStamp = 0;
		}

		public virtual void notifyPauseRecording(){
			mRecordingPausedTimeStamp=  SystemJava.currentTimeMillis();
		}

		public virtual bool isRecordingPaused(){
			return mRecordingPausedTimeStamp >0;
		}

		public virtual void notifyStopRecording(){
			mIsRecordingTrack = false;
		}

		public virtual bool isRecordingTrack(){
			return mIsRecordingTrack;
		}

		public virtual long getRecordingStartTimeStamp(){
			return mTrackCreationTimeStamp;
		}

		public virtual long getRecordingPauseDurationSeconds(){
			return mRecordingPausedDurationSeconds;
		}

		public virtual long getRecordingPausedTimeStamp(){
			return mRecordingPausedTimeStamp;
		}

		/// <summary>
		/// A TrackPoi is told to delete itself first, then the poi is stored again as a new
		/// waypoint, so an edit replaces the entry rather than adding a second one.
		/// </summary>
		public virtual void addOrUpdatePoi(valderen.mapobject.Poi poi){
			if(poi is TrackPoi){
				((TrackPoi)poi).delete();
			}
			getWayPoints().addElement(convertPoi2Trackpoint(poi));
		}

		/// <summary>
		/// Start and end markers are added only on request and only for tracks that aren't dynamic.
		/// Waypoints become pois that are read-only unless the track is editable or dynamic, and
		/// conversions returning null are skipped.
		/// </summary>
		public virtual void getPois(valderen.mapobject.PoiCollection retPois, bool addStartEnd){
			if(addStartEnd && !mDynamicallyChanged){	// only add start/end for finished tracks not yet displayed
				requestInsertStartEndPoints(retPois);
			}
			var wayPoints = getWayPoints();
			foreach(object obj in wayPoints){
				var poi = TrackPoi.convertTrackpoint2Poi(this,(TrackPoint)obj);
				if(poi != null){
					poi.setReadOnly(!mEditable && !mDynamicallyChanged);// not editable and finished hence read only
					retPois.addPoi(poi);
				}
			}
		}
		public virtual void getPois(valderen.mapobject.PoiCollection retPois){
			getPois(retPois,!mEditable);// readonly only if not editable
		}

		/// <summary>
		/// Adds the start and end markers as read-only pois when there are at least two. A
		/// non-empty "doc" property is joined with the track's directory and attached to the first
		/// marker, which is also renamed.
		/// </summary>
		public virtual void requestInsertStartEndPoints(valderen.mapobject.PoiCollection retPois){
            object[] obj= mTrackData.mSegmentStartEndPoints.getAllElements();
			int cnt= mTrackData.mSegmentStartEndPoints.size();
			if(cnt > 1){
				string fileName= null;
				// Example: name "/data/tours/a.trk" and doc "info.html" give the directory
				// "/data/tours", which is then joined with "info.html" through
				// ensureSlashAtTheEnd.
				if(getProperties()!=null){
					fileName= getProperties().getString("doc");
					if(fileName!=null && fileName.Length > 0){
						string dir= getName();
						dir= dir.Substring(0,dir.LastIndexOf('/'));
						fileName= pelvabex.util.StringHelper.ensureSlashAtTheEnd(dir)+fileName;						
					}
				}
				for(int i= 0; i < cnt; ++i){
					TrackPoint tp= (TrackPoint)obj[i];
					valderen.mapobject.Poi poi= TrackPoi.convertTrackpoint2Poi(this,tp);
					if(poi != null){
                        // Only the first marker, the start, carries the document link and the
                        // start-tour name.
                        if (i == 0 && fileName != null && fileName.Length > 0){
                            poi.setDocumentUrl(fileName);
                            poi.setName(StringTable.mNavStartTour);
                        }
						poi.setReadOnly(true);
						retPois.addPoi(poi);
					}
				}
			}
		}

		/// <summary>
		/// Builds a waypoint at the poi's coordinate, with a four-field meta info: empty, the name,
		/// the category as text and the property table as text.
		/// </summary>
		public static TrackPoint convertPoi2Trackpoint(valderen.mapobject.Poi poi){
			TrackPoint ret= new TrackPoint(poi.getPosition().getCoordinate(),"","");
			var sprops= poi.getProperties().ToString();
			// The array length, 4, is passed as the field count and 0 as the offset to the meta
			// info constructor.
			var retMetaInfo= new string[]{"",poi.getName(),java.lang.StringJava.valueOf(poi.getCategory()),sprops};
			TrackPointMetaInfo tpmi= new TrackPointMetaInfo(retMetaInfo, retMetaInfo.Length, 0);
			ret.setMetaInfo(tpmi);
			return ret;
		}

		/// <summary>
		/// Formats the first point's stamp, the live point included, through java.util.Date;
		/// returns null for an empty track. getPrintEndTime does the same with the last point.
		/// </summary>
		public virtual string getPrintStartTime(){
			if(this.getTrackPointCount()>0){
				long ts= getTrackPoint(0).getTimeStamp();
                java.util.Date date = new java.util.Date(ts);
				string ret= pelvabex.util.DateHelper.date2string(date);
				return ret;
			}
			return null;
		}
		
		public virtual string getPrintEndTime(){
			if(this.getTrackPointCount()>0){
				long ts= getTrackPoint(getTrackPointCount()-1).getTimeStamp();
                java.util.Date date = new java.util.Date(ts);
				string ret= pelvabex.util.DateHelper.date2string(date);
				return ret;
			}
			return null;
		}

		/// <summary>
		/// Collects pois with getPois, whose start and end markers depend on mEditable, and returns
		/// true at the first one whose category equals GENERAL_NAVPOINT.
		/// </summary>
		public virtual bool hasNavPois(){
			var myPois= new valderen.mapobject.PoiCollection();
			this.getPois(myPois);
			var foundNavPois= myPois.getPois();
			for(int i=0;i< foundNavPois.size();i++){
				if(foundNavPois.elementAt(i).getCategory() ==
					valderen.mapobject.importer.OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory()){
					return true;
				}
			}
			return false;
		}
        /// <summary>
        /// FileIo job for a full save: process hands the output stream to save(OutputStream…) with
        /// the stored handmade flag and the job's mode, resuming at no index beyond what that
        /// method decides.
        /// </summary>
        public class SaveTrackFileIo : pelvabex.io.FileIo {
           bool handmade;
	        Track thisTrack; 

	        public SaveTrackFileIo(string mTrackName, bool handmade, Track thisTrack)
                : base(mTrackName) {
                this.handmade = handmade;
                this.thisTrack = thisTrack;
            }
            public SaveTrackFileIo(string mTrackName, int i, bool handmade, Track thisTrack)
                : base(mTrackName, i) {
                this.handmade = handmade;
                this.thisTrack = thisTrack;
            }
            public SaveTrackFileIo(string mTrackName, int i, int s, bool handmade, Track thisTrack)
                : base(mTrackName, i, s) {
                this.handmade = handmade;
                this.thisTrack = thisTrack;
            }
            public SaveTrackFileIo(string mTrackName, int i, object o, bool handmade, Track thisTrack)
                : base(mTrackName, i, o) {
                this.handmade = handmade;
                this.thisTrack = thisTrack;
            }

            /// <summary>
            /// Zero points are skipped here; whether earlier rows are rewritten depends on the mode
            /// that save(OutputStream…) receives.
            /// </summary>
            public override void process(InputStream istream, OutputStream ostream, object context) {
                thisTrack.save(ostream, thisTrack.mPointStyle, 0, this.handmade, mMode);
            }
	    }
        /// <summary>
        /// Same job as SaveTrackFileIo with an identical process body.
        /// </summary>
        public class SaveTrackFileIo2 : pelvabex.io.FileIo {
           bool handmade;
	        Track thisTrack; 

	        public SaveTrackFileIo2(string mTrackName, bool handmade, Track thisTrack)
                : base(mTrackName) {
                this.handmade = handmade;
                this.thisTrack = thisTrack;
            }
            public SaveTrackFileIo2(string mTrackName, int i, bool handmade, Track thisTrack)
                : base(mTrackName, i) {
                this.handmade = handmade;
                this.thisTrack = thisTrack;
            }
            public SaveTrackFileIo2(string mTrackName, int i, int s, bool handmade, Track thisTrack)
                : base(mTrackName, i, s) {
                this.handmade = handmade;
                this.thisTrack = thisTrack;
            }
            public SaveTrackFileIo2(string mTrackName, int i, object o, bool handmade, Track thisTrack)
                : base(mTrackName, i, o) {
                this.handmade = handmade;
                this.thisTrack = thisTrack;
            }

            public override void process(InputStream istream, OutputStream ostream, object context) {
                thisTrack.save(ostream, thisTrack.mPointStyle, 0, this.handmade, mMode);
            }
	    }
	    /// <summary>
	    /// FileIo job for appending saves; carries the number of newest points to hold back into
	    /// save(OutputStream…).
	    /// </summary>
	    public class AppendTrackFileIo : pelvabex.io.FileIo {
            int dontSaveLastNPoints;
	        Track thisTrack;

	        public AppendTrackFileIo(string mTrackName, int dontSaveLastNPoints, Track thisTrack)
                : base(mTrackName) {
                this.dontSaveLastNPoints = dontSaveLastNPoints;
                this.thisTrack = thisTrack;
            }
            public AppendTrackFileIo(string mTrackName, int i, int dontSaveLastNPoints, Track thisTrack)
                : base(mTrackName, i) {
                this.dontSaveLastNPoints = dontSaveLastNPoints;
                this.thisTrack = thisTrack;
            }
            public AppendTrackFileIo(string mTrackName, int i, int s, int dontSaveLastNPoints, Track thisTrack)
                : base(mTrackName, i, s) {
                this.dontSaveLastNPoints = dontSaveLastNPoints;
                this.thisTrack = thisTrack;
            }
            public AppendTrackFileIo(string mTrackName, int i, object o, int dontSaveLastNPoints, Track thisTrack)
                : base(mTrackName, i, o) {
                this.dontSaveLastNPoints = dontSaveLastNPoints;
                this.thisTrack = thisTrack;
            }

            /// <summary>
            /// handmade is always false for appends, so an appended header never carries the
            /// handmade marker.
            /// </summary>
            public override void process(InputStream istream, OutputStream ostream, object context) {
                thisTrack.save(ostream, thisTrack.mPointStyle, this.dontSaveLastNPoints, false, mMode);
            }
	    }
	    /// <summary>
	    /// FileIo job for the final save. saveFinish passes the same track as both track and
	    /// thisTrack, and finish runs the follow-up work and the callback.
	    /// </summary>
	    public class FinishTrackFileIo : pelvabex.io.FileIo {
	        Track track;
            Runnable call;
	        Track thisTrack;

                public FinishTrackFileIo(string mTrackName, Track track, Runnable call, Track thisTrack)
                    : base(mTrackName) {
                    this.track = track;
                    this.call = call;
                    this.thisTrack = thisTrack;
                }
                public FinishTrackFileIo(string mTrackName, int i, Track track, Runnable call, Track thisTrack)
                    : base(mTrackName, i) {
                    this.track = track;
                    this.call = call;
                    this.thisTrack = thisTrack;
                }
                public FinishTrackFileIo(string mTrackName, int i, int s, Track track, Runnable call, Track thisTrack)
                    : base(mTrackName, i, s) {
                    this.track = track;
                    this.call = call;
                    this.thisTrack = thisTrack;
                }
                public FinishTrackFileIo(string mTrackName, int i, object o, Track track, Runnable call, Track thisTrack)
                    : base(mTrackName, i, o) {
                    this.track = track;
                    this.call = call;
                    this.thisTrack = thisTrack;
                }

                public override void process(InputStream istream, OutputStream ostream, object context) {
                    thisTrack.save(ostream, thisTrack.mPointStyle, 0, false, mMode);
                }

                /// <summary>
                /// When the track length is still zero and auto-save is off, it rebuilds statistics
                /// and renames the file. mSaveFinish returns to true only inside the zero-length
                /// branch. The callback is queued on the GUI thread whenever one was given.
                /// </summary>
                public override void finish() {
                    // A length of zero means the statistics haven't been built yet, so they are
                    // rebuilt before the rename uses them.
                    if (this.track.mTrackStatistic.mTrackLength == 0) { 
                        if (!thisTrack.mAutoSave) {
                            try {
                                thisTrack.loadQualified(false);
                            } catch (Exception ex) {
                                ex.printStackTrace();
                            }
                            TrackUtil.renameTrackWithDetail(track, true);
                        }
                        thisTrack.mSaveFinish = true;
                    }
                    // The callback is queued through callSerially, not run directly, so it
                    // executes on the GUI thread.
                    if (call != null) {
                        pelvabex.gui.GuiMaster.callSerially(call);
                    }
                }
	    }
	    /// <summary>
	    /// FileIo job that reads a track. GPX in preview is imported only. A full GPX load imports
	    /// again when nothing was imported yet or the import had more points than are now held,
	    /// then always runs loadQualified. Other files go to loadString.
	    /// </summary>
	    public class LoadTrackFileIo : pelvabex.io.FileIo {
            ITrackLoadFilter filter;
            bool gpxFile;
            bool preview;
            bool plainRead;
            bool encoding_save_mode;
	        Track thisTrack;

               public LoadTrackFileIo(string mTrackName, ITrackLoadFilter filter, bool gpxFile, bool preview, bool plainRead, bool encoding_save_mode, Track thisTrack )
                : base(mTrackName) {
                this.filter = filter;
                this.gpxFile = gpxFile;
                this.preview = preview;
                this.plainRead = plainRead;
                this.encoding_save_mode = encoding_save_mode;
                this.thisTrack = thisTrack;
            }
            public LoadTrackFileIo(string mTrackName, int i, ITrackLoadFilter filter, bool gpxFile, bool preview, bool plainRead, bool encoding_save_mode, Track thisTrack)
                : base(mTrackName, i) {
                this.filter = filter;
                this.gpxFile = gpxFile;
                this.preview = preview;
                this.plainRead = plainRead;
                this.encoding_save_mode = encoding_save_mode;
                this.thisTrack = thisTrack;
            }
            public LoadTrackFileIo(string mTrackName, int i, int s, ITrackLoadFilter filter, bool gpxFile, bool preview, bool plainRead, bool encoding_save_mode, Track thisTrack)
                : base(mTrackName, i, s) {
                this.filter = filter;
                this.gpxFile = gpxFile;
                this.preview = preview;
                this.plainRead = plainRead;
                this.encoding_save_mode = encoding_save_mode;
                this.thisTrack = thisTrack;
            }
            public LoadTrackFileIo(string mTrackName, int i, object o, ITrackLoadFilter filter, bool gpxFile, bool preview, bool plainRead, bool encoding_save_mode, Track thisTrack)
                : base(mTrackName, i, o) {
                this.filter = filter;
                this.gpxFile = gpxFile;
                this.preview = preview;
                this.plainRead = plainRead;
                this.encoding_save_mode = encoding_save_mode;
                this.thisTrack = thisTrack;
            }

            /// <summary>
            /// The stream comes from the FileIo base; the flags captured at construction choose the
            /// loader.
            /// </summary>
            public override void process(InputStream istream, OutputStream ostream, object context) {
                if(gpxFile){
                    if(preview){
                        thisTrack.loadGpx(istream,encoding_save_mode);				
                    }else{
                        // Example: mNativeSize 500 with 120 points held, such as a reduced list,
                        // triggers a new import; 0 means no import has happened yet.
                        if(thisTrack.mTrackData.mNativeSize > thisTrack.mTrackData.mPoints.size()
                                                        || thisTrack.mTrackData.mNativeSize == 0) {
                            thisTrack.loadGpx(istream,encoding_save_mode);
                        }
                        thisTrack.loadQualified(false);
								
                    }
						
                }else{
                    thisTrack.loadString( istream, preview, filter, plainRead );
                }
            }
	    }
	    /// <summary>
	    /// Same loader job as LoadTrackFileIo with an identical process body.
	    /// </summary>
	    public class LoadTrackFileIo2 : pelvabex.io.FileIo {
            ITrackLoadFilter filter;
            bool gpxFile;
            bool preview;
            bool plainRead;
            bool encoding_save_mode;
	        Track thisTrack;

               public LoadTrackFileIo2(string mTrackName, ITrackLoadFilter filter, bool gpxFile, bool preview, bool plainRead, bool encoding_save_mode, Track thisTrack ) : base(mTrackName) {
                this.filter = filter;
                this.gpxFile = gpxFile;
                this.preview = preview;
                this.plainRead = plainRead;
                this.encoding_save_mode = encoding_save_mode;
                this.thisTrack = thisTrack;
            }
            public LoadTrackFileIo2(string mTrackName, int i, ITrackLoadFilter filter, bool gpxFile, bool preview, bool plainRead, bool encoding_save_mode, Track thisTrack)
                : base(mTrackName, i) {
                this.filter = filter;
                this.gpxFile = gpxFile;
                this.preview = preview;
                this.plainRead = plainRead;
                this.encoding_save_mode = encoding_save_mode;
                this.thisTrack = thisTrack;
            }
            public LoadTrackFileIo2(string mTrackName, int i, int s, ITrackLoadFilter filter, bool gpxFile, bool preview, bool plainRead, bool encoding_save_mode, Track thisTrack)
                : base(mTrackName, i, s) {
                this.filter = filter;
                this.gpxFile = gpxFile;
                this.preview = preview;
                this.plainRead = plainRead;
                this.encoding_save_mode = encoding_save_mode;
                this.thisTrack = thisTrack;
            }
            public LoadTrackFileIo2(string mTrackName, int i, object o, ITrackLoadFilter filter, bool gpxFile, bool preview, bool plainRead, bool encoding_save_mode, Track thisTrack)
                : base(mTrackName, i, o) {
                this.filter = filter;
                this.gpxFile = gpxFile;
                this.preview = preview;
                this.plainRead = plainRead;
                this.encoding_save_mode = encoding_save_mode;
                this.thisTrack = thisTrack;
            }
            public override void process(InputStream istream, OutputStream ostream, object context) {
                if(gpxFile){
                    if(preview){
                        thisTrack.loadGpx(istream,encoding_save_mode);				
                    }else{
                        if(thisTrack.mTrackData.mNativeSize > thisTrack.mTrackData.mPoints.size()
                                                        || thisTrack.mTrackData.mNativeSize == 0) {
                            thisTrack.loadGpx(istream,encoding_save_mode);
                        }
                        thisTrack.loadQualified(false);
								
                    }
						
                }else{
                    thisTrack.loadString( istream, preview, filter, plainRead );
                }
            }
	    }
	}
}
