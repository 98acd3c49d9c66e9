/*
 * Builds one cached description of the device the app runs on: a vendor code, a model code,
 * feature flags and default settings. getPhone creates it once through getPhoneInternal, which
 * checks the platform first and then, for other devices, matches substrings of the
 * "microedition.platform" property. License naming is resolved lazily from the "Model" property. A
 * property table is built on first use and copied into string buffers or hashtables for output.
 */
using System;
using java.util;
using java.lang;
using pelvabex.util;
using valderen.platform;
using shared.valderen.util;

namespace pelvabex.apps.common {


public class PhoneInfo : ObjectJava{
		/// <summary>
		/// Cache filled by getPhone; isVendor reads it and returns false until it has been set.
		/// </summary>
		public static  PhoneInfo phoneInfo;

		public  const int VENDOR_WEB = 99;

		public  const int PHONE_UNKOWN = 0;
		public  const int PHONE_SONY_P1 = 1001;
		public  const int PHONE_SONY_M600 = 1002;
		public  const int PHONE_SAMSUNG_S8000 = 3001;
		public  const int PHONE_SAMSUNG_WAVE_S8500 = 3002;

		public  const int FLAG_EMPTY                     = 0;
		/// <summary>
		/// Bit flags combined into mFlags and tested with IsFlagSet or IsInteractiveRightsPhone.
		/// </summary>
		public  const int FLAG_INTERACTIVE_RIGHTS        = 1<<0;
		public  const int FLAG_POWER_USAGE_HIGH          = 1<<1;
		public  const int FLAG_PROVIDER_RESET            = 1<<2;
		public  const int FLAG_SAMSUNG_GUI               = 1<<3;
		public  const int FLAG_DIALOG_ICONS              = 1<<4;
		public  const int FLAG_DEZIMAL_SEP              = 1<<5;
		public  const int FLAG_DRAW_BACKGROUND_WITH_ALPHA = 1<<6;
		public  const int FLAG_USE_SCALED_ZOOM = 1<<7;
		public  const int FLAG_LOAD_MAPS_WITHOUT_QUESTION = 1<<8;
		public  const int FLAG_TRACK_SEARCH_DONT_SWITCH_TO_CANVAS = 1<<9;
		public  const int FLAG_NO_EXIT_BUTTON = 1<<10;
		public  const int FLAG_HAS_FREE_LICENSE	= 1 << 11;
		public  const int LOW_MEMORY = 1 << 12;
		
		// license flags
		public  const int FLAG_LICENSE_INCLUDE_KOMPASS_MAP = 1<<0;
		
		public int mVendor;
		public int mPhone;
		public int mMaxListSize;
		public String mDefaultTrackPenSize;
		public String mLicensePhoneName;
		public int mLicensePhoneFlags;
		public int mFlags;
		public int mDefaultGpsHeightCorrection;
		
		public Hashtable mProperties;
		
public String PropertyDisplayDurationDefault;
public String PropertyUseNmsDefault;
public int PropertyHideFlag_GpsSource;
public bool PropertyCanUse3D;
public bool PropertyCanUsePressure;
		
		
		public virtual  String getVendorString(){
				return PhoneVendor.getVendorString(mVendor);
		}
		
		void  initMembers()
		{
			mMaxListSize = FLAG_DEZIMAL_SEP;
			mDefaultTrackPenSize = "1";
			// Constructor default; only the isIphone branch overrides it, to 0.
			mDefaultGpsHeightCorrection = -47;
			PropertyDisplayDurationDefault = "false";
			PropertyUseNmsDefault = "true";
			PropertyHideFlag_GpsSource = 0;
		}
		
		public virtual  bool IsInteractiveRightsPhone(){
				// Requires every bit of the mask, whereas IsFlagSet accepts any bit. For example,
				// IsFlagSet(FLAG_NO_EXIT_BUTTON | FLAG_SAMSUNG_GUI) is true when either bit is
				// set.
				return (mFlags & FLAG_INTERACTIVE_RIGHTS) == FLAG_INTERACTIVE_RIGHTS;
		}

		public virtual bool IsFlagSet(int flag){
		    return((mFlags & flag) != 0);
		}

		public virtual  int  getDefaultGpsHeightCorrection(){
				return mDefaultGpsHeightCorrection;
		}
		
		public override String ToString(){
			StringBuffer buf = new StringBuffer();
			buf.append("Vendor: ");
			buf.append(StringJava.valueOf(mVendor));
			buf.append(" Phone: ");
			buf.append(StringJava.valueOf(mPhone));
			buf.append(" Flags: ");
			buf.append(StringJava.valueOf(mFlags));
			return buf.ToString();
		}
		
		public static  bool isVendor(int vendor){
				return phoneInfo != null && phoneInfo.mVendor == vendor;
		}
		
		
		public virtual  int getLicensePhoneFlags(){
		// The flags are only assigned inside getLicensePhoneName, so the name lookup runs first.
		if (mLicensePhoneName == null)
			getLicensePhoneName();
		return mLicensePhoneFlags;
	}
	
	public virtual  String getLicensePhoneName(){
		// When no model substring matches, the name stays null and the lookup repeats on every
		// call. On the web platform it is never resolved.
		if (mLicensePhoneName == null && !Platform.Instance.isWeb()){
				String model = Application.getInstance().getMidletProperty("Model");
			if (model != null){
				if (model.IndexOf("5690") != -1){
					mLicensePhoneName = "samsung1";
				} else if (model.IndexOf("7710") != -1){
					mLicensePhoneName = "samsung1";
				} else if (model.IndexOf("9295") != -1){
					mLicensePhoneName = "samsung1";				
					mLicensePhoneFlags = FLAG_LICENSE_INCLUDE_KOMPASS_MAP;				
				}
			}
		}		

		return mLicensePhoneName;
	}
	
