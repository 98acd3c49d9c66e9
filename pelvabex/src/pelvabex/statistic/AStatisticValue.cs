/*
 * Base class for every statistic value. It keeps a raw integer reading together with a scale
 * divisor, turns that reading into text, an int or a float, and tells a single listener when the
 * reading changes. Subclasses fill mUpdateValueInt in update and then call valueChanged. Each
 * instance also owns a small settings hash holding priority and enlargement. The constructor loads
 * that hash from PropertyManagerMe under propertyKey() and fills in defaults for missing keys. The
 * setters write it back on an Executor task through UpdatePropertyRunnable.
 */
namespace pelvabex.statistic
{
    using System;
    using StatisticIcons = pelvabex.util.Icons;
    using Image = javax.microedition.lcdui.Image;
    using Coordinate = shared.valderen.location.Coordinate;
    using ILocation = shared.valderen.location.ILocation;
    using Executor = pelvabex.util.Executor;
    using IconState = shared.valderen.util.IconState;
    using Log = shared.valderen.util.Log;
    using ParameterHash = pelvabex.util.ParameterHash;
    using StringHelper = shared.valderen.util.StringHelper;
    using PropertyManagerMe = pelvabex.util.PropertyManagerMe;
    using Runnable = java.lang.Runnable;
    using ObjectJava = java.lang.ObjectJava;
    using StringBuffer = java.lang.StringBuffer;
    using IntegerJava = java.lang.IntegerJava;
    using StringJava = java.lang.StringJava;

    /// <summary>
	/// abstract value of the statistic
	/// </summary>
    public abstract class AStatisticValue : ObjectJava
    {
        public static bool DEFAULT_ENLARGEMENT = false;
        public static bool ENABLED = true;
        public static bool DISABLED = false;
        public static long UNDEFINED_LONG = -3000000L;
        public static bool VALID = true;
        public static bool INVALID = false;
        public const string ERROR_MESSAGE1 = "EEROR: StatisticValue has a dependence to another value but has a false position in the vector!";
        public const string ERROR_MESSAGE2 = "ERROR: No key value was assigned to the StatisticValue!";
        public const string ERROR_MESSAGE3 = "ERROR: Couldn't get wanted statistic value instance!";
        public static IStatisticProvider mStatisticProvider = StatisticProvider.getInstance();
        public const string KEY_PRIORITY = "Priority";
        public const string KEY_ENLARGEMENT = "Enlargement";
        public const int DEFAULT_PRIORITY = 0;

        ///<summary>
        /// currently this flag is used whenever something isn't supported on a platform,
        ///  so we know better if we act on an item or if we do not get deathly crashes 
        /// in UI (sql stuff is being used in scripting)
        ///</summary>
        public bool mIsValid;

        /// <summary>
        /// Sentinel for "no reading yet". getFromatedValue shows UNKNOWN_VALUE_STRING for it, and
        /// getIntValue and getFloatValue return 0.
        /// </summary>
        public const int UNDEFINED = -3000000;

        public const float UNDEFINED_FLOAT = -3000000 / 1;

        public const int STOPPED = 0;
        public const int AVAILABLE = 1;
        public const int PAUSE = 2;
        public const int INIT = 3;
        public const int DIRECT_SET = 4;

        /// <summary>
        /// Categories: the values of the recording track and those of the opened track (its track
        /// info), as StatisticProvider.CategoryRecordingTrack and CategoryOpenedTrack.
        /// </summary>
        public const int MENU_LAYER_CURRENT_TRACK = StatisticProvider.CategoryRecordingTrack;
        public const int MENU_LAYER_OPENED_TRACK = StatisticProvider.CategoryOpenedTrack;
        public const int CATEGORY_TRACKINFO = StatisticProvider.CategoryOpenedTrack;

        /// <summary>
        /// Seconds of climb or descent below which no rate per hour is worked out.
        /// </summary>
        public const long MIN_DURATION = 60;

        /// <summary>
        /// Settings for this value, stored as one string under propertyKey(). Once the constructor
        /// has run it holds at least the Priority and Enlargement keys, because applyDefaultValues
        /// fills any that are missing.
        /// </summary>
        public ParameterHash mInits;

