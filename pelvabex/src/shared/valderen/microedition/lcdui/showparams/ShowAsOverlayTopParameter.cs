/*
 * Show parameter that carries a displayable and a top offset for overlay placement. The static
 * helpers take any ShowDisplayableParameter and return its offset or displayable when it is of
 * this type, and 0 or null otherwise, so callers need no type check.
 */
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui.showparams
{
    
    public class ShowAsOverlayTopParameter : ShowDisplayableParameter
    {
        public int topOffset;

        public Displayable displayable;

        public ShowAsOverlayTopParameter(Displayable displayable, int topOffset)
        {
            this.displayable = displayable;
            this.topOffset = topOffset;
        }

        public virtual int getTopOffset()
        {
            return topOffset;
        }

        public virtual Displayable getDisplayable()
        {
            return displayable;
        }
        
        /// <summary>
        /// Null input also returns the default, since a null reference fails the type check.
        /// </summary>
        public static int getTopOffset(ShowDisplayableParameter params2)
        {
            if (params2 is ShowAsOverlayTopParameter)
            {
                return ((ShowAsOverlayTopParameter)params2).getTopOffset();
            }
            return 0;
        }

        public static Displayable getDisplayable(ShowDisplayableParameter params2)
        {
            if (params2 is ShowAsOverlayTopParameter)
            {
                return ((ShowAsOverlayTopParameter)params2).getDisplayable();
            }
            return null;
        }
    }
}
