/*
 * Holds the application state that outlives a session: the current map and the last map of each
 * map type, the open and recording track names, the GPS flag, the widget state and a POI-import
 * flag. Most setters return this, so calls can be chained. setLastMap writes a MapState snapshot
 * to mLastOpenedMap and to a slot in mLastOpenedMapByType; 3D maps share the 2D slot, and
 * getLastOpenedMapByType reads back with the same folding. save only delegates to whatever
 * IExternalSave was supplied through setExternalSaver, and does nothing if none was set.
 */
using System;
using shared.valderen.microedition.lcdui;
using shared.valderen.json;
using pelvabex.map;
using shared.valderen.location;
using java.lang;
using valderen.reflect;
using shared.valderen.util;
using pelvabex.util;
using shared.valderen.track;
using valderen.json;

namespace pelvabex.apps.common {

public class ApplicationState : ObjectJava{
	[JsonIgnore]
	public IExternalSave mExternalSave;
	public MapState mLastOpenedMap;
	/// <summary>
	/// One slot per map type, indexed by EnumHelper.toInt of the type. 3D is folded into 2D before
	/// indexing, so the 3D state lives in the 2D slot.
	/// </summary>
	public MapState [] mLastOpenedMapByType;
	/// <summary>
	/// Holds only the track's name, and only for tracks with more than one point.
	/// </summary>
	public String mCurrentlyOpenedTrack;
	public String mCurrentlyRecordingTrack;
	public bool mGpsConnected;
	public WidgetSystemState mWidgetSystemState;
	public bool mLegacyPoisAlreadyImportet;
	
	void  initMembers()
	{
		// The array size bounds every index check below; an enum index of 3 or more is ignored
		// rather than stored.
		mLastOpenedMapByType = new MapState[3];
	}
	
	public virtual  ApplicationState.MapState getLastOpenedMapByType(IMapLayerImpl.EMapType mapType){
		
		try {
			if (mapType == IMapLayerImpl.EMapType.MAP_TYPE_3D)
				mapType = IMapLayerImpl.EMapType.MAP_TYPE_2D;
			// When the last map was 3D, its mMapType is still 3D. A 3D query has already been
			// folded to 2D, so it misses here and is answered from the 2D slot, which holds that
			// same object.
			if (mLastOpenedMap != null && mLastOpenedMap.mMapType == mapType)
				return mLastOpenedMap;
			int idx = EnumHelper.toInt(typeof(IMapLayerImpl.EMapType), mapType);
			// An unknown or out-of-range type gives null, the same result as a type that was never
			// opened.
			if (idx >= 0 && idx < mLastOpenedMapByType.Length)
				return mLastOpenedMapByType[idx];
		}
		catch (System.Exception exc) {
			Log.logErrorNoUi("#getLastOpenedMapByType", exc);
		}
		return null;
	}
	
	public virtual  ApplicationState setLegacyPoisAlreadyImportet(bool f){
		mLegacyPoisAlreadyImportet = f;
		return this;
	}
	
	public virtual  bool getLegacyPoisAlreadyImportet(){
		return mLegacyPoisAlreadyImportet;
	}
	
	public virtual  ApplicationState reset(){
		// clearLastMap drops only the current map, so the per-type history in mLastOpenedMapByType
		// survives a reset.
		clearLastMap();
		mCurrentlyOpenedTrack = null;
		mCurrentlyRecordingTrack = null;
		mGpsConnected = false;
		mWidgetSystemState = null;
		return this;
	}
	
	public virtual  ApplicationState setCurrentlyOpenedTrack(Track track){
		// A track with 0 or 1 points is recorded as no open track.
		if (track != null && track.getPointCount() > 1)
			mCurrentlyOpenedTrack = track.getName();
		else
			mCurrentlyOpenedTrack = null;
		return this;
	}
	
	public virtual  ApplicationState setCurrentlyRecordingTrack(Track track){
		if (track != null)
			mCurrentlyRecordingTrack = track.getName();
		else
			mCurrentlyRecordingTrack = null;
		return this;
	}
	
	public virtual  ApplicationState setGpsConnected(bool f){
		mGpsConnected = f;
		return this;
	}
	
	public virtual  ApplicationState setWidgetSystemState(WidgetSystemState state){
		mWidgetSystemState = state;
		return this;
	}
	
