/*
 * Tracks feature permissions as bits in a static mask and runs a timed trial that temporarily
 * unlocks them. initPermissionTimer reads a stored marker: "p" plus the milliseconds already used,
 * or "c" plus the clock time at which a trial ended. From that it decides whether to start a Timer
 * for the remaining trial time. While mTimer is non-null the trial counts as active. When the
 * timer fires, run clears it and stores a "c" marker. Map-anchor checks are delegated to a static
 * PermissionsMapAnchorChecker.
 */
using System;
using shared.valderen.map;
using valderen.reflect;
using java.util;
using pelvabex.apps.permission;
using pelvabex.license;
using pelvabex.util;
using java.lang;
using pelvabex.location;

namespace pelvabex.apps.common {
public class Permissions : TimerTask{
		public static pelvabex.apps.permission.PermissionsMapAnchorChecker mMapAnchorChecker = new pelvabex.apps.permission.PermissionsMapAnchorChecker(LicenseManager.me());
		public  const int PERMISSION_ZOOM_BIGGER_THAN_TWO = 1<<0;
		public  const int PERMISSION_MAP_ROTATE = 1<<1;
		public  const int PERMISSION_POI_SEARCH = 1 << 2;
		public  const int PERMISSION_MAP_LIC = 1<<3;
		public  const int PERMISSION_MAP_3D = 1 << 4;

		/// <summary>
		/// 1000 * 60 * 20 = 1,200,000 ms, a 20-minute trial.
		/// </summary>
		public const int TRY_TIME = 1000*60*20;
  public const  String PROPERTY_PERMISSION_TIME = "PTIME";
  public static long mStartTime;    
		public static bool mIsPeriod;
		public static long mActualTryTime;
  public static int mPermissions;
 
  public static Timer mTimer;
  

		public static void  reset(){			
			mMapAnchorChecker.reset();
		}
		
		public static long  getPERMISSION_DemoTime(){
			// Remaining trial milliseconds. For example, with 900,000 ms granted and 60,000 ms
			// elapsed since mStartTime, this returns 840,000. The result can go negative once the
			// time is used up.
			return mActualTryTime - (System.SystemJava.currentTimeMillis() - mStartTime);
		}
		
		public static PermissionState  getPERMISSION_isMapAnchorBlocked(IMapDescriptor map, int zoomlevelIdx, int anchorx, int anchory){
			return mMapAnchorChecker.isMapAnchorBlocked(isTrialActive(), map, zoomlevelIdx, anchorx, anchory);
		}
		
		public static String  getPERMISSION_isMapAnchorBlocked_Info(){
			return mMapAnchorChecker.getInfoText();
		}
		
		public static bool  getPERMISSION_ZOOM_BIGGER_THAN_TWO(int zoom, bool timer){
			// Zoom 0 and 1 are always allowed. Zoom 2 and above needs the permission bit, or an
			// active trial when timer is true.
			return zoom < 2 || testPermission(PERMISSION_ZOOM_BIGGER_THAN_TWO, timer);
		}   
		
		public static bool  getPERMISSION_MAP_3D(){
			if (isTrialActive())
				return true;
			return hasPermission(PERMISSION_MAP_3D);
		}   
		
		public static bool  getPERMISSION_MAP_ROTATE(bool timer){
		return true;
		}
		
		public static bool  getPERMISSION_MAP_LIC(int zoom){
			return zoom >= 2 || testPermission(PERMISSION_MAP_LIC, false);
		}
		
		public static bool  hasPermission(int p){
			// For example, with mPermissions = 9 (the ZOOM and MAP_LIC bits),
			// hasPermission(PERMISSION_MAP_3D = 16) is false.
			return (mPermissions & p)!=0;
		}
		
		public static void  setPermission(int p){
			mPermissions |= p;
		}   
		
		public static void  clearPermission(int p){
			mPermissions &= ~p;
		}   

		public static void  resetPermissionTime(){
			try {
				PropertyManagerMe.getInstance().setProperty(PROPERTY_PERMISSION_TIME, "");
			}
			catch (System.Exception e){
			}
		}
		
		
public static void  initPermissionTimer(){
			mIsPeriod = false;
		
			mStartTime = System.SystemJava.currentTimeMillis();
		try {   
			String info = PropertyManagerMe.getInstance().getProperty(PROPERTY_PERMISSION_TIME);
			if (info != null) {
				// For example, "p300000" means 5 minutes have been used, so a timer is scheduled
				// for the remaining 900,000 ms. A stored value of TRY_TIME or more instead marks
				// the trial as ended.
				if (info.StartsWith("p")) {
					long startTime = Long.parseLong(info.Substring(1));
					if (startTime < TRY_TIME) {
						mTimer = new Timer();
						mActualTryTime = TRY_TIME-startTime;
						mTimer.schedule(new Permissions(), TRY_TIME-startTime);
						mIsPeriod = true;
					}
					else {
						setCurrentTimeMillis();
					}
					// The early returns skip setCurrentPeriodTimeMillis at the end.
					return;
				}
				else if (info.StartsWith("c")) {
					// Within this interval no timer is created, so isTrialActive stays false.
					if (mStartTime - Long.parseLong(info.Substring(1)) > 36000000) { // 10 Stunden
						mTimer = new Timer();
						mActualTryTime = TRY_TIME;
						mTimer.schedule(new Permissions(), TRY_TIME);
						mIsPeriod = true;
					}
					return;
				}
			}

			// Reached with no stored marker, or with a marker of any other prefix: a full trial
			// starts.
			mTimer = new Timer();
			mActualTryTime = TRY_TIME;
			mTimer.schedule(new Permissions(), TRY_TIME);
			mIsPeriod = true;

		} 
		catch(System.Exception e){
		}
		
		// Also reached after a parse failure, because the catch block swallows the exception.
		setCurrentPeriodTimeMillis();
	}   

public static bool  isTrialActive(){
	return mTimer != null;
}

public static bool  testPermission(int p, bool timer){
			if (timer && isTrialActive())
					return true;
			return hasPermission(p);
		}

      public static void  setCurrentTimeMillis(){
		try {
			mIsPeriod = false;
			PropertyManagerMe.getInstance().setProperty(PROPERTY_PERMISSION_TIME, "c"+System.SystemJava.currentTimeMillis());
		} 
		catch(System.Exception e){
		}
	}   

public static  void setCurrentPeriodTimeMillis()
	{
		try {
			if (mIsPeriod) {
				// Adds the time elapsed since mStartTime to the stored "p" value. For example,
				// "p300000" plus 60,000 ms becomes "p360000".
				long time = (System.SystemJava.currentTimeMillis() - mStartTime);
				
				String info = PropertyManagerMe.getInstance().getProperty(PROPERTY_PERMISSION_TIME);
				if (info != null && info.StartsWith("p")) {
					long oldTime = Long.parseLong(info.Substring(1));
					time += oldTime;
				}
				
				PropertyManagerMe.getInstance().setProperty(PROPERTY_PERMISSION_TIME, "p"+time);
			}
		} 
		catch(System.Exception e){
		}   
		
	}
	
  
	/// <summary>
	/// Runs when the trial expires. Clearing mTimer ends isTrialActive, and the "c" marker records
	/// when the trial ended.
	/// </summary>
	public override void run(){
		if (mTimer != null) {
			mTimer.cancel();
			mTimer = null;
		}
		setCurrentTimeMillis();
	}
	
	public static void  initStatic(){
  	if (mTimer != null) {
  		mTimer.cancel();
  		mTimer = null;
  	}
  	mStartTime = 0;
  	mIsPeriod = false;
  	mPermissions = 0;
  }
}
}
