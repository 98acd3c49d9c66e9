/*
 * Describes whether a permission is granted and whether the grant is temporary, through three
 * shared instances.
 */
using System;
using shared.valderen.util;
using java.lang;

namespace pelvabex.apps.common {

public class PermissionState : ObjectJava{
	public bool granted;
	public bool temporary;
	
	internal  PermissionState(bool granted, bool temporary){
		this.granted = granted;
		this.temporary = temporary;
	}
	
	public virtual  bool getGranted(){
		return granted;
	}
	
	public virtual  void setGranted(bool granted){
		this.granted = granted;
	}
	
	public virtual  bool isTemporary(){
		return temporary;
	}
	
	public virtual  void setTemporary(bool temporary){
		this.temporary = temporary;
	}
	
	// only works when temporary == true
	public virtual  IFunction0<Long>  getDemoRemainingDuration(){
		// The returned function reads the remaining trial time in milliseconds anew on each
		// getValue, so it always reflects the current clock.
		if (isTemporary())
			return new DemoRemainingDuration();
			
		return null;
	}
	
	/// <summary>
	/// These are shared instances, so their setters change the state for every holder.
	/// </summary>
	public static PermissionState Granted = new PermissionState(true, false);
	public static PermissionState TemporaryGranted = new PermissionState(true, true);
	public static PermissionState NotGranted = new PermissionState(false, false);

	public override String ToString(){
		// For example, TemporaryGranted prints "grantedtmp" and NotGranted prints "not-granted".
		return (granted? "granted" : "not-granted") + (temporary? "tmp" : "");
	}

	public class DemoRemainingDuration : IFunction0<Long>{
  public DemoRemainingDuration(){
  }
public virtual  Long getValue(){

    return Permissions.getPERMISSION_DemoTime();
  }

	}
}
}