	public virtual  ApplicationState clearLastMap(){
		mLastOpenedMap = null;
		return this;
	}
	
	public virtual  ApplicationState setLastMap(IMapLayerImpl.EMapType mapType, String mapId, MapLayerState state){
		try {
			LatLonPair position = null;
			if (mLastOpenedMap != null) {
				// Re-selecting the same map with no new layer state returns early, which keeps the
				// stored zoom and location instead of replacing them with an empty snapshot.
				if (state == null && mapId != null && mapType == mLastOpenedMap.mMapType && mapId.Equals(mLastOpenedMap.mMapId))
					return this;
				// A null id means "same map as now". For example, setLastMap(type, null, state)
				// refreshes the current map's view state under its existing id.
				if (mapId == null)
					mapId = mLastOpenedMap.mMapId;
				// The old location is carried over, but the MapState constructor only uses it when
				// state is null. For example, switching from map "A" to map "B" with no state
				// opens "B" at A's last position with a pixel-to-meter factor of 0.
				if (mLastOpenedMap.getLocation() != null)
					position = new LatLonPair(mLastOpenedMap.getLocation().getLatitude(), mLastOpenedMap.getLocation().getLongitude());
			}
			// There is neither a current map nor an id to use, so there is nothing to store.
			if (mapId == null)
				return this;

			mLastOpenedMap = new MapState(mapType, mapId, position, state);
			// The folding happens only after the MapState has been built with the original type,
			// so mLastOpenedMap.mMapType can still be 3D.
			if (mapType == IMapLayerImpl.EMapType.MAP_TYPE_3D)
				mapType = IMapLayerImpl.EMapType.MAP_TYPE_2D;
			int idx = EnumHelper.toInt(typeof(IMapLayerImpl.EMapType), mapType);
			if (idx >= 0 && idx < mLastOpenedMapByType.Length)
				mLastOpenedMapByType[idx] = mLastOpenedMap;
		}
		catch (System.Exception exc) {
			Log.logErrorNoUi("#opOpenMap " + ExceptionEx.getMessage(exc), exc);
		}
		return this;
	}
	
	public virtual  void setExternalSaver(IExternalSave saver){
		mExternalSave = saver;
	}
	
	public virtual  void save(){
		if (mExternalSave != null)
			mExternalSave.Save();
	}
	
	
	public ApplicationState(){
		initMembers();
	}
	
	public class MapState : ObjectJava{
		public IMapLayerImpl.EMapType mMapType;
		public String mMapId;
		public double mPixel2MeterFactor;
		public LatLonPair mLocation;
		public bool mMapIsRotating;
		
		public MapState()
		{
		}
		
		/// <summary>
		/// A non-null state always wins. If that state has no map location, mLocation stays null
		/// and the passed position is dropped.
		/// </summary>
		public MapState(IMapLayerImpl.EMapType mapType, String mapId, LatLonPair position, MapLayerState state)
		{
			this.mMapType = mapType;
			this.mMapId = mapId;
			if (state != null) {
				mPixel2MeterFactor = state.mCurrentPixel2MeterFactor;
				mMapIsRotating = state.mMapIsRotating;
				if (state.mMapLocation != null)
					mLocation = new LatLonPair(state.mMapLocation.getLatitude(), state.mMapLocation.getLongitude());
			}
			else
				mLocation = position;
		}
		
		public virtual  Coordinate getLocation(){
			
			if (mLocation != null)
				return mLocation.toCoordinate();
			return null;
		}
		
		public virtual  MapLayerState getMapLayerState(){
			
			// Rebuilds layer state from the stored fields; the location comes back with altitude 0
			// through LatLonPair.toCoordinate.
			return new MapLayerState(){mMapLocation = getLocation(), mCurrentPixel2MeterFactor = mPixel2MeterFactor, mMapIsRotating = mMapIsRotating};
		}
	}


	
	public class LatLonPair : ObjectJava{
		public double mLatitude;
		public double mLongitude;

		
		public LatLonPair()
		{
		}
		
		public LatLonPair(double lat, double lon)
		{
			mLatitude = lat;
			mLongitude = lon;
		}
		
		public virtual  Coordinate toCoordinate(){
			
			return new Coordinate(mLatitude, mLongitude, 0);
		}
	}
	public interface IExternalSave{
		void  Save();
	}
}
}