	public static  PhoneInfo getPhone(){
		// Built and logged only on first use; later calls return the same object.
		if (phoneInfo == null){
				phoneInfo = getPhoneInternal();
				if (phoneInfo != null)
						Log.logInfo(phoneInfo.ToString(), 10);
		}
		return phoneInfo;
	}
	
public  virtual Hashtable  getProperties(){
				// Built once, so vendor and phone changes made after the first call are not
				// reflected.
				if (mProperties == null){
						mProperties = new Hashtable();
						mProperties.put("pi.vendor", "" + mVendor);
						mProperties.put("pi.phone", "" + mPhone);
						mProperties.put("pi.build_date", "26.03.2019");
						mProperties.put("pi.build_version", "3.5.0");
						mProperties.put("pi.language", "German");
				}
				
				return mProperties;
}
public virtual  void  appendProperties(StringBuffer sb){
		Hashtable hs = getProperties();
		Enumeration<Object> enm = hs.keys();
		while (enm.hasMoreElements()){
				String key = (String) enm.nextElement();
				sb.append(" ");
				// Each entry is written as " key='value'", for example " pi.vendor='99'" on the
				// web platform. Hashtable enumeration order is not fixed.
				sb.append(key).append("=").append("'" + (String)hs.get(key) + "'");
		}
}

public virtual  MyHashtable  appendProperties(MyHashtable ht){
		Hashtable h = getProperties();
		Enumeration<Object> enm = h.keys();
		while (enm.hasMoreElements()){
				Object key = enm.nextElement();
				ht.put(key, h.get(key));
		}
		// After the device entries, the platform's carrier adds its own properties to the same
		// table.
		Platform.Instance.getCarrier().getProperties(ht);
		return ht;
}

	public static  PhoneInfo getPhoneInternal(){
			PhoneInfo phone = new PhoneInfo();

			// The order of checks matters: the platform checks run first and return directly, so
			// the platform-string matching below only applies to other devices.
			if (Platform.Instance.isAndroid()){
				phone.mVendor = 5;
				phone.mFlags = FLAG_USE_SCALED_ZOOM;
				phone.mMaxListSize = 60;
				phone.mDefaultTrackPenSize = "2";
				phone.PropertyCanUsePressure = Platform.Instance.canUsePressure();
				phone.PropertyCanUse3D = Platform.Instance.canUse3d();
				return phone;
			}

			if (Platform.Instance.isIphone()){
				phone = new PhoneInfo();
				phone.mVendor = 9;
				phone.mFlags = FLAG_DRAW_BACKGROUND_WITH_ALPHA | FLAG_USE_SCALED_ZOOM | FLAG_LOAD_MAPS_WITHOUT_QUESTION |
				     FLAG_TRACK_SEARCH_DONT_SWITCH_TO_CANVAS | FLAG_NO_EXIT_BUTTON;
				phone.mMaxListSize = 60;
				phone.mDefaultTrackPenSize = "2";
				phone.PropertyUseNmsDefault = "false";
				phone.PropertyHideFlag_GpsSource = 1;
				phone.mDefaultGpsHeightCorrection = 0;
	phone.PropertyCanUse3D = true;
				return phone;
			}

			if (Platform.Instance.isWeb()){
				phone.mVendor = PhoneInfo.VENDOR_WEB;
				return phone;
			}

		String microEditionPlatform = SystemJava.getProperty("microedition.platform");
		// An empty string makes every IndexOf test below fail, so the phone keeps its defaults.
		if (microEditionPlatform == null){
			phone.mVendor = 0;
			microEditionPlatform = "";
		}
		else
			microEditionPlatform = StringEx.toLowerCase(microEditionPlatform);
		
		if (microEditionPlatform.IndexOf("nokia") >= 0){
			if (microEditionPlatform.IndexOf("s60") >= 0){
				phone.mVendor = 2;
				phone.mFlags = FLAG_DEZIMAL_SEP;
			} else {
				phone.mVendor = 1;
				phone.mFlags = FLAG_EMPTY;
			}
		} else if (microEditionPlatform.IndexOf("sony") >= 0 ||
			           SystemJava.getProperty("com.sonyericsson.imei") != null){
			phone.mVendor = 3;
			if (microEditionPlatform.IndexOf("p1") >= 0){
					phone.mPhone = PHONE_SONY_P1;
					phone.mFlags = FLAG_INTERACTIVE_RIGHTS;			
			} else if (microEditionPlatform.IndexOf("m600") >= 0){
					phone.mPhone = PHONE_SONY_M600;
						phone.mFlags = FLAG_INTERACTIVE_RIGHTS;
			}
		} else if (microEditionPlatform.IndexOf("jbed") >= 0){
			phone.mVendor = 4;
		} else if (StringEx.toLowerCase(microEditionPlatform).IndexOf("samsung") >= 0 ||
			           StringEx.toLowerCase(microEditionPlatform).IndexOf("s8000") >= 0){
			phone.mVendor = 6;
			phone.mFlags = FLAG_INTERACTIVE_RIGHTS | FLAG_POWER_USAGE_HIGH | FLAG_PROVIDER_RESET | 
				FLAG_SAMSUNG_GUI | FLAG_DIALOG_ICONS;
		}
		
		
	// Unmatched platforms keep vendor 0, phone 0 and no flags.
	return phone;
	}

	public PhoneInfo(){
		initMembers();
	}
}
}
