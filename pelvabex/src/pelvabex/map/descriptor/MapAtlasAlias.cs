/*
 * Presents an alias as an atlas of its own. Location tests, size and center come from the alias's
 * bounding box and open location, while related-map checks, atlas versions and the current version
 * are passed on to the origin atlas given at construction.
 */
using shared.valderen.util;
using shared.valderen.location;

namespace pelvabex.map.descriptor{
public class MapAtlasAlias:MapAtlas{
	public Alias alias;
	
	public MapAtlas mOriginAtlas;

	public MapAtlasAlias(MapAtlas origin,Alias alias) {
		mOriginAtlas = origin;
		this.alias = alias;
	}
	
	/// <summary>
	/// False whenever the alias or its bounding box is missing.
	/// </summary>
	public override bool containsLocation(Coordinate point) {
		return alias != null && alias.getBoundingBox() != null && alias.getBoundingBox().containsLocation(point);
	}
	public override bool isRelatedMapForThis(MapDescriptorBase map) {
		if(mOriginAtlas != null) {
			return mOriginAtlas.isRelatedMapForThis(map);
		}
		return base.isRelatedMapForThis(map);
	}

	public virtual Coordinate getCenter() {
		if(alias != null) {
			return alias.getOpenLocation();
		}
		return null;
	}
	
	public override string getSizeKm() {
		try {
			if(alias != null && alias.getBoundingBox() != null) {
				return alias.getBoundingBox().getSizeKm();
			}
			return base.getSizeKm();
		} catch(System.Exception e) {
			Log.logErrorNoUi("getSizeKm", e);
		}
		return null;
	}
	
	public override VectorNS<MapAtlas> getAtlasVersions() {
		return mOriginAtlas.getAtlasVersions();
	}
	
	public override void setCurUseVersion(int version) {
		mOriginAtlas.setCurUseVersion(version);
	}
	
	public override int getCurUseVersion() {
		return mOriginAtlas.getCurUseVersion();
	}
	
	public override string getRelatedMapsInfoString(bool simple) {
		return "";
	}
	
	/// <summary>
	/// Appends "@" and the alias id to the base id, so aliases of one atlas get distinct ids.
	/// </summary>
	public override string getMapId() {
		return base.getMapId()+"@"+alias.getId();
	}

}
}