        /// <summary>
        /// Divisor for mUpdateValueInt. With 1 the raw integer is shown as is; with 100 a reading
        /// of 1234 is shown as 12.34.
        /// </summary>
        public int mScale;

        /// <summary>
        /// Raw reading kept as an integer already multiplied by mScale. It is UNDEFINED until a
        /// subclass sets it, and again after reset.
        /// </summary>
        public int mUpdateValueInt;

        /// <summary>
        /// Last value handed to the listener, which valueChanged compares against. It starts at 0,
        /// so a first reading of 0 sends no notification.
        /// </summary>
        public int mPreUpdateValueInt;

        public string mDescription;

        public string mName;

        public string mShortName;

        public bool mIsEnabled;

        public int mKey;

        /// <summary>
        /// Placeholder text that getFromatedValue returns while the reading is UNDEFINED.
        /// </summary>
        public string UNKNOWN_VALUE_STRING = "   --:--   ";

        public Image mIcon;

        public IStatisticListener mListener;

        public int mCategory;

        public abstract void update(ILocation _location, int state);

        /// <summary>
        /// Puts the fields into their "nothing known" state before the constructor fills them; the
        /// constructor then sets mIsValid back to VALID.
        /// </summary>
        private void initMembers()
        {
            mIsValid = false;
            mScale = 1;
            mUpdateValueInt = UNDEFINED;
            mKey = UNDEFINED;
        }

        /// <summary>
        /// Empty by default, so only subclasses that override it react to a Coordinate.
        /// </summary>
        public virtual void update(Coordinate coordinate, int state)
        {
        }


        public virtual string[] getAdditionalPropertiesForConfiguration()
        {
            return new string[0];
        }

        public virtual string getAdditionalPropertiesTitle()
        {
            return "";
        }


        /// <summary>
        /// Writes the whole settings hash to the property store. Any failure is swallowed, so after
        /// a failed write the in-memory mInits and the stored copy can differ.
        /// </summary>
        public virtual void updateProperty()
        {
            try
            {
                string props = mInits.ToString();
                PropertyManagerMe.getInstance().setProperty(propertyKey(), props);
            }
            catch (Exception)
            {
                // curse and blast, cannot store :-(
            }
        }

        /// <summary>
        /// Changes the in-memory setting at once but stores it later on the Executor, so a read
        /// right after this call already returns the new value.
        /// </summary>
        public virtual void setEnlargement(bool f)
        {
            mInits.put(KEY_ENLARGEMENT, "" + f);
            updatePropertyAsync();
        }

        public virtual bool getEnlargement()
        {
            return mInits.getBool(KEY_ENLARGEMENT);
        }

        public virtual void setPriority(int p)
        {
            mInits.put(KEY_PRIORITY, "" + p);
            updatePropertyAsync();
        }

        /// <summary>
        /// Each call queues its own UpdatePropertyRunnable, and each of those stores the full hash.
        /// </summary>
        public virtual void updatePropertyAsync()
        {
            Executor.exec(new UpdatePropertyRunnable(this));
        }

        public virtual int getPriority()
        {
            return mInits.getInt(KEY_PRIORITY);
        }

        public virtual void setListener(IStatisticListener listener)
        {
            mListener = listener;
        }

        public virtual IStatisticListener getListener()
        {
            return mListener;
        }

        public virtual int getInitDefaultPriority()
        {
            return DEFAULT_PRIORITY;
        }

        public virtual bool getInitDefaultEnlargement()
        {
            return DEFAULT_ENLARGEMENT;
        }


        /// <summary>
        /// Notifies only when a listener is set and the reading differs from the last notified one,
        /// so calling it after every update costs nothing when the reading is unchanged. The
        /// listener is always told the change comes from IStatisticListenerImpl.UI.
        /// </summary>
        public virtual void valueChanged()
        {
            if (mListener != null && mUpdateValueInt != mPreUpdateValueInt)
            {
                mPreUpdateValueInt = mUpdateValueInt;
                mListener.notifyStatisticValueChange(IStatisticListenerImpl.UI);
            }
        }

