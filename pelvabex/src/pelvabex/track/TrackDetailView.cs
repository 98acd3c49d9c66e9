/*
 * Reads and writes track statistics that are stored in file names as '#'-separated fields between
 * the base name and the extension, as in "walk#12#400#3600.gpx". getName strips these fields for
 * display. getDetail turns them into labelled text. getDetailTail copies them from one name onto
 * another.
 */
using System;
using java.lang;
using shared.valderen.util;
using pelvabex.gui;

namespace pelvabex.track
{
    public class TrackDetailView : java.lang.ObjectJava, pelvabex.gui.FileDetailView
    {
        /// <summary>
        /// Keeps the text before the first '#' plus the extension from the last '.', so
        /// "walk#12#400#3600.gpx" gives "walk.gpx". A name that lacks either character comes back
        /// unchanged, and null gives "".
        /// </summary>
        public virtual string getName(string src)
        {
            if (src == null)
            {
                return ("");
            }
            int i = System.StringEx.indexOf(src, '#');
            int e = System.StringEx.lastIndexOf(src, '.');
            if (((i != -1) && (e != -1)))
            {
                string u = System.StringEx.substring(src, 0, i);
                string au = System.StringEx.substring(src, e);
                return (u + au);
            }
            return (src);
        }

        public virtual string getDetail(string src)
        {
            if (src == null)
            {
                return ("");
            }
            try
            {
                int i = System.StringEx.indexOf(src, '#');
                int e = System.StringEx.lastIndexOf(src, '.');
                if (((i != -1) && (e != -1)))
                {
                    // The part split here runs from the first '#' up to the last '.'. For
                    // "walk#12#400#3600.gpx" it yields "12", "400" and "3600", which are shown in
                    // that order as length, height and duration. Missing trailing fields are left
                    // out.
                    shared.valderen.util.StringTokenizer st = new shared.valderen.util.StringTokenizer(System.StringEx.substring(src, i, e), "#");
                    java.lang.StringBuffer sb = new java.lang.StringBuffer();
                    if (st.hasMoreTokens())
                    {
                        sb.append(shared.valderen.lang.StringTable.mTrackStatistic_Length);
                        sb.append(":");
                        sb.append(st.nextToken());
                    }
                    if (st.hasMoreTokens())
                    {
                        sb.append(" ");
                        sb.append(shared.valderen.lang.StringTable.mTrackStatistic_Height);
                        sb.append(":");
                        sb.append(st.nextToken());
                    }
                    if (st.hasMoreTokens())
                    {
                        sb.append(" ");
                        sb.append(shared.valderen.lang.StringTable.mTrackStatistic_Duration);
                        sb.append(":");
                        sb.append(st.nextToken());
                    }
                    return (sb.ToString());
                }
            }
            catch(System.Exception ex)
            {
                // Any exception while splitting is logged without UI, and the method then falls
                // through to return "".
                shared.valderen.util.Log.logErrorNoUi("TrackDetailView.getDetail()" + src, ex);
            }
            return ("");
        }

        /// <summary>
        /// Replaces tar's extension with everything from src's first '#': tar "copy.gpx" and src
        /// "walk#12#400#3600.gpx" give "copy#12#400#3600.gpx". If either character is absent, tar
        /// is returned as is.
        /// </summary>
        public virtual string getDetailTail(string tar, string src)
        {
            int i = System.StringEx.lastIndexOf(tar, '.');
            int j = System.StringEx.indexOf(src, '#');
            if (((j != -1) && (i != -1)))
            {
                return (System.StringEx.substring(tar, 0, i) + System.StringEx.substring(src, j));
            }
            return (tar);
        }
    }
}
