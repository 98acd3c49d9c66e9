/*
 * Supplies the navpoint distance threshold from two user-editable properties, a distance in meters
 * and a time in seconds. The constructor first sets a 100 m / 10 s threshold. It then registers
 * both properties with those defaults and a shared listener, and calls the listener once per
 * property so the field reflects the stored values. Any property change rebuilds the threshold
 * object from both current values.
 */
using System;
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.nav.impl;
using shared.valderen.log;
using valderen.util;

namespace shared.valderen.nav
{
    public class NavDefaultsAndroid : java.lang.ObjectJava, INavDefaults
    {
        public static string PROPERTY_WAYPOINT_NAV_DISTANCE_METERS = "wp.nav.distance_m";
        public static string PROPERTY_WAYPOINT_NAV_DISTANCE_SECONDS = "wp.nav.distance_s";
        public AlgorithmicDistance mShowNavpointDistance;

        private void initMembers()
        {
            // This value is kept if property setup throws before the listener has run.
            mShowNavpointDistance = new AlgorithmicDistance(100, 10);
        }

        #region Constructor

        public NavDefaultsAndroid()
            : base()
        {
            initMembers();

            initProperties();
        }

        #endregion Constructor

        #region INavDefaults Members

        public virtual AlgorithmicDistance getShowNavPointDistance()
        {
            return mShowNavpointDistance;
        }

        public virtual void init()
        {
        }

        #endregion INavDefaults Members

        #region initProperties

        public virtual void initProperties()
        {
            try
            {
                shared.valderen.util.IPropertyListener listener = new NavpointDistanceListener(this);

                // Defaults are given as strings, "100" meters and "10" seconds, matching the
                // values set in initMembers.
                LibMain.getContext().getPropertyManager().setPropertyTypeInfo(PROPERTY_WAYPOINT_NAV_DISTANCE_METERS, "100", new shared.valderen.util.PropertyTypeInfo(4, 3, 2, StringTable.mTrackProp_NavPointDistanceM, StringTable.mTrackProp_NavPointDistanceM_Desc, shared.valderen.util.PropertyTypeInfo.NoValidator, listener));
                // Calling the listener directly loads a value stored earlier, instead of waiting
                // for the next change.
                listener.propertyChanged(PROPERTY_WAYPOINT_NAV_DISTANCE_METERS);

                LibMain.getContext().getPropertyManager().setPropertyTypeInfo(PROPERTY_WAYPOINT_NAV_DISTANCE_SECONDS, "10", new shared.valderen.util.PropertyTypeInfo(4, 3, 2, StringTable.mTrackProp_NavPointDistanceS, StringTable.mTrackProp_NavPointDistanceS_Desc, shared.valderen.util.PropertyTypeInfo.NoValidator, listener));
                listener.propertyChanged(PROPERTY_WAYPOINT_NAV_DISTANCE_SECONDS);
            }
            catch (System.Exception e)
            {
                // Failures are only logged; the threshold keeps whatever value was last set.
                shared.valderen.log.ValderenLogger.error("initNavPointProperties failed " + e);
            }
        }

        public class NavpointDistanceListener : shared.valderen.util.IPropertyListener
        {
            private NavDefaultsAndroid This_xx_NavDefaultsAndroid_0;

            public NavpointDistanceListener(NavDefaultsAndroid This_xx_NavDefaultsAndroid_0)
            {
                this.This_xx_NavDefaultsAndroid_0 = This_xx_NavDefaultsAndroid_0;
            }

            /// <summary>
            /// Reads both properties whatever name changed, so one listener serves both.
            /// </summary>
            public virtual void propertyChanged(string name)
            {
                // A new object replaces the field rather than updating the old one. A
                // ProximityDetector built from the earlier object, as NavCommand builds one when
                // constructed, keeps the old threshold.
                This_xx_NavDefaultsAndroid_0.mShowNavpointDistance = new AlgorithmicDistance(LibMain.getContext().getPropertyManager().getPropertyInt(NavDefaultsAndroid.PROPERTY_WAYPOINT_NAV_DISTANCE_METERS), LibMain.getContext().getPropertyManager().getPropertyInt(NavDefaultsAndroid.PROPERTY_WAYPOINT_NAV_DISTANCE_SECONDS));
                return;
            }
        }
        #endregion initProperties
    }
}
