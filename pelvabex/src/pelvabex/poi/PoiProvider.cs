/*
 * Collects points of interest for the map from several sources and publishes them as one clustered
 * PoiCollection. The sources are a global local storage, extra storages found in the pois
 * directory, the opened and recording tracks, tour search results, and an online storage. Requests
 * enter through getPois(bool, listener), which compares the map center, tracks, scale and tour
 * result with remembered values. When something changed or mDirty is set, it clears the POI
 * executor's queue and queues GetPoisRunnable. getPoisInternal gathers local results and may queue
 * an online fetch that comes back through AddPoisToClusteringRunnable.
 * addPoisToInternalClusteringAndNotify then merges, clusters, replaces mResultTrack and notifies
 * callbacks and registered listeners. Store and remove requests pass through run(object) on a
 * separate store executor, and the enabled flag and categories persist as properties that are
 * cached lazily.
 */
using System;

using pelvabex.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.track;
using pelvabex.track.tour;
using pelvabex.track.tour.provider;
using pelvabex.map;
using shared.valderen.log;
using shared.valderen.mapobject;
using shared.valderen.location;
using shared.valderen.io;
using shared.valderen.mapobject.importer;
using shared.valderen.mapobject.clustering;
using shared.valderen.track;
using shared.valderen.track.tour;
using shared.valderen.track.tour.searchtypes;
using shared.valderen.util;
using shared.valderen.langjava;
using javax.microedition.midlet;
using pelvabex.map.descriptor;
using java.lang;
using java.io;
using java.util;
using pelvabex.io;
using valderen.mapobject.clustering;

namespace pelvabex.poi
{
	public class PoiProvider : ObjectJava, IPoi, RunnableWithParams
	{
		/// <summary>
		/// Resets the result collections, the waypoint counter, the listener table and the tour
		/// results. The constructor calls it first, so these fields hold values before any storage
		/// is created. mPoisEnabled starts as NotSet so that the first getPoisEnabled call reads
		/// the stored property.
		/// </summary>
		private void initMembers()
		{
			mResultTrack = new PoiCollection();
			mEmptyPois = new PoiCollection();
			mWaypointCount = 0;
			mPoiProviderListenerHash = new Hashtable<string, IPoiProviderListener>();
			mPoisEnabled = TriStateBoolean.NotSet;

			tourSearchResult = null;
			tourSearchResultDisplayed = null;
		}
		/// <summary>
		/// Singleton slot. getInstance fills it lazily, dbgSetup can replace it, and initStatic
		/// closes and clears it.
		/// </summary>
		public static PoiProvider mInstance;

		public static void dbgSetup(PoiProvider poiProvider)
		{
			PoiProvider.mInstance = poiProvider;
		}
		/// <summary>
		/// Latest merged and clustered POI set. addPoisToInternalClusteringAndNotify replaces it
		/// after each merge, and storePoi also appends to it directly so a new POI appears before
		/// the reload finishes.
		/// </summary>
		public PoiCollection mResultTrack;

		/// <summary>
		/// Returned and passed to callbacks while POIs are disabled, so callers get an empty
		/// collection rather than null.
		/// </summary>
		public PoiCollection mEmptyPois;

		public PoiStorage mGlobalPoiStorage;

		public PoiStorageNet mOnlinePoiStorage;

		/// <summary>
		/// Shared clusterer that is restarted for every merge; merges run under lock(this) so two
		/// merges never feed it at once.
		/// </summary>
		public ClusterStrategyGreedy mPoiClusterer;

		/// <summary>
		/// Numbers unnamed waypoints in storePoiInternal; it starts at zero for each new provider,
		/// so numbering restarts when the singleton is recreated.
		/// </summary>
		public int mWaypointCount;

		/// <summary>
		/// Map cached for ACTION_REPAINT; it is fetched from Application on first use while it is
		/// null.
		/// </summary>
		public IMap mMap;

		/// <summary>
		/// Forces the next getPois(bool, listener) to reload even when no observed value changed;
		/// only a successful merge clears it.
		/// </summary>
		public bool mDirty = false;

		/// <summary>
		/// Together with mDirty, keeps a forced reload off the network: GetPoisRunnable gets
		/// allowNet only when allowNetExt holds and either mDirty or mDirtyLocalOnly is false.
		/// </summary>
		public bool mDirtyLocalOnly = false;

		/// <summary>
		/// Scale of the last reload; getPois reloads when the current factor is not equal to it
		/// within tolerance 0.1 as MathUtil.equalsRelative defines it.
		/// </summary>
		public double mLastPixel2MeterFactor = 0;

		/// <summary>
		/// Extra storages, loaded lazily by getAdditionalPoiStorages. Null means not loaded yet or
		/// closed; an empty list means none were found, which sends every category to the online
		/// storage.
		/// </summary>
		public VectorNS<PoiStorage> mPoiStorages;

		public Hashtable<string, IPoiProviderListener> mPoiProviderListenerHash;

		/// <summary>
		/// Cached enabled categories; this stays null until getCategories loads them, and callers
		/// receive this same vector.
		/// </summary>
		public VectorNS<Integer> mCategories;

		/// <summary>
		/// One-element list holding the camera category, used as the online category list when
		/// local storages exist.
		/// </summary>
		public VectorNS<Integer> mCamCategorie;

		public TriStateBoolean mPoisEnabled;

		/// <summary>
		/// tourSearchResult is the newest tour search and tourSearchResultDisplayed the one already
		/// merged into mResultTrack; getPois reloads whenever the two are different objects.
		/// tourLastEnabled is the last tours-enabled flag seen by shouldLoadTours.
		/// </summary>
		public TourSearchResult tourSearchResult;
		public TourSearchResult tourSearchResultDisplayed;
		public bool tourLastEnabled;

		/// <summary>
		/// Track and waypoint counts remembered at the last reload, which
		/// doesTrackOrMapRequireReload compares against the current tracks.
		/// </summary>
		public Track mLastOpenedTrack;

		public int mLastOpenedTrackWaypointCount;

		public MapDescriptor mLastOpenedMap;

		public Track mLastRecordingTrack;

		public int mLastRecordingTrackWaypointCount;

		/// <summary>
		/// Categories are stored joined by '@'; an empty value means the defaults.
		/// </summary>
		public const string EnabledPoiCategoriesProperty = "enabled.poi.categories";

		public const string EnabledPoiProperty = "enabled.poi";

