/*
 * Holds the display size mode constants and routes command strings from documents: the overview
 * command goes to one globally registered menu callback, while http and tel links go to the
 * platform.
 */
using System;
using java.lang;
using pelvabex.apps.common;

namespace pelvabex.gui.doc {
    public class DocumentBase
        : ObjectJava {
        public const int SIZE_MODE_FULL_SIZE = 0;

        public const int SIZE_MODE_HALF_SIZE_TOP = 1;

        public const int SIZE_MODE_HALF_SIZE_BOTTOM = 2;

        public const int SIZE_MODE_FILL_IMG = 3;

        public const string OVERVIEW = "OVERVIEW";

        public static IMenuCallback mDocListCallback = null;

        public static Integer mDocListCallbackId = null;

        /// <summary>
        /// Only one callback and id are held, so a later call replaces both for every document.
        /// </summary>
        public static void setCallback(IMenuCallback cb, Integer id) {
            DocumentBase.mDocListCallback = cb;
            DocumentBase.mDocListCallbackId = id;
        }

        /// <summary>
        /// Returns true when the command is handled: OVERVIEW in any case counts as handled even
        /// with no callback set, while a link whose platform request throws is logged and yields
        /// false.
        /// </summary>
        public static bool fireCommand(string c) {
            // listener for overview menu.
            if (OVERVIEW.equalsIgnoreCase(c)) {
                if (mDocListCallback != null) {
                    mDocListCallback.onMenuItemSelected(mDocListCallbackId);
                }
                return true;
            } else if (((c.startsWith("http://")) || (c.startsWith("tel:")))) {
                try {
                    Application.getInstance().getMidlet().platformRequest(c);
                    return true;
                } catch (System.Exception e) {
                    pelvabex.util.Log.logErrorNoUi("Starting Url " + c, e);
                }
            }
            return false;
        }

    }
}
