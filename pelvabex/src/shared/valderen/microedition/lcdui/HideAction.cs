/*
 * Hides a form or a list, whichever was given to the constructor, by calling hideDisplayable on
 * it. apply checks both fields, so a null argument leads to no action, and run only calls apply,
 * so the same object works as an IAction0 or as a Runnable.
 */
using shared.valderen.util;
using java.lang;

namespace shared.valderen.microedition.lcdui
{
    public class HideAction : ObjectJava, IAction0, Runnable
    {
        public javax.microedition.lcdui.FormLegacy form;
        public javax.microedition.lcdui.ListLegacy list;
        
        public HideAction(javax.microedition.lcdui.FormLegacy form)
        {
            this.form = form;
        }
        
        public HideAction(javax.microedition.lcdui.ListLegacy list)
        {
            this.list = list;
        }
        
        public virtual void apply()
        {
            if (form != null)
            {
                form.hideDisplayable();
            }
            if (list != null)
            {
                list.hideDisplayable();
            }
        }
        
        #region Runnable members

        public virtual void run()
        {
            apply();
        }
        #endregion
    }
}