		/// <summary>
		/// Loads the categories once and caches them. If the property is missing, blank or fails to
		/// parse, mCategories stays null and the defaults are used instead. For example, the value
		/// "5@12" is split at '@' into the categories 5 and 12. The cached vector itself is
		/// returned, so a caller that changes it changes the cache, which is why getPoisInternal
		/// clones it before removing entries.
		/// </summary>
		public virtual VectorNS<Integer> getCategories()
		{
			if (mCategories == null)
			{
				try
				{
					// ---------- load from settings
					string cats = PropertyManagerMe.getInstance().getProperty(PoiProvider.EnabledPoiCategoriesProperty);
					// empty list if no category hold
					if (cats != null && StringEx.trim(cats).Length > 0)
					{
						// adding each enabled categorie weather or not its in the hashtable
						mCategories = CollectionHelper.splitTyped<java.lang.Integer>(cats, '@', typeof(java.lang.IntegerJava));
					}
				} catch (Exception ex)
				{
					Log.logErrorNoUi("getCategories", ex);
				}
			}
			if (mCategories == null)
			{
				mCategories = getCategoriesDefault();
			}
			return mCategories;
		}

		/// <summary>
		/// Persists the flag as "true" or "false", forces a reload and then updates the cache. If
		/// writing the property throws, neither the reload nor the cache update happens.
		/// </summary>
		public virtual void setPoisEnabled(bool f)
		{
			try {
				PropertyManagerMe.getInstance().setProperty(PoiProvider.EnabledPoiProperty, f ? "true" : "false");
				// we need to reload in case it becames enabled again
				enforceReloadPois();
				mPoisEnabled = TriStateBoolean.fromBool(f);
			} catch (Exception e) {
				Log.logErrorNoUi("setCategories", e);
			}
		}

		/// <summary>
		/// Does nothing while the enabled state is still NotSet, that is before getPoisEnabled or
		/// setPoisEnabled has run. Otherwise it enables POIs and adds the category unless it is
		/// already present. Adding goes through setCategories, which persists the list and triggers
		/// a reload.
		/// </summary>
		public virtual void requestCategoryVisible(int category)
		{
			if (mPoisEnabled == TriStateBoolean.NotSet)
			{
				// shouldnt happen
				return;
			}
			if (mCategories == null)
			{
				mCategories = getCategories();
			}

			if (!mPoisEnabled.isEnabled())
			{
				setPoisEnabled(true);
			}
			if (!mCategories.contains(category))
			{
				mCategories.addElement(category);
				setCategories(mCategories);
			}
		}

		/// <summary>
		/// Any stored value other than "false", including a missing property, counts as enabled. If
		/// reading fails, the state falls back to Enabled so it never stays NotSet after this call.
		/// </summary>
		public virtual bool getPoisEnabled()
		{
			if (mPoisEnabled == TriStateBoolean.NotSet) {
				try {
					string enabledStr = PropertyManagerMe.getInstance().getProperty(PoiProvider.EnabledPoiProperty);
					this.mPoisEnabled = TriStateBoolean.fromBool(enabledStr == null || !enabledStr.Equals("false"));
				} catch (Exception e) {
					Log.logErrorNoUi("getPoisEnabled", e);
				}
				if (mPoisEnabled == TriStateBoolean.NotSet) {
					mPoisEnabled = TriStateBoolean.Enabled;
				}
			}
			return mPoisEnabled.isEnabled();
		}

		/// <summary>
		/// When the list equals the defaults, an empty string is stored, so getCategories falls
		/// back to the defaults again. Otherwise the values are joined with "@"; for example, [5,
		/// 12] becomes "5@12". The given vector becomes the cache by reference even if persisting
		/// failed, and a reload is forced afterwards.
		/// </summary>
		public virtual void setCategories(VectorNS<Integer> categories)
		{
			bool defaults = CollectionHelper.areEquals(categories, getCategoriesDefault());
			try {
				if (defaults) {
					PropertyManagerMe.getInstance().setProperty(PoiProvider.EnabledPoiCategoriesProperty, "");
				} else {
					string cats = CollectionHelper.concatValues(categories, "@");
					PropertyManagerMe.getInstance().setProperty(PoiProvider.EnabledPoiCategoriesProperty, cats);
				}
			} catch (Exception e) {
				Log.logErrorNoUi("setCategories", e);
			}
			this.mCategories = categories;
			enforceReloadPois();
		}

		/// <summary>
		/// Builds a new vector on every call, so callers may modify it freely; it holds six
		/// categories.
		/// </summary>
		public virtual VectorNS<Integer> getCategoriesDefault()
		{
			VectorNS<Integer> cats = new VectorNS<Integer>();
			cats.add(OsmCategories.getInstance().GENERAL_WAYPOINT.getCategory());
			cats.add(OsmCategories.getInstance().GENERAL_CAMERA.getCategory());
			cats.add(OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory());
				cats.add(OsmCategories.getInstance().NATURAL_PEAK.getCategory());
			cats.add(OsmCategories.getInstance().TOURISM_ALPINE_HUT.getCategory());
			cats.add(OsmCategories.getInstance().PLACE_CAPITAL.getCategory());
			return cats;
		}

		/// <summary>
		/// Lists the online, global and extra storages in that order and skips any that are null.
		/// Extra storages are not loaded here, so they are missing if getAdditionalPoiStorages has
		/// not run yet.
		/// </summary>
		public virtual VectorNS<PoiStorageBase> getPoiStorages()
		{
			VectorNS<PoiStorageBase> poiStorages = new VectorNS<PoiStorageBase>();
			if (mOnlinePoiStorage != null)
			{
				poiStorages.addElement(mOnlinePoiStorage);
			}
			if (mGlobalPoiStorage != null)
			{
				poiStorages.addElement(mGlobalPoiStorage);
			}
			if (mPoiStorages != null)
			{
				foreach (PoiStorage poiStorage in mPoiStorages)
				{
					poiStorages.addElement(poiStorage);
				}
			}
			return poiStorages;
		}