        /// <summary>
        /// Divides by mScale and cuts, without rounding, to at most two digits after the point. For
        /// example, 1234 with scale 1000 gives "1.234", which is cut to "1.23". If the text has no
        /// point, a point is added followed by one zero for each digit of mScale after the first,
        /// so "12" with scale 100 becomes "12.00".
        /// </summary>
        public virtual string getFromatedValue()
        {
            if (mUpdateValueInt != UNDEFINED)
            {
                int scale = getScale();
                if (scale > 1)
                {
                    string tmp = StringJava.valueOf((float)mUpdateValueInt / scale);
                    int index = tmp.IndexOf(".");
                    int scaleL = (scale + "").Length - 1;
                    if (index != -1)
                    {
                        if (tmp.Length - index > 2)
                        {
                            // index + 2 + 1 keeps the point and the two digits after it.
                            tmp = tmp.Substring(0, index + 2 + 1);
                        }
                    }
                    else
                    {
                        tmp += ".";
                        for (int i = 0; i < scaleL; i++)
                            tmp += "0";
                    }
                    return tmp;
                }
                else
                {
                    return "" + mUpdateValueInt;
                }
            }
            else
            {
                return UNKNOWN_VALUE_STRING;
            }
        }

        /// <summary>
        /// Returns the whole part only, because integer division drops the fraction: 1299 with
        /// scale 100 gives 12, and -1299 gives -12. An undefined reading returns 0, the same as a
        /// real zero.
        /// </summary>
        public virtual int getIntValue()
        {
            if (mUpdateValueInt != UNDEFINED)
            {
                int scale = getScale();
                if (scale > 1)
                {
                    return mUpdateValueInt / scale;
                }
                else
                {
                    return mUpdateValueInt;
                }
            }
            return 0;
        }

        /// <summary>
        /// Works like getIntValue but keeps the fraction, so 1299 with scale 100 gives 12.99.
        /// </summary>
        public virtual float getFloatValue()
        {
            if (mUpdateValueInt != UNDEFINED)
            {
                int scale = getScale();
                if (scale > 1)
                {
                    return (float)mUpdateValueInt / scale;
                }
                else
                {
                    return mUpdateValueInt;
                }
            }
            return 0;
        }

        /// <summary>
        /// Clears the reading back to UNDEFINED but still marks the value valid.
        /// </summary>
        public virtual void reset()
        {
            mUpdateValueInt = UNDEFINED;
            mIsValid = VALID;
        }

        public virtual string getDescription()
        {
            return mDescription;
        }

        public virtual string getName()
        {
            return mName;
        }

        public virtual string getShortName()
        {
            return mShortName;
        }

        public virtual bool isEnabled()
        {
            return mIsEnabled;
        }

        public virtual bool isValid()
        {
            return mIsValid;
        }

        public virtual int getScale()
        {
            return mScale;
        }

        public virtual int getKey()
        {
            return mKey;
        }

        public virtual Image getImage()
        {
            return mIcon;
        }

        /// <summary>
        /// Adds an icon, looked up by name in the statistic icon style, on top of the basic
        /// constructor.
        /// </summary>
        protected AStatisticValue(int _key, string _name, string _description, string _icon, int category) : this(_key, _name, _description, category)
        {
            mIcon = StatisticIcons.getIcon(StatisticIcons.mIconStyleSet.StatisticStyle, IconState.Default, _icon);
        }

        /// <summary>
        /// Sets mScale after the icon constructor has run.
        /// </summary>
        protected AStatisticValue(int _key, string _name, string _description, string _icon, int category, int scale) : this(_key, _name, _description, _icon, category)
        {
            mScale = scale;
        }

        protected AStatisticValue(int _key, string _name, string _descritpion, int _scale, string _icon, int category) : this(_key, _name, _descritpion, category)
        {
            mScale = _scale;
            mIcon = StatisticIcons.getIcon(StatisticIcons.mIconStyleSet.StatisticStyle, IconState.Default, _icon);
        }

