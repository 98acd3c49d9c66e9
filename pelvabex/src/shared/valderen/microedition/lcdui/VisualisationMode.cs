/*
 * Describes how a displayable is presented: as a popup, an overlay or a widget. DisplayAsOverlay
 * and DisplayAsWidget are roots, and configuring them never changes them; each config call on a
 * root returns a copy whose mRootVisualisationMode points at that root. Further config calls on
 * such a copy change the copy in place. Two modes count as equal when they share a root, so flags
 * and animation settings do not affect isEqual. DisplayAsPopup is null, so a popup mode is held as
 * a null reference.
 */
using shared.valderen.util;
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui
{
    public class VisualisationMode : java.lang.ObjectJava
    {
        /// <summary>
        /// Bit values for mFlags; WidgetMode's config methods set 32 and 64 directly as literals.
        /// </summary>
        public const int ALLOW_CHANGE_VIEW = 128;

        public const int WITH_MENU = 64;

        public const int HIDEABLE = 32;

        public string mInfo;
        public int mFlags;
        public VisualisationMode mRootVisualisationMode;

        /// <summary>
        /// Zero flags returns this unchanged. Otherwise the result is a plain VisualisationMode,
        /// not the subclass, that shares this mode's root and carries exactly the given flags,
        /// replacing rather than adding to any existing ones.
        /// </summary>
        public virtual VisualisationMode withFlags(int flags)
        {
            if (flags == 0)
            {
                return this;
            }
            return new VisualisationMode(null)
            {
                mRootVisualisationMode = getRootVisualiationMode(),
                mFlags = flags
            };
        }

        /// <summary>
        /// Compares root references only, so a configured widget copy equals DisplayAsWidget but
        /// not DisplayAsOverlay; a null argument gives false.
        /// </summary>
        public virtual bool isEqual(VisualisationMode other)
        {
            if (other == null)
            {
                return false;
            }
            return getRootVisualiationMode() == other.getRootVisualiationMode();
        }

        /// <summary>
        /// A copy prints its root's info followed by its own flags, for example "#visualisation:
        /// DisplayAsWidget#Flags: 32".
        /// </summary>
        public override string ToString()
        {
            if (mRootVisualisationMode != null)
            {
                return mRootVisualisationMode.ToString() + "#Flags: " + mFlags;
            }
            return "#visualisation: " + mInfo;
        }

        internal VisualisationMode(string info)
        {
            mInfo = info;
        }

        /// <summary>
        /// Copies always point directly at a root, one level deep, because both withFlags and
        /// cloneIfNeeded take the root itself as the new copy's root.
        /// </summary>
        public virtual VisualisationMode getRootVisualiationMode()
        {
            if (mRootVisualisationMode != null)
            {
                return mRootVisualisationMode;
            }
            return this;
        }
        
        /// <summary>
        /// Popup is the null reference, so isEqual(DisplayAsPopup) is always false and no instance
        /// methods can be called on it.
        /// </summary>
        public static VisualisationMode DisplayAsPopup = null;
        
        public static VisualisationMode.OverlayMode DisplayAsOverlay = new VisualisationMode.OverlayMode();

        public static VisualisationMode.WidgetMode DisplayAsWidget = new VisualisationMode.WidgetMode();

        public class OverlayMode : VisualisationMode
        {
            public AnimationParameters animationsParameter;

            private void initMembers()
            {
                // Every new overlay starts with a shift-from-top animation.
                animationsParameter = new AnimationParameters(AnimationParameters.AnimationType.ShiftFromTop);
            }

            public OverlayMode() : base("TransparentOverlay")
            {
                initMembers();
            }

            public virtual AnimationParameters getAnimationsParameter()
            {
                return animationsParameter;
            }

            /// <summary>
            /// On a root this returns a new copy with the animation; on a copy it changes that copy
            /// in place and returns it.
            /// </summary>
            public virtual VisualisationMode.OverlayMode configAnimation(AnimationParameters animation)
            {
                VisualisationMode.OverlayMode overlayMode = cloneIfNeeded();
                overlayMode.animationsParameter = animation;
                return overlayMode;
            }

            /// <summary>
            /// A copy made here starts with the root's current animation, overriding the default
            /// set by initMembers; its own mFlags start at 0.
            /// </summary>
            public virtual VisualisationMode.OverlayMode cloneIfNeeded()
            {
                if (mRootVisualisationMode == null)
                {
                    return new VisualisationMode.OverlayMode()
                    {
                        animationsParameter = animationsParameter,
                        mRootVisualisationMode = this
                    };
                }
                return this;
            }
        }

        public class WidgetMode : VisualisationMode
        {
            public WidgetMode() : base("DisplayAsWidget")
            {
            }

            /// <summary>
            /// Example: DisplayAsWidget.configWidgetIsHideable().configWidgetHasMenu() yields one
            /// copy with flags 32|64 = 96, while DisplayAsWidget itself keeps its flags.
            /// </summary>
            public virtual VisualisationMode.WidgetMode configWidgetIsHideable()
            {
                VisualisationMode.WidgetMode widgetMode = cloneIfNeeded();
                widgetMode.mFlags |= 32;
                return widgetMode;
            }

            public virtual VisualisationMode.WidgetMode configWidgetHasMenu()
            {
                VisualisationMode.WidgetMode widgetMode = cloneIfNeeded();
                widgetMode.mFlags |= 64;
                return widgetMode;
            }

            public virtual int getFlags()
            {
                return mFlags;
            }

            public virtual bool isHideable()
            {
                return (mFlags & 32) != 0;
            }

            public virtual bool hasMenu()
            {
                return (mFlags & 64) != 0;
            }

            /// <summary>
            /// The copy starts with the root's current flags and points back at the root.
            /// </summary>
            public virtual VisualisationMode.WidgetMode cloneIfNeeded()
            {
                if (mRootVisualisationMode == null)
                {
                    return new VisualisationMode.WidgetMode()
                    {
                        mFlags = mFlags,
                        mRootVisualisationMode = this
                    };
                }
                return this;
            }
        }
    }

}
