/*
 * Fluent parameter object for reloading maps: whether to ask the user, whether to clear the cache
 * and with which question, whether to open the map afterwards, a finished message, and whether to
 * force network downloads. The setters return this for chaining. setMap must come before
 * setClearCache.
 */
using System;
using pelvabex.map.descriptor;

namespace pelvabex.apps.common {

public class ReloadMapsParams : java.lang.ObjectJava{
	
	public bool askUser;
	public String clearCacheQuestion;
	public bool clearCache;
	public bool openMap;
	public MapDescriptorBase map;
	public String finsishedMessage;
	public bool forceDownloadNetMaps;
	
	public virtual  bool isAskUser(){
		return askUser;
	}
	
	public virtual  ReloadMapsParams setAskUser(bool askUser){
		this.askUser = askUser;
		return this;
	}
	
	public virtual  bool isForceDownloadNetMaps(){
		return forceDownloadNetMaps;
	}
	
	public virtual  ReloadMapsParams setForceDownloadNetMaps(bool forceDownloadNetMaps){
		this.forceDownloadNetMaps = forceDownloadNetMaps;
		return this;
	}
	
	
	public virtual  bool isClearCache(){
		return clearCache;
	}
	
	public virtual  String getClearCacheQuestion(){
		return clearCacheQuestion;
	}
	
	public virtual  String getFinsishedMessage(){
		return finsishedMessage;
	}
	
	public virtual  ReloadMapsParams setFinsishedMessage(String finsishedMessage){
		this.finsishedMessage = finsishedMessage;
		return this;
	}
	
	public virtual  ReloadMapsParams setClearCache(bool clearCache, String question){
		// Throws a RuntimeException when no map is set yet, so the call order matters:
		// setMap(...).setClearCache(...).
		verifyMapNotNull();
		this.clearCache = clearCache;
		clearCacheQuestion = question;
		return this;
	}
	
	public virtual  bool isOpenMap(){
		return openMap;
	}
	
	public virtual  ReloadMapsParams setOpenMap(bool openMap){
		this.openMap = openMap;
		return this;
	}
	
	public virtual  MapDescriptorBase getMap(){
		return this.map;
	}
	
	public virtual  ReloadMapsParams setMap(MapDescriptorBase map){
		this.map = map;
		return this;
	}
	
	public virtual  void verifyMapNotNull(){
		// Guards the operations that need a target map; an unset map stops them here instead of
		// later.
		if (this.map == null)
			throw new java.lang.RuntimeException("setMap must be called before!");
	}
}
}
