/*
 * Holds a single shared navpoint display distance, built from a meters value and a seconds value,
 * and keeps it in step with two registered properties. The first getInstance call runs the
 * constructor, which sets a 100/10 distance and then registers both properties with one shared
 * listener. Each time that listener fires, it rebuilds the distance from both stored property
 * values and replaces the field.
 */
using java.lang;

using pelvabex.lang;
using pelvabex.track;
using pelvabex.util;

namespace valderen.mapobject.nav {
    public class NavDefaults : ObjectJava {
        /// <summary>
        /// Stays null until the first getInstance call creates it.
        /// </summary>
        public static NavDefaults mInstance;

        /// <summary>
        /// The meters and seconds keys are registered with defaults "100" and "10", the same pair
        /// initMembers uses.
        /// </summary>
        public static string PROPERTY_WAYPOINT_NAV_DISTANCE_METERS = "wp.nav.distance_m";
        public static string PROPERTY_WAYPOINT_NAV_DISTANCE_SECONDS = "wp.nav.distance_s";

        /// <summary>
        /// Replaced by a new object on each property change rather than changed in place.
        /// </summary>
        public valderen.mapobject.nav.impl.AlgorithmicDistance mShowNavpointDistance;

        private void initMembers() {
            // These values are in place before initProperties runs, and they remain if
            // registration throws.
            mShowNavpointDistance = new valderen.mapobject.nav.impl.AlgorithmicDistance(100, 10);
        }

        /// <summary>
        /// Later calls return the same instance, so property registration runs only once.
        /// </summary>
        public static NavDefaults getInstance() {
            if (mInstance == null) {
                mInstance = new NavDefaults();
            }
            return mInstance;
        }

        /// <summary>
        /// A reference taken here keeps the old values after a property change, because the
        /// listener assigns a new object.
        /// </summary>
        public virtual valderen.mapobject.nav.impl.AlgorithmicDistance getShowNavPointDistance() {
            return mShowNavpointDistance;
        }

        /// <summary>
        /// Does nothing, since getInstance already does all the setup through the constructor.
        /// </summary>
        public virtual void init() { }

        /// <summary>
        /// Being internal, it can only be called from within the assembly, so other code gets the
        /// instance through getInstance.
        /// </summary>
        internal NavDefaults() {
            initMembers();
            initProperties();
        }
        public virtual void initProperties() {
            try {
                // The same listener serves both properties and rebuilds the distance from both
                // current values whatever name changed.
                IPropertyListener listener = new NavpointDistanceListener(this);

                // An int property, readable and writable in the GUI, public, with no validator and
                // the shared listener.
                PropertyTypeInfo intIntProp = new PropertyTypeInfo(PropertyTypeInfo.Types.IntIntType,
                                                                   PropertyTypeInfo.GuiTypes.Read | PropertyTypeInfo.GuiTypes.Write,
                                                                   PropertyTypeInfo.Abilities.IsPublic,
                                                                   StringTable.mTrackProp_NavPointDistanceM, StringTable.mTrackProp_NavPointDistanceM_Desc,
                                                                   PropertyTypeInfo.NoValidator, listener);

                PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_WAYPOINT_NAV_DISTANCE_METERS, "100", intIntProp);
                // This is called directly so the stored values, not just the defaults, apply at
                // startup.
                listener.propertyChanged(PROPERTY_WAYPOINT_NAV_DISTANCE_METERS);


                intIntProp = new PropertyTypeInfo(PropertyTypeInfo.Types.IntIntType,
                                                  PropertyTypeInfo.GuiTypes.Read | PropertyTypeInfo.GuiTypes.Write,
                                                  PropertyTypeInfo.Abilities.IsPublic,
                                                  StringTable.mTrackProp_NavPointDistanceS, StringTable.mTrackProp_NavPointDistanceS_Desc,
                                                  PropertyTypeInfo.NoValidator, listener);

                // After this second call, both stored values are in effect in the distance.
                PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_WAYPOINT_NAV_DISTANCE_SECONDS, "10", intIntProp);
                listener.propertyChanged(PROPERTY_WAYPOINT_NAV_DISTANCE_SECONDS);
            } catch (System.Exception x) {
                // Errors are logged without UI, and the instance keeps the distance from
                // initMembers.
                Log.logErrorNoUi("initNavPointProperties failed " + x);
            }
        }
        /// <summary>
        /// Holds the owning instance so that it can assign that instance's distance field.
        /// </summary>
        public class NavpointDistanceListener : IPropertyListener {
            private readonly NavDefaults This_xx_NavDefaults_0;
            public NavpointDistanceListener(NavDefaults This_xx_NavDefaults_0) {
                this.This_xx_NavDefaults_0 = This_xx_NavDefaults_0;
            }
            public virtual void propertyChanged(string name) {
                // Both properties are read again here, so changing one keeps the other's current
                // value.
                This_xx_NavDefaults_0.mShowNavpointDistance = new valderen.mapobject.nav.impl.AlgorithmicDistance(PropertyManagerMe.getInstance().getPropertyInt(NavDefaults.PROPERTY_WAYPOINT_NAV_DISTANCE_METERS), PropertyManagerMe.getInstance().getPropertyInt(NavDefaults.PROPERTY_WAYPOINT_NAV_DISTANCE_SECONDS));
            }
        }
    }
}
