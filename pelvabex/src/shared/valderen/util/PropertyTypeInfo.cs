/*
 * Describes how one configurable property is typed, shown and checked. It holds a value type, a
 * bit set of display flags, a group id, a title, an info text, an optional validator and listener,
 * whether the value is kept in the settings, and an optional external reset. The constructor folds
 * the current platform into the flags and supplies a default integer validator.
 * enableStoreInSettings and setExternalReset return this, so they can be chained after new.
 */
using System;

using valderen.platform;
using shared.valderen.lang;
using javax.microedition.lcdui;


namespace shared.valderen.util
{

	public class PropertyTypeInfo : java.lang.ObjectJava
	{

		public const int TYPE_STRING = 1;
		public const int TYPE_BOOLEAN = 2;
		public const int TYPE_INTEGER = 3;
		public const int TYPE_FILE = 4;
		public const int TYPE_COLOR = 5;
		public const int TYPE_DIRECTORY = 6;
		public const int FLAG_NONE = 0;
		public const int FLAG_HIDDEN = 1;
		public const int FLAG_NO_DELETE = 2;
		public const int FLAG_NO_EDIT = 4;
		public const int FLAG_REQUIRES_RESTART = 8;
		/// <summary>
		/// Equals 20, so it also sets the FLAG_NO_EDIT bit (4) together with 16.
		/// </summary>
		public const int FLAG_EXPLICIT_RESET = 16 + 4;

		public const int FLAG_ANDROID = 32;
		public const int FLAG_IPHONE = 64;
		public const int FLAG_J2ME = 128;
		public const int FLAG_PLATFORMS = FLAG_ANDROID + FLAG_IPHONE + FLAG_J2ME;

		public const  byte USED_GRP = 1;

		/// <summary>
		/// -1 has every bit set, so it covers every GRP_ bit; GRP_NO is the empty set.
		/// </summary>
		public const  int GRP_ANY = -1;
		public const  int GRP_NO = 0;

		/// <summary>
		/// Group ids are single bits from 2 up to 32768 and can be OR-ed together.
		/// </summary>
		public const int GRP_TRACK = 1 << 1;
		public const int GRP_WAYPOINT = 1 << 2;
		public const int GRP_GPS = 1 << 3;
		public const int GRP_MAP = 1 << 4;
		public const int GRP_COM = 1 << 5;
		public const int GRP_DEFAULT = 1 << 6;

		public const int GRP_PLUGIN = 1 << 7;
		public const int GRP_GUI = 1 << 8;
		public const int GRP_STATISTIC = 1 << 9;

		public const int GRP_LIC = 1 << 10;
		public const int GRP_MEM = 1 << 11;
		public const int GRP_SOUNDS = 1 << 12;
		public const int GRP_MAP3D = 1 << 13;

		public const int GRP_EX_INC = 1 << 14 ;
		public const int GRP_ACCOUNT = 1 << 15;

		public static PropertyValidator NoValidator = null;
		/// <summary>
		/// Non-editable string entries with no group; NoGrpSettings differs only by being stored in
		/// the settings.
		/// </summary>
		public static PropertyTypeInfo NoGrp = new PropertyTypeInfo(0, TYPE_STRING, FLAG_NO_EDIT, "", "");
		public static PropertyTypeInfo NoGrpSettings = new PropertyTypeInfo(0, TYPE_STRING, FLAG_NO_EDIT, "", "").enableStoreInSettings(); // for legacy, can not change..

		public static int[] GRP_EX = new int[0]; // external
		public static Command[] GRP_EX_CMD = new Command[0]; // external

		public int mGroupId;

		public int mType;
		public int mFlags;
		public String mInfo;
		public String mTitle;
		public PropertyValidator mValidator;
		public IPropertyListener mListener;

		public bool mStoreInSettings;

		public PropertyExernalReset mExternalReset;

		/// <summary>
		/// Static fields are initialised in textual order, so a TYPE_INTEGER instance created by an
		/// initializer above this line would get a null validator.
		/// </summary>
		public static PropertyValidatorInteger mIntegerValidator = new PropertyValidatorInteger();

		public static PropertyTypeInfo ListenerOnly(int type, IPropertyListener listener)
		{
			return new PropertyTypeInfo(0, type, FLAG_NO_DELETE, "", "", NoValidator, listener);
		}

		public static void initStatic()
		{
			GRP_EX = new int[0];
			GRP_EX_CMD = new Command[0];
		}


		public PropertyTypeInfo(int group_id, int type, int flags, String title, String info, PropertyValidator property_validator, IPropertyListener listener)
		{
			mGroupId = group_id;
			mType = type;
			int platformFlagMask = 0;
			// When any platform bit is set, the entry is hidden on Android or iPhone unless that
			// platform's own bit is present; with no platform bit it is shown everywhere. Example:
			// FLAG_J2ME alone (128) on Android gives mFlags 129.
			if ((flags & FLAG_PLATFORMS) != 0)
			{
				if (Platform.Instance.isAndroid() && (flags & FLAG_ANDROID) == 0)
				{
					platformFlagMask = FLAG_HIDDEN;
				}
				if (Platform.Instance.isIphone() && (flags & FLAG_IPHONE) == 0)
				{
					platformFlagMask = FLAG_HIDDEN;
				}
			}
			mFlags = flags | platformFlagMask;
			mInfo = info;
			mTitle = title;
			mValidator = property_validator;
			// Integer entries without a validator get the shared mIntegerValidator, whose 0..0
			// range accepts any parseable integer.
			if (mValidator == null && mType == TYPE_INTEGER)
			{
				mValidator = mIntegerValidator;
			}
			mListener = listener;
		}

		public PropertyTypeInfo(int group_id, int type, int flags, String title, String info, PropertyValidator property_validator) : this(group_id, type, flags, title, info, property_validator, null)
		{
		}

		public PropertyTypeInfo(int group_id, int type, int flags, String title, String info) : this(group_id, type, flags, title, info, null)
		{
		}

		public PropertyTypeInfo() : this(0, TYPE_STRING, FLAG_NO_EDIT, "", "")
		{
		}


		public virtual PropertyTypeInfo enableStoreInSettings()
		{
			mStoreInSettings = true;
			return this;
		}

		public virtual String getTypeString()
		{
			switch (mType)
			{
				case TYPE_STRING:
					return "String";
				case TYPE_BOOLEAN:
					return "Boolean";
				case TYPE_INTEGER:
					return "Integer";
				case TYPE_FILE:
					return "Filename";
				case TYPE_COLOR:
					return "Color";
			}
			// TYPE_DIRECTORY has no label here and gives "Unkown(6)".
			return "Unkown(" + mType + ")";
		}

		public virtual PropertyValidator getValidator()
		{
			return mValidator;
		}

		public virtual bool validate(String value)
		{
			// With no validator every value passes.
			if (mValidator != null)
			{
				if (!mValidator.validateValue(value))
				{
					return false;
				}
			}
			return true;
		}

		public virtual PropertyTypeInfo setExternalReset(PropertyExernalReset externalReset)
		{
			mExternalReset = externalReset;
			return this;
		}

		public virtual PropertyExernalReset getExternalReset()
		{
			return mExternalReset;
		}
	}

}
