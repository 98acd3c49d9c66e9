/*
 * Reads the opening lines of a track file from at most 256 peeked bytes. The constructor checks
 * the header line, skips two lines and collects key=value lines into properties until a line
 * without '=' or the end of the data. isUtf8 then tests the encoding property.
 */
using System;
using java.io;
using shared.valderen.io;
using shared.valderen.util;
using TrackUtil = pelvabex.track.TrackUtil;

namespace shared.valderen.track
{

    public class TrackInfo : java.lang.ObjectJava
    {
        public MyHashtable properties;

        public const string ENCODING = "encoding";

        /// <summary>
        /// Used to keep class connected to file peek action only.
        /// </summary>
        /// <param name="istr"></param>
        internal TrackInfo(InputStream istr)
        {
            var bufferedReader = new BufferedReader2(istr);
            readAndVerifyHeaderLine(bufferedReader);
            bufferedReader.readLine(); // format (when in use)
            bufferedReader.readLine(); // version (when in use)
            properties = new MyHashtable();
            while (true)
            {
                var line = bufferedReader.readLine();
                // Properties past the peeked bytes are never seen.
                if (line == null || !line.Contains("=")) break;
                properties.setValueString(line);
            }
        }

        public virtual bool isUtf8()
        {
            return String.Equals("utf8", properties.getString(ENCODING), StringComparison.CurrentCultureIgnoreCase);
        }

        public static TrackInfo peekTrackInfo(PeekingInputStreamAdapter istr)
        {
            return new TrackInfo(istr.peekDataAsStream(256));
        }

        public virtual void readAndVerifyHeaderLine(BufferedReader2 reader)
        {
            String headerLine = reader.readLine();
            int sectiontype = TrackUtil.str2sectiontype(headerLine);
            // Any section type other than 2 aborts with a RuntimeException naming the header line.
            if (sectiontype != 2)
            {
                throw new java.lang.RuntimeException("Not a Track header '" + headerLine + "'!");
            }
        }
    }
}