        /// <summary>
        /// Every other constructor runs this one first. The short name is the first piece that
        /// StringHelper.split returns for the name, or the full name if it returns no pieces. An
        /// UNDEFINED key is only logged, not rejected.
        /// </summary>
        protected AStatisticValue(int _key, string _name, string _description, int category)
        {
            initMembers();
            mKey = _key;
            mName = _name;
            mDescription = _description;
            mIsEnabled = ENABLED;
            mIsValid = VALID;
            mCategory = category;
            string[] tmp = StringHelper.split(mName, 40, 99);
            if (tmp.Length > 0)
            {
                mShortName = tmp[0];
            }
            else
            {
                mShortName = mName;
            }
            if (_key == UNDEFINED)
            {
                Log.logErrorNoUi("ERROR: No key value was assigned to the StatisticValue! : " + _name);
            }
            // Any failure here falls back to the default settings, so the later calls to get,
            // set or store settings still have a settings object to work on.
            try
            {
                string props = PropertyManagerMe.getInstance().getProperty(propertyKey());
                if (props != null)
                {
                    // A stored string starting with true or false is cleared in the store, but
                    // this instance still parses the string it has already read.
                    if (props.StartsWith("true") || props.StartsWith("false"))
                    {
                        PropertyManagerMe.getInstance().setProperty(propertyKey(), "");
                    }
                }
                mInits = new ParameterHash(props);
                // applyDefaultValues and the getInitDefault methods are virtual and run inside
                // this base constructor. An override of them therefore runs before the subclass
                // constructor body has set its own fields.
                applyDefaultValues(mInits);
            }
            catch (Exception)
            {
                mInits = new ParameterHash(null);
                applyDefaultValues(mInits);
            }
        }

        public virtual void applyDefaultValues(ParameterHash params2)
        {
            applyDefaultValue(params2, KEY_ENLARGEMENT, "" + getInitDefaultEnlargement());
            applyDefaultValue(params2, KEY_PRIORITY, "" + getInitDefaultPriority());
        }

        /// <summary>
        /// Fills a key only when it is missing, so stored settings always take precedence over
        /// defaults.
        /// </summary>
        public virtual void applyDefaultValue(ParameterHash params2, string key, string defaultValue)
        {
            if (params2.containsKey(key))
            {
                return;
            }
            params2.put(key, defaultValue);
        }

        /// <summary>
        /// Returns true only when the state actually changed, so callers can skip work on a
        /// repeated call with the same state.
        /// </summary>
        public virtual bool enable(bool _state)
        {
            if (mIsEnabled == _state)
                return false; // no state change
            mIsEnabled = _state;
            return true;
        }

        /// <summary>
        /// Builds debug text with name, short name, description and enabled flag, one per line.
        /// </summary>
        public override string ToString()
        {
            StringBuffer buf = new StringBuffer();
            buf.append("name   :").append(mName).append("\n");
            buf.append("short  :").append(mShortName).append("\n");
            buf.append("desc   :").append(mDescription).append("\n");
            buf.append("enabled:").append(mIsEnabled).append("\n");
            return buf.ToString();
        }

        public virtual int getItemCategory()
        {
            return mCategory;
        }

        /// <summary>
        /// Returns the key under which the settings hash is stored. It is just the name, except in
        /// category 4, where the category number is appended: a value named Speed in category 4
        /// gives Speed4. Two values with the same name and category share one stored entry.
        /// </summary>
        public virtual string propertyKey()
        {
            if (mCategory == 3)
            {
                return getName();
            }
            else if (mCategory == 4)
            {
                return getName() + IntegerJava.ToString(getItemCategory());
            }
            else
            {
                return getName();
            }
        }

        /// <summary>
        /// Lets updatePropertyAsync run updateProperty on the Executor while holding the value that
        /// owns the settings.
        /// </summary>
        public class UpdatePropertyRunnable : Runnable
        {
            private AStatisticValue This_xx_AStatisticValue_0;

            public UpdatePropertyRunnable(AStatisticValue This_xx_AStatisticValue_0)
            {
                this.This_xx_AStatisticValue_0 = This_xx_AStatisticValue_0;
            }

            public virtual void run()
            {
                This_xx_AStatisticValue_0.updateProperty();
            }
        }
    }
}
