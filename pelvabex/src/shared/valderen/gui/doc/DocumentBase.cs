using shared.valderen.mainmenu;
using shared.valderen.util;
using System;
using valderen.util;

namespace shared.valderen.gui.doc
{
    public class DocumentBase : java.lang.ObjectJava
    {        
        public const int SIZE_MODE_FULL_SIZE = 0;
        public const int SIZE_MODE_HALF_SIZE_TOP = 1;
        public const int SIZE_MODE_HALF_SIZE_BOTTOM = 2;
        public const int SIZE_MODE_FILL_IMG = 3;

        public const String  OVERVIEW = "OVERVIEW";

        public static IMenuCallback mDocListCallback;
        public static java.lang.Integer mDocListCallbackId;

        /// <summary>
        /// Both fields are static, so one callback and id serve every document, and each call
        /// replaces the previous pair.
        /// </summary>
        public static void setCallback(IMenuCallback cb, java.lang.Integer id)
        {
            mDocListCallback = cb;
            mDocListCallbackId = id;
        }

        public static bool fireCommand(String c)
        {
            if(OVERVIEW.equalsIgnoreCase( c))
            {
                // OVERVIEW still counts as handled when no callback was set.
                if(mDocListCallback != null)
                {
                    mDocListCallback.onMenuItemSelected(mDocListCallbackId);
                }
                return true;
            }
            else if(c.startsWith("http://") || c.startsWith("tel:"))
            {
                try
                {
                    global::valderen.util.LibMain.getContext().getMidlet().platformRequest(c);
                    return true;
                }
                catch (System.Exception e)
                {
                    // A failed request is only logged, and false is returned.
                    Log.logErrorNoUi("Starting Url "+c, e);
                }
            }
            return false;
        }
    }
}