		/// <summary>
		/// Closes the global storage and the extra storages, but not the online storage.
		/// mPoiStorages keeps its reference, and an exception stops the remaining closes.
		/// </summary>
		public virtual void close()
		{
			try
			{
				if (mGlobalPoiStorage != null)
				{
					mGlobalPoiStorage.close();
				}
				if (mPoiStorages != null)
				{
					foreach (PoiStorage localPoiStorage in mPoiStorages)
					{
						localPoiStorage.close();
					}
				}
			}
			catch (Exception ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Creates the global and online storages and queues a schema update for the global storage
		/// on the same executor used for POI loads. If creation throws, the error is logged and the
		/// provider stays usable with null storages, which getPois and getPoisInternal check for.
		/// The clusterer is created outside the try, so it exists in every case.
		/// </summary>
		public PoiProvider()
		{
			this.initMembers();
			try
			{
				// init ver local storage
				mGlobalPoiStorage = new PoiStorage(Application.getInstance().getDirectory("pois"));
				mOnlinePoiStorage = new PoiStorageNet();

				Executor.exec(new UpdateSchemaRunnable(this), ExecutorId.POI_PROVIDER_TASK_ID);

				mCamCategorie = new VectorNS<Integer>();
				mCamCategorie.add(OsmCategories.getInstance().GENERAL_CAMERA.getCategory());
			}
			catch (RuntimeException ex)
			{
				ex.printStackTrace();
				Log.logErrorNoUi("ERR: Creating Global Poi Storage! " + ex);
			}
			catch (Exception t)
			{
				Log.logErrorNoUi("ERROR: Creating Global Poi Storage! " + t);
			}
			mPoiClusterer = new ClusterStrategyGreedy();
		}
		/// <summary>
		/// Runs requestUpdateSchema on the global storage of the provider it was given.
		/// </summary>
		public class UpdateSchemaRunnable : Runnable
		{
			PoiProvider This_xx_PoiProvider_0;

			public UpdateSchemaRunnable(PoiProvider This_xx_PoiProvider_0) {
				this.This_xx_PoiProvider_0 = This_xx_PoiProvider_0;
			}


			public virtual void run()
			{
				This_xx_PoiProvider_0.mGlobalPoiStorage.requestUpdateSchema();
			}
		}


		/// <summary>
		/// Runs queued store and remove commands. param is an object array holding the Integer
		/// action code at index 0, the Poi at index 1 and an optional Runnable at index 2, which
		/// runs through GuiMaster.callSerially after the change. Each change is followed by
		/// enforceReloadPois(true), a reload limited to local sources. Unknown codes are ignored.
		/// Failures are logged with the action code, which stays 0 if reading the code itself
		/// failed.
		/// </summary>
		public virtual void run(object param)
		{
			object[] cmds = (object[])param;
			int cmd = 0;
			try
			{
				cmd = ((Integer)cmds[0]).intValue();
				switch (cmd)
				{
					case PoiProvider.ACTION_REMOVE_POI:
					{
						removePoiInternal((Poi)cmds[1]);
						enforceReloadPois(true);
						// Runnable guiCallback
						if (cmds.Length >= 3 && cmds[2] != null)
						{
							GuiMaster.callSerially((Runnable)cmds[2]);
						}
					}
					break;
					case PoiProvider.ACTION_STORE_POI:
					{
						storePoiInternal((Poi)cmds[1]);
						enforceReloadPois(true);
						// Runnable guiCallback
						if (cmds.Length >= 3 && cmds[2] != null)
						{
							GuiMaster.callSerially((Runnable)cmds[2]);
						}
					}
					break;
					// Repaints through the cached map, fetching it from Application the first
					// time.
					case PoiProvider.ACTION_REPAINT:
					{
						if (mMap != null)
						{
							mMap.repaintApp();
						}
						else
						{
							mMap = Application.getInstance().getMap();
							if (mMap != null)
							{
								mMap.repaintApp();
							}
						}
					}
					break;
				}

			}
			catch (Exception t)
			{
				Log.logErrorNoUi("ERROR: Action " + cmd + " " + t, t);
			}
		}
		/// <summary>
		/// Action codes placed at index 0 of the command array. ACTION_NO has no case in run, so it
		/// does nothing.
		/// </summary>
		public const int ACTION_NO = 0;
		public const int ACTION_REMOVE_POI = 1;
		public const int ACTION_STORE_POI = 2;
		public const int ACTION_REPAINT = 4;

		public virtual PoiCollection getLastPois()
		{
			return mResultTrack;
		}

		/// <summary>
		/// Forced reload that may use the network.
		/// </summary>
		public virtual void enforceReloadPois()
		{
			enforceReloadPois(false);
		}

		public virtual void enforceReloadPois(bool localOnly)
		{
			enforceReloadPois(localOnly, null);
		}
		/// <summary>
		/// Setting mDirty makes getPois skip its change checks. allowNetExt is the inverse of
		/// localOnly, so enforceReloadPois(true) calls getPois(false, ...), and the expression in
		/// getPois then also gives GetPoisRunnable allowNet false.
		/// </summary>
		public virtual void enforceReloadPois(bool localOnly, IPoiProviderListener updatedCb)
		{
			mDirty = true;
			mDirtyLocalOnly = localOnly;
			getPois(!localOnly, updatedCb);
		}
		/// <summary>
		/// Queues removal on the store executor and returns at once; the reload and the GUI
		/// callback follow from run(object).
		/// </summary>
		public virtual void removePoi(Poi poi, Runnable guiCallback)
		{
			Executor.exec(new Runnable2RunnableWithParams(this, new object[] { new Integer(PoiProvider.ACTION_REMOVE_POI), poi, guiCallback }), ExecutorId.POI_PROVIDER_STORE_TASK_ID);
		}

		/// <summary>
		/// init closes the extra storages, which sets mPoiStorages to null so the next
		/// getAdditionalPoiStorages rescans the directory, and then deletes the file. show logs any
		/// error recorded in mErr and then runs the callback if there is one.
		/// </summary>
		public virtual void deletePoiFile(string localFileUrl, Runnable guiCallback)
		{
			Executor.exec(new DeletePoiFileTask(guiCallback, localFileUrl, this),ExecutorId.POI_PROVIDER_STORE_TASK_ID);
		}

		public class DeletePoiFileTask : UITask
		{
			private Runnable guiCallback;
			private string localFileUrl;
			PoiProvider This_xx_PoiProvider_0;

			public DeletePoiFileTask(Runnable guiCallback, string localFileUrl, PoiProvider This_xx_PoiProvider_0)
			{
				this.guiCallback = guiCallback;
				this.localFileUrl = localFileUrl;
				this.This_xx_PoiProvider_0 = This_xx_PoiProvider_0;
			}
			public DeletePoiFileTask(bool p0, Runnable guiCallback, string localFileUrl, PoiProvider This_xx_PoiProvider_0) : base(p0)
			{
				this.guiCallback = guiCallback;
				this.localFileUrl = localFileUrl;
				this.This_xx_PoiProvider_0 = This_xx_PoiProvider_0;
			}

			public override void init()
			{
				This_xx_PoiProvider_0.closePoiStorages();
				FileIo.delete(localFileUrl);
			}

			public override void show()
			{
				if (mErr != null)
				{
					Log.logErrorNoUi("Deleting file \"" + localFileUrl + "\" failed!", mErr);
				}
				if (guiCallback != null)
				{
					guiCallback.run();
				}
			}
		}

		/// <summary>
		/// One-shot query for a bounding box that does not touch mResultTrack or the global
		/// storage. When the extra storage list is empty, the online storage is queried on the net
		/// executor and the result arrives through GuiMaster.callSerially. Otherwise each extra
		/// storage fills dstWaypoints synchronously and the callback runs on the calling thread.
		/// </summary>
		public virtual void getPois(BoundingBox bbox, VectorNS<Integer> categories, IPoiProviderListener poiCallback)
		{
			PoiCollection dstWaypoints = new PoiCollection();
			try
			{
				VectorNS<PoiStorage> poiStorages = getAdditionalPoiStorages();
				if (poiStorages != null && poiStorages.size() == 0)
				{
					Executor.getAndCreateById(ExecutorId.POI_PROVIDER_TASK_NET_ID);
					Executor.exec(new LoadOnlinePoisRunnable(categories, poiCallback, dstWaypoints, bbox, this), ExecutorId.POI_PROVIDER_TASK_NET_ID);
				}
				else
				{
					foreach (PoiStorage poiStorage in poiStorages)
					{
						// all
						poiStorage.getPois(bbox, categories, 0, dstWaypoints);
					}
					poiCallback.onPoisChanged(dstWaypoints);
				}
			}
			catch (Exception ex)
			{
				Log.logErrorNoUi("getPois (BBOX): ", ex);
			}
		}
		/// <summary>
		/// Without a network connection the callback still receives the collection, which is empty
		/// in that case. Exceptions are swallowed, and then the callback is not called.
		/// </summary>
		public class LoadOnlinePoisRunnable : Runnable
		{
			private VectorNS<Integer> categories;

			private IPoiProviderListener poiCallback;

			private PoiCollection dstWaypoints;

			private BoundingBox bbox;

			PoiProvider This_xx_PoiProvider_0;

			public LoadOnlinePoisRunnable(VectorNS<Integer> categories, IPoiProviderListener poiCallback, PoiCollection dstWaypoints, BoundingBox bbox, PoiProvider This_xx_PoiProvider_0)
			{
				this.categories = categories;
				this.poiCallback = poiCallback;
				this.dstWaypoints = dstWaypoints;
				this.bbox = bbox;
				this.This_xx_PoiProvider_0 = This_xx_PoiProvider_0;
			}



			public virtual void run()
			{
				try
				{
					if (Application.hasNet())
					{
						This_xx_PoiProvider_0.mOnlinePoiStorage.getPois(bbox, categories, 0, dstWaypoints);
					}
					if (poiCallback != null)
					{
						GuiMaster.callSerially(new NotifyOnlinePoisRunnable(poiCallback, dstWaypoints));
					}
				}
				catch (Exception)
				{
				}
			}
			public class NotifyOnlinePoisRunnable : Runnable
			{
				private IPoiProviderListener poiCallback;
				private PoiCollection dstWaypoints;

				public NotifyOnlinePoisRunnable(IPoiProviderListener poiCallback, PoiCollection dstWaypoints)
				{
					this.poiCallback = poiCallback;
					this.dstWaypoints = dstWaypoints;
				}

				public virtual void run()
				{
					poiCallback.onPoisChanged(dstWaypoints);
				}
			}
		}

		/// <summary>
		/// Returns mResultTrack as it is at that moment; the reload that getPois(true, null) may
		/// queue runs later and replaces the field rather than filling this object, so the caller
		/// gets the previous result.
		/// </summary>
		public virtual PoiCollection getPois()
		{
			if (!getPoisEnabled())
			{
				return mEmptyPois;
			}
			getPois(true, null);
			return mResultTrack;
		}

		/// <summary>
		/// Main entry for refreshes. When the global storage, application, map or track manager is
		/// missing, nothing happens and the callback is not called. Tours are checked first, then
		/// six reload conditions. On a reload, the remembered values are updated, pending loads on
		/// the POI executor are discarded so only the newest runs, and GetPoisRunnable is queued.
		/// Otherwise the callback simply receives the current result.
		/// </summary>
		public virtual void getPois(bool allowNetExt, IPoiProviderListener updatedCb)
		{
			if (!getPoisEnabled())
			{
				notifyCallback(updatedCb, mEmptyPois);
				return;
			}
			IApplication app = Application.getInstance();
			if (mGlobalPoiStorage != null && app != null && app.getMap() != null && app.getTrack() != null)
			{
				IMap map = app.getMap();
				ITrackManagement track_man = Application.getInstance().getTrack();
				Coordinate centerPos = map.getLocation();
				// --- request the tracks after getting the poi
				Track tourLoaded = track_man.getOpenedTrackApp();
				MapDescriptor zoomLevel = map.getOpenedMapZoom();

				Track recordingTrack = track_man.getRecordingTrackApp();
				IMap un = Application.getInstance().getMap();
				// Uses scale 0 when no map is available.
				double currentPixel2MeterFactor = un != null ? un.getPixe2MeterFactor() : 0;
				// ---- tour loading
				if (shouldLoadTours(map, centerPos, this.tourSearchResult))
				{
					TourProvider.getInstance().setCurrentMap(map);
					this.loadToursAsync(centerPos, updatedCb);
				}
				// -------
				bool reload_required0 = mGlobalPoiStorage.requiresReload(centerPos);
				bool reload_required1 = this.doPoiStoragesRequireReloard(centerPos);
				bool reload_required2 = this.doesTrackOrMapRequireReload("f4 ", tourLoaded, mLastOpenedTrack, mLastOpenedTrackWaypointCount, zoomLevel);
				bool reload_required3 = this.doesTrackOrMapRequireReload("f5 ", recordingTrack, mLastRecordingTrack, mLastRecordingTrackWaypointCount, zoomLevel);
				bool reload_required4 = !MathUtil.equalsRelative(mLastPixel2MeterFactor, currentPixel2MeterFactor, 0.1);
				// A reference comparison: a new tour result object that has not been merged yet
				// triggers a reload.
				bool reload_required5 = this.tourSearchResult != this.tourSearchResultDisplayed;
				if (mDirty | reload_required0 | reload_required1 | reload_required2 | reload_required3 | reload_required4 | reload_required5)
				{
					// remember the last values
					mLastPixel2MeterFactor = currentPixel2MeterFactor;
					mLastOpenedTrack = tourLoaded;
					this.mLastOpenedTrackWaypointCount = mLastOpenedTrack != null ? mLastOpenedTrack.getWayPoints().size() : 0;
					mLastOpenedMap = zoomLevel;
					mLastRecordingTrack = recordingTrack;
					this.mLastRecordingTrackWaypointCount = mLastRecordingTrack != null ? mLastRecordingTrack.getWayPoints().size() : 0;
					Executor.getAndCreateById(ExecutorId.POI_PROVIDER_TASK_ID).removeAll();
					// For example, after enforceReloadPois(true), mDirty and mDirtyLocalOnly are
					// both true, so allowNet is false. If a later getPois(true, cb) arrives before
					// that merge clears mDirty, the network is still suppressed. A plain
					// change-triggered call with mDirty false passes allowNetExt through.
					Executor.exec(new GetPoisRunnable(allowNetExt && (mDirty == false || mDirtyLocalOnly == false), currentPixel2MeterFactor, updatedCb, this) , ExecutorId.POI_PROVIDER_TASK_ID);
				}
				else
				{
					notifyCallback(updatedCb, mResultTrack);
				}
			}
		}
		/// <summary>
		/// Carries the scale captured when queued, so the merge uses the scale that caused the
		/// reload.
		/// </summary>
		public class GetPoisRunnable : Runnable
		{
			private bool allowNet;

			private double currentPixel2MeterFactor;

			private IPoiProviderListener updatedCb;
			PoiProvider This_xx_PoiProvider_0;

			public GetPoisRunnable(bool allowNet, double currentPixel2MeterFactor, IPoiProviderListener updatedCb, PoiProvider This_xx_PoiProvider_0)
			{
				this.allowNet = allowNet;
				this.currentPixel2MeterFactor = currentPixel2MeterFactor;
				this.updatedCb = updatedCb;
				this.This_xx_PoiProvider_0 = This_xx_PoiProvider_0;
			}

			public virtual void run()
			{
				This_xx_PoiProvider_0.getPoisInternal(currentPixel2MeterFactor, updatedCb, allowNet);
			}
		}

		/// <summary>
		/// Asks for a new tour search when there is no result yet, when the tours-enabled flag
		/// toggled (which updates tourLastEnabled), when the search settings differ from the last
		/// request, or when the center is more than 10000 from the last search's center. With a
		/// null request or null center, only the first two checks apply. Until an async search
		/// stores its result, every getPois call therefore starts a new search.
		/// </summary>
		public virtual bool shouldLoadTours(IMap map, Coordinate centerPos, TourSearchResult tourSearchResultExt)
		{
			TourSearchResult sr = tourSearchResultExt;
			if (sr == null)
			{
				return true;
			}
			// ------
			if (TourProvider.getInstance().getToursEnabled() != tourLastEnabled)
			{
				tourLastEnabled = TourProvider.getInstance().getToursEnabled();
				return true;
			}
			// --------
			if (sr.getSearchRequest() != null && centerPos != null)
			{

				if (TourProvider.getInstance().getSearchSettings().areSettingsDifferent(sr.getSearchRequest(), true))
				{
					return true;
				}
				if (sr.getBoundingBoxCenter().distanceWithoutAltitude(centerPos) > 10000)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets the search location to the coordinate, with DISTANCE_20, distance sorting and a
		/// limit of 1000. When tours are disabled, an empty result is stored synchronously so
		/// shouldLoadTours has something to compare against and tour POIs drop out on the next
		/// merge.
		/// </summary>
		public virtual void loadToursAsync(Coordinate coordinate, IPoiProviderListener updatedCb)
		{
			TrackSearchRequest request = TourProvider.getInstance().getSearchSettings();
			request.setSearchLocation(coordinate);
			request.mSearchDistance = SearchDistance.DISTANCE_20;
			request.mSearchSort = SearchSort.SORT_DISTANCE;
			request.mLimit = 1000;
			if (!TourProvider.getInstance().getToursEnabled())
			{
				tourSearchResult = new TourSearchResult(request, new VectorNS<TrackItem>());
				return;
			}
			// async load
			// Earlier tour fetches still queued are discarded so only the newest location is
			// searched.
			Executor.getAndCreateById(ExecutorId.TASK_TOUR_FETCHER).removeAll();
			Executor.exec(new LoadToursRunnable(request, updatedCb,this,this), ExecutorId.TASK_TOUR_FETCHER);
		}
		/// <summary>
		/// loadToursAsync passes the same provider as both parentThis and This_xx_PoiProvider_0.
		/// After storing the result, the forced local-only reload makes getPois see the new result
		/// and merge it. On an exception the stack trace is printed and no reload follows.
		/// </summary>
		public class LoadToursRunnable : Runnable
		{
			private TrackSearchRequest request;

			private IPoiProviderListener updatedCb;
			private PoiProvider parentThis;
			PoiProvider This_xx_PoiProvider_0;

			public LoadToursRunnable(TrackSearchRequest request, IPoiProviderListener updatedCb, PoiProvider parentThis, PoiProvider This_xx_PoiProvider_0)
			{
				this.request = request;
				this.updatedCb = updatedCb;
				this.parentThis = parentThis;
				this.This_xx_PoiProvider_0 = This_xx_PoiProvider_0;
			}

			public virtual void run()
			{
				try
				{
					This_xx_PoiProvider_0.tourSearchResult = TourProvider.getInstance().getTracks(request);
					// trigger poi refresh
					parentThis.enforceReloadPois(true, updatedCb);
				}
				catch (Exception ex)
				{
					ex.printStackTrace();
				}
			}
		}

		/// <summary>
		/// Synchronous counterpart of loadToursAsync that also converts the found tours into
		/// wayPoints, keeping only the given categories.
		/// </summary>
		public virtual void loadTours(Coordinate coordinate, PoiCollection wayPoints, VectorNS<Integer> categories)
		{
			TrackSearchRequest request = TourProvider.getInstance().getSearchSettings();
			request.setSearchLocation(coordinate);
			request.mSearchDistance = SearchDistance.DISTANCE_20;
			request.mSearchSort = SearchSort.SORT_DISTANCE;
			request.mLimit = 1000;
			if (!TourProvider.getInstance().getToursEnabled())
			{
				tourSearchResult = new TourSearchResult(request, new VectorNS<TrackItem>());

				return;
			}
			try
			{
				tourSearchResult = TourProvider.getInstance().getTracks(request);
				if (tourSearchResult != null)
				{
					convertTrackItems2Pois(tourSearchResult.getTrackItems(), wayPoints, categories);
				}
			}
			catch (Exception ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Ignores a null callback; otherwise delivery is handed to GuiMaster.callSerially, so the
		/// callback runs after this method returns.
		/// </summary>
		public virtual void notifyCallback(IPoiProviderListener callback, PoiCollection pois)
		{
			if (callback != null)
			{
				GuiMaster.callSerially(new NotifyPoisRunnable(pois, callback));
			}
		}
		public class NotifyPoisRunnable : Runnable
		{
			private PoiCollection pois;

			private IPoiProviderListener callback;

			public NotifyPoisRunnable(PoiCollection pois, IPoiProviderListener callback)
			{
				this.pois = pois;
				this.callback = callback;
			}

			public virtual void run()
			{
				callback.onPoisChanged(pois);
			}
		}

		/// <summary>
		/// Queues the store, makes the POI's category visible (which may persist the categories and
		/// reload), and appends the POI to the current result so it shows at once. The queued store
		/// later triggers its own local-only reload.
		/// </summary>
		public virtual void storePoi(Poi poi, Runnable guiCallback)
		{
			Executor.exec(new Runnable2RunnableWithParams(this, new object[] { new Integer(PoiProvider.ACTION_STORE_POI), poi, guiCallback }), ExecutorId.POI_PROVIDER_STORE_TASK_ID);
			requestCategoryVisible(poi.getCategory());
			mResultTrack.addPoi(poi);
		}

		/// <summary>
		/// Stores on the caller's thread without a reload or GUI callback.
		/// </summary>
		public virtual void storePoiSynch(Poi poi)
		{
			storePoiInternal(poi);
		}

		/// <summary>
		/// True as soon as any extra storage reports a reload; false when they are not loaded,
		/// since this does not load them.
		/// </summary>
		public virtual bool doPoiStoragesRequireReloard(Coordinate centerPos)
		{
			if (mPoiStorages != null)
			{
				foreach (PoiStorage poiStorage in mPoiStorages)
				{
					if (poiStorage.requiresReload(centerPos))
					{
						return true;
					}
				}
			}
			// default = false
			return false;
		}

		public virtual void addPoiGui(Runnable whenFinished)
		{
			TrackManagementDialog.addTrackPoint(null, whenFinished);
		}

		public virtual bool requestShowWaypoint(Poi poi)
		{
			return pelvabex.map.PoiDrawingPane.requestShowWaypoint(poi);
		}

		/// <summary>
		/// A TrackPoi deletes itself and counts as removed; other POIs are removed from the global
		/// storage. With no global storage the result is false, even for a TrackPoi, because that
		/// check comes first.
		/// </summary>
		public virtual bool removePoiInternal(Poi poi)
		{
			if (mGlobalPoiStorage == null)
			{
				return false;
			}
			if (poi is TrackPoi)
			{
				((TrackPoi)poi).delete();
				return true;
			}
			return mGlobalPoiStorage.removePoi(poi);
		}

		/// <summary>
		/// An empty or null name without a nav command gets a numbered waypoint name; with
		/// mWaypointCount at 2 the POI is named StringTable.mPoiCategory_Waypoint followed by 3.
		/// The POI then goes to the opened track if it is editable, otherwise to the recording
		/// track, and only when neither applies to the global storage.
		/// </summary>
		public virtual void storePoiInternal(Poi poi)
		{
			if (poi.getName() == null || poi.getName().Length == 0)
			{
				if (poi.getNavCommand() == null)
				{
					mWaypointCount++;
					poi.setName(StringTable.mPoiCategory_Waypoint + mWaypointCount);
				}
			}
			Track track = Application.getInstance().getTrack().getOpenedTrackApp();
			if (track != null && track.mEditable)
			{
				track.addOrUpdatePoi(poi);
				return;
			}
			Track recording = Application.getInstance().getTrack().getRecordingTrackApp();
			if (recording != null)
			{
				recording.addOrUpdatePoi(poi);
				return;
			}
			// we should store poi only to the store
			if (mGlobalPoiStorage != null)
			{
				mGlobalPoiStorage.storePoi(poi);
			}
		}

		/// <summary>
		/// When both tracks are null the result is false, and when exactly one is null it is true.
		/// With both present, only the waypoint count is compared: a remembered 4 against a current
		/// 5 gives true.
		/// </summary>
		public virtual bool doesTrackOrMapRequireReload(string dbgInfo, Track currentTrack, Track lastTrack, int last_track_waypoint_count, MapDescriptor map)
		{
			// track is null
			if (lastTrack == null || currentTrack == null)
			{
				return lastTrack != currentTrack;
			}
			return last_track_waypoint_count != currentTrack.getWayPointCount();
		}

		/// <summary>
		/// Closes the extra storages and rescans the directory for them.
		/// </summary>
		public virtual void reloadAdditionalPoiStorages()
		{
			closePoiStorages();
			getAdditionalPoiStorages();
		}

		/// <summary>
		/// When loading throws, mPoiStorages stays null and the next call tries again.
		/// </summary>
		public virtual VectorNS<PoiStorage> getAdditionalPoiStorages()
		{
			if (mPoiStorages == null)
			{
				try
				{
					mPoiStorages = PoiStorage.getAdditionalPoisStorages(Application.getInstance().getDirectory("pois"));
				}
				catch (Exception ex)
				{
					ex.printStackTrace();
				}
			}
			return mPoiStorages;
		}

		/// <summary>
		/// A failing close is logged and the remaining storages are still closed; the list is then
		/// dropped so the next access rescans.
		/// </summary>
		public virtual void closePoiStorages()
		{
			if (mPoiStorages != null)
			{
				foreach (PoiStorage poiStorage in mPoiStorages)
				{
					try
					{
						poiStorage.close();
					}
					catch (Exception ex)
					{
						Log.logErrorNoUi("Deleting: \"" + poiStorage + "\" failed!", ex);
					}
				}
				mPoiStorages = null;
			}
		}

		/// <summary>
		/// Runs on the POI executor. When the application, global storage, map or center is
		/// missing, it returns the old result without notifying. The opened track (unless it is a
		/// tour), the recording track and the global storage fill dstWaypoints directly. Extra
		/// storages fill dstWaypointsFromStorage, which is clustered later. The merge at the end
		/// notifies the callback and listeners.
		/// </summary>
		public virtual PoiCollection getPoisInternal(double currentPixel2MeterFactor, IPoiProviderListener poiCallback, bool allowNet)
		{
			Coordinate centerPos = null;
			try
			{
				IApplication app = Application.getInstance();
				if (allowNet && !Application.hasNet())
				{
					allowNet = false;
				}
				if (app == null || mGlobalPoiStorage == null)
				{
					return mResultTrack;
				}
				IMap map = app.getMap();
				if (map == null)
				{
					return mResultTrack;
				}
				centerPos = map.getLocation();
				if (centerPos == null)
				{
					return mResultTrack;
				}
				Track tourLoaded = Application.getInstance().getTrack().getOpenedTrackApp();
				MapDescriptor zoomLevel = map.getOpenedMapZoom();
				Track recordingTrack = Application.getInstance().getTrack().getRecordingTrackApp();
				PoiCollection dstWaypoints = new PoiCollection();
				dstWaypoints.setMapDescriptor(zoomLevel);
				VectorNS<PoiStorage> poiStorages = getAdditionalPoiStorages();
				bool isDetailScale = map.isDetailScale();
				VectorNS<Integer> netCategories = null;
				// Cloned because the camera category may be removed below, and the cached list
				// must keep it.
				VectorNS<Integer> categories = (VectorNS<Integer>)getCategories().clone();
				if (tourLoaded != null && !TrackUtil.isTour(tourLoaded))
				{
					tourLoaded.getPois(dstWaypoints, categories);
				}
				if (recordingTrack != null)
				{
					recordingTrack.getPois(dstWaypoints, categories);
				}
				if (poiStorages != null && poiStorages.size() == 0)
				{
					// without local storages all categories come from the net
					netCategories = categories;
				}
				else
				{
					// only cameras come from the net
					Integer camCategory = OsmCategories.getInstance().GENERAL_CAMERA.getCategory();
					if (categories.contains(camCategory))
					{
						netCategories = mCamCategorie;
						categories.remove(camCategory);
					}
				}
				PoiCollection dstWaypointsFromStorage = new PoiCollection();
				mGlobalPoiStorage.getPois(isDetailScale, centerPos, categories, dstWaypoints);
				foreach (PoiStorage poiStorage in poiStorages)
				{
					poiStorage.getPois(isDetailScale, centerPos, categories, dstWaypointsFromStorage);
				}
				if (netCategories != null)
				{
					// Without network use, only the online storage's last results are added for
					// the net categories.
					if (!allowNet)
					{
						mOnlinePoiStorage.getLastPois(dstWaypointsFromStorage, netCategories);
					}
					else
					{
						// The copies are taken before cached online POIs are added, so the
						// background fetch merges fresh online POIs without the cached ones. The
						// immediate merge shows cached online POIs only when their scale matches
						// the current one within 0.1. The net fetch then causes a second merge and
						// a second callback.
						Coordinate finalCenterPos = centerPos;
						PoiCollection copyOfWaypointStorage = dstWaypointsFromStorage.clonePoiCollection();
						PoiCollection copyOfDstWaypoints = dstWaypoints.clonePoiCollection();
						if (MathUtil.equalsRelative(currentPixel2MeterFactor, mOnlinePoiStorage.getLastPixel2MeterFactor(), 0.1))
						{
							mOnlinePoiStorage.getLastPois(dstWaypointsFromStorage, netCategories);
						}
						Executor.getAndCreateById(ExecutorId.POI_PROVIDER_TASK_NET_ID).removeAll();
						Executor.exec(new LoadNetPoisRunnable(map, copyOfDstWaypoints, copyOfWaypointStorage, poiCallback, netCategories, finalCenterPos, isDetailScale, this), ExecutorId.POI_PROVIDER_TASK_NET_ID);
					}
				}
				addPoisToInternalClusteringAndNotify(map, dstWaypoints, isDetailScale, dstWaypointsFromStorage, poiCallback);
			}
			catch (Exception ex)
			{
				Log.logErrorNoUi("ERROR: getPois(...) " + ex);
				ex.printStackTrace();
			}
			return mResultTrack;
		}

		/// <summary>
		/// Serialized with lock(this) because the clusterer is shared. The cluster size converts 30
		/// dp to meters and then to degrees: with 60 px at 10 m per pixel, 600 m times
		/// 0.009259259258 / 1000 gives about 0.005556 degrees, and half of that is the clustering
		/// radius. POIs that are already clusters are kept; at detail scale, or for blocked
		/// categories, POIs are added unclustered; all others go through the clusterer.
		/// </summary>
		public virtual void addPoisToInternalClusteringAndNotify(IMap map, PoiCollection dstWaypoints, bool isDetailScale, PoiCollection dstWaypointsFromStorage, IPoiProviderListener poiCallback)
		{
			lock (this)
			{
				try
				{
					VectorNS<Poi> pois = null;
					double degreePerKm = 0.009259259258;
					double clusterSizePx = MIDlet.dpToPx(30);
					double pixel2MeterFactor = map.getPixe2MeterFactor();
					double clusterSize = clusterSizePx * pixel2MeterFactor * degreePerKm / 1000;
					mPoiClusterer.startClusteringWith(clusterSize / 2);
					PoiCollection clusters = new PoiCollection();
					int[] blockedCategories = OsmCategories.getInstance().getCategoriesBlockedForDynamicClustering();
					foreach (Poi poi in dstWaypointsFromStorage.getPois())
					{
						if (poi.getType() == MapObject.MetaType.POICLUSTER)
						{
							clusters.addPoi(poi);
						}
						else if (isDetailScale || CollectionHelper.isInArray(blockedCategories, poi.getCategory()))
						{
							dstWaypoints.addPoi(poi);
						}
						else
						{
							mPoiClusterer.addPoiWithClusterCheck(poi, false);
						}
					}
					// Tour POIs are added without a category filter, and recording the displayed
					// result clears the tour-result reload condition in getPois.
					if (tourSearchResult != null)
					{
						convertTrackItems2Pois(tourSearchResult.getTrackItems(), dstWaypoints);
					}
					tourSearchResultDisplayed = tourSearchResult;
					// The clusterer's output is split by splitPoisAndClusters between dstWaypoints
					// and clusters, and the clusters are appended after the single POIs.
					new PoiCollection(mPoiClusterer.getAllClusteredPois()).splitPoisAndClusters(dstWaypoints, clusters);
					dstWaypoints.addCollection(clusters);
					pois = dstWaypoints.getPois();
					for (int i = 0; i < pois.size(); i++)
					{
						Poi poi = pois.elementAt(i);
						dstWaypoints.fillPixelPos(poi);
					}
					// mResultTrack is replaced and mDirty cleared only after a successful merge.
					// After a failure, the callback and listeners below still run and receive the
					// previous result.
					mResultTrack = dstWaypoints;
					mDirty = false;
				}
				catch (Exception ex)
				{
					Log.logErrorNoUi("addPoisToInternalClustering ", ex);
				}
				notifyCallback(poiCallback, mResultTrack);
				requestNotifyListeners(mResultTrack);
			}
		}

		/// <summary>
		/// Converts tours without category filtering.
		/// </summary>
		public static void convertTrackItems2Pois(VectorNS<TrackItem> trackItems, PoiCollection dstWaypoints)
		{
			convertTrackItems2Pois(trackItems, dstWaypoints, null);
		}

		/// <summary>
		/// Each tour becomes a read-only Poi whose category comes from its type index and whose
		/// meta info is the tour item. It is disabled unless it is a free tour or the map license
		/// permission holds. A null category list accepts every tour.
		/// </summary>
		public static void convertTrackItems2Pois(VectorNS<TrackItem> trackItems, PoiCollection dstWaypoints, VectorNS<Integer> categories)
		{
			foreach (TrackItem trackItem in trackItems)
			{
				int category = OsmCategories.getInstance().getCategoryForTrackTypeIndex(trackItem.mTypeIdx).getCategory();
				if (categories == null || categories.contains(category))
				{
					Poi poi = new Poi(trackItem.mName, category, new GeoPoint(trackItem.mLocation));
					poi.setReadOnly(true);
					poi.setMetaInfo(trackItem);
					poi.setDisabled(!trackItem.isFreeTour() && !Permissions.getPERMISSION_MAP_LIC(0));
					dstWaypoints.addPoi(poi);
				}
			}
		}

		/// <summary>
		/// Calls every registered listener synchronously on the current thread, unlike the
		/// per-request callback.
		/// </summary>
		public virtual void requestNotifyListeners(PoiCollection newPois)
		{
			if (mPoiProviderListenerHash != null)
			{
				foreach (IPoiProviderListener listener in mPoiProviderListenerHash.values())
				{
					listener.onPoisChanged(newPois);
				}
			}
		}

		/// <summary>
		/// Closes and drops the singleton, so the next getInstance creates a fresh provider.
		/// </summary>
		public static void initStatic()
		{
			if (mInstance != null)
			{
				mInstance.close();
			}
			mInstance = null;
		}

		/// <summary>
		/// Creates the provider lazily on first use.
		/// </summary>
		public static PoiProvider getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new PoiProvider();
			}
			return mInstance;
		}

		/// <summary>
		/// A non-null listener immediately receives the current result on the caller's thread and
		/// is then registered under context; registering again with the same context replaces the
		/// earlier listener.
		/// </summary>
		public virtual void setPoiProviderListener(string context, IPoiProviderListener listener)
		{
			if (listener != null && mResultTrack != null)
			{
				listener.onPoisChanged(mResultTrack);
			}
			mPoiProviderListenerHash.put(context, listener);
		}

		/// <summary>
		/// Runs on the net executor: it adds online POIs to its own copy of the storage results and
		/// then queues the merge on the POI executor. A later reload's removeAll on that executor
		/// can discard the queued merge before it runs. Exceptions are swallowed, and then no merge
		/// happens.
		/// </summary>
		public class LoadNetPoisRunnable : Runnable
		{
			private IMap map;
			private PoiCollection copyOfDstWaypoints;
			private PoiCollection copyOfWaypointStorage;
			private IPoiProviderListener poiCallback;
			private VectorNS<Integer> net_cat;
			private Coordinate finalCenterPos;
			private bool isDetailScale;
			PoiProvider This_xx_PoiProvider_0;

			public LoadNetPoisRunnable(IMap map, PoiCollection copyOfDstWaypoints, PoiCollection copyOfWaypointStorage, IPoiProviderListener poiCallback, VectorNS<Integer> net_cat, Coordinate finalCenterPos, bool isDetailScale, PoiProvider This_xx_PoiProvider_0)
			{
				this.map = map;
				this.copyOfDstWaypoints = copyOfDstWaypoints;
				this.copyOfWaypointStorage = copyOfWaypointStorage;
				this.poiCallback = poiCallback;
				this.net_cat = net_cat;
				this.finalCenterPos = finalCenterPos;
				this.isDetailScale = isDetailScale;
				this.This_xx_PoiProvider_0 = This_xx_PoiProvider_0;
			}

			public virtual void run()
			{
				try
				{
					This_xx_PoiProvider_0.mOnlinePoiStorage.getPois(isDetailScale, finalCenterPos, net_cat, copyOfWaypointStorage);
					Executor.exec(new AddPoisToClusteringRunnable(copyOfDstWaypoints, isDetailScale, poiCallback, this.map, copyOfWaypointStorage, This_xx_PoiProvider_0), ExecutorId.POI_PROVIDER_TASK_ID);
				}
				catch (Exception)
				{
				}
			}

			/// <summary>
			/// Merges the copied collections from a finished online fetch on the POI executor,
			/// which triggers the second callback of a network reload.
			/// </summary>
			public class AddPoisToClusteringRunnable : Runnable
			{
				private PoiCollection copyOfDstWaypoints;
				private bool isDetailScale;
				private IPoiProviderListener poiCallback;
				private IMap map;
				private PoiCollection copyOfWaypointStorage;
				PoiProvider This_xx_PoiProvider_0;

				public AddPoisToClusteringRunnable(PoiCollection copyOfDstWaypoints, bool isDetailScale, IPoiProviderListener poiCallback, IMap map, PoiCollection copyOfWaypointStorage, PoiProvider This_xx_PoiProvider_0)
				{
					this.copyOfDstWaypoints = copyOfDstWaypoints;
					this.isDetailScale = isDetailScale;
					this.poiCallback = poiCallback;
					this.map = map;
					this.copyOfWaypointStorage = copyOfWaypointStorage;
					this.This_xx_PoiProvider_0 = This_xx_PoiProvider_0;
				}

				public virtual void run()
				{
					This_xx_PoiProvider_0.addPoisToInternalClusteringAndNotify(this.map, copyOfDstWaypoints, isDetailScale, copyOfWaypointStorage, poiCallback);
				}
			}
		}
	}

}
