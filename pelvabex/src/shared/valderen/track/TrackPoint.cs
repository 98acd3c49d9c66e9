/*
 * Extends Coordinate into a track point with a time stamp in whole seconds, an optional heart
 * rate, a map-view pixel position and optional meta info. A point can be built from another
 * coordinate plus a ';'-separated meta string, from a text line of the form
 * "(lat,lon[,alt[,time[,hr]]]);meta;…", or from a binary stream. fromStream reads exactly the
 * layout that toStream writes, and toStringFormat writes a text form that the string constructor
 * can parse. The meta info flags decide whether a point is a command item, such as a new-segment
 * or new-track separator. The time stamp field also holds the AIRWAY and NOT_STOREABLE markers, so
 * a marked point has no real time.
 */
using System;
using shared.valderen;
using shared.valderen.langjava;
using shared.valderen.location;
using shared.valderen.log;
using shared.valderen.util;
using java.io;
using java.lang;
using java.util;

namespace shared.valderen.track
{
    public class TrackPoint : Coordinate
    {

        /// <summary>
        /// Seconds, not milliseconds: getTimeStamp and getDate multiply by 1000 and setTimeStamp
        /// divides by 1000; the negative AIRWAY and NOT_STOREABLE values replace the time entirely.
        /// </summary>
        public long mTimeStamp;
        public TrackPointMetaInfo mMetaInfo;
        /// <summary>
        /// 0 = not set
        /// </summary>
        public int mHeartRate;
        /// <summary>
        /// pixel pos on map view
        /// </summary>
        public int mPixelPosX;
        /// <summary>
        /// pixel pos on map view
        /// </summary>
        public int mPixelPosY;
        public int mTrackAltLength;

        /// <summary>
        /// Scale for the binary form, where degrees are stored as ints. For example 48.1 becomes
        /// 240,500,000, and ±180 becomes ±900,000,000, which still fits into the 31 value bits.
        /// </summary>
        public const int FIX_COMMA_DIVIDER = 5000000;
        /// <summary>
        /// The top bit of each stored coordinate int is a flag: on latitude it means a meta info
        /// string follows, and on longitude it means an altitude short and a time int follow.
        /// </summary>
        public const int MSB_MASK = unchecked((int)0x80000000);
        public const int MSB_NOT_MASK = 0X7FFFFFFF;

        public const string TrackStartText = "Track-Start";
        public const string TrackEndText = "Track-Ende";
        /// <summary>
        /// Commands are stored as the first meta item, and TrackPointMetaInfo sets FlagCommand for
        /// any first item that starts with "#CMD".
        /// </summary>
        public const string CMD_CLIP = "#CMDClip";
        public const string CMD_NEW_SEGMENT = "#CMDNewSegment";
        public const string CMD_NEW_TRACK = "#CMDNewTrack";

        private void initMembers()
        {
            mTimeStamp = 0;
            mMetaInfo = null;
            mHeartRate = 0;
            // A pixel position of -1 means the point has not been placed on the map view yet.
            mPixelPosX = -1;
            mPixelPosY = -1;
        }

        public TrackPoint(DataInputStream dis) : base(0f, 0f, -1)
        {
            initMembers();
            fromStream(dis);
        }

        public TrackPoint()
            : base(0f, 0f, -1)
        {
            initMembers();
        }

        /// <summary>
        /// The chained constructor stamps the current time in seconds; when the source is itself a
        /// TrackPoint, its own time stamp then overwrites that.
        /// </summary>
        public TrackPoint(Coordinate coordinate_pt, string meta_info_str, string basepath)
            : this(coordinate_pt, meta_info_str, basepath, SystemJava.currentTimeMillis() / 1000)
        {
            if (coordinate_pt is TrackPoint)
            {
                TrackPoint tp = (TrackPoint)coordinate_pt;
                mTimeStamp = tp.mTimeStamp;
            }
        }

        public TrackPoint(Coordinate coordinate_pt, string meta_info_str, string basepath, long time)
            : base(0f, 0f, -1)
        {
            initMembers();
            // The position comes from coordinate_pt through transferValues; basepath is kept only
            // when the meta string produced meta info.
            transferValues(coordinate_pt);
            mTimeStamp = time;
            setMetaInfoString(meta_info_str);
            if (mMetaInfo != null)
                mMetaInfo.mTrackPath = basepath;
        }


        /// <summary>
        /// A null string leaves the current meta info untouched; otherwise the items are split on
        /// ';' and create returns null when there are none.
        /// </summary>
        public virtual void setMetaInfoString(string meta_info_str)
        {
            if (meta_info_str != null)
            {
                string[] meta_parts = valderen.util.StringHelper.split(meta_info_str, ';');
                mMetaInfo = TrackPointMetaInfo.create(meta_parts, 0);
            }
        }

        /// <summary>
        /// Scratch buffer that the string constructor reuses, first for the ';' split and then for
        /// the ',' split of the coordinate part.
        /// </summary>
        public static String[] parts = new String[5];

        /// <summary>
        /// Parses text such as "(48.1,11.5,520,1000);doc=x;Title": the meta info gets the items
        /// after the first ';', and then latitude is 48.1, longitude 11.5, altitude 520 and the
        /// time stamp 1000.
        /// </summary>
        public TrackPoint(string str, string basepath) : base(true)
        {
            initMembers();
            if (str == null)
            {
                throw new IllegalArgumentException(StringTable.mError_0101);
            }
            // Adding one to what split returns gives the part count used below.
            int cnt = StringHelper.split(str, ';', parts) + 1;
            if (parts.Length < 1)
            {
                throw new IllegalArgumentException(StringHelper.replaceVariables(StringTable.mError_0102, new string[] { str }));
            }
            string latloncomma = StringHelper.removeBrackets(parts[0]);
            if (cnt > 1)
            {
                // The meta info must be built here, because the second split reuses parts and
                // overwrites these items.
                mMetaInfo = TrackPointMetaInfo.create(parts, cnt, 1);
                if (mMetaInfo != null)
                {
                    mMetaInfo.mTrackPath = basepath;
                }
            }
            cnt = StringHelper.split(latloncomma, ',', parts) + 1;
            // Two to five comma fields are accepted: lat and lon, then optional altitude, time
            // stamp and heart rate.
            if (cnt < 2 || cnt > 5)
            {
                throw new IllegalArgumentException(StringHelper.replaceVariables(StringTable.mError_0103, new String[] { parts[0] }));
            }
            setLatitude(MathUtil.parseDouble(parts[0]));
            setLongitude(MathUtil.parseDouble(parts[1]));
            // Altitude stays UNDEF when the text has only latitude and longitude.
            setAltitude(UNDEF);
            if (cnt > 2)
                setAltitude((float)MathUtil.parseFloat(parts[2]));
            if (cnt > 3)
                mTimeStamp = Long.parseLong(parts[3]);
            if (cnt > 4)
                mHeartRate = IntegerJava.parseInt(parts[4]);
        }

        /// <summary>
        /// Builds a point at 0,0 with no time, whose only meta item is cmd.
        /// </summary>
        public static TrackPoint createCommandItem(string cmd)
        {
            TrackPoint tp = new TrackPoint();
            tp.mMetaInfo = TrackPointMetaInfo.createCommandMetaInfo(cmd);
            return tp;
        }

        public static TrackPoint createCommandItem(TrackPoint tp, string cmd)
        {
            // The three-argument constructor keeps tp's time stamp because tp is a TrackPoint; the
            // given meta info then replaces any copied one.
            TrackPoint tp_new = new TrackPoint(tp, null, null);
            tp_new.mMetaInfo = TrackPointMetaInfo.createCommandMetaInfo(cmd);
            return tp_new;
        }

        /// <summary>
        /// Reads two ints, then an altitude short and a time int when longitude's top bit is set,
        /// then a UTF meta string when latitude's top bit is set. This is the same order in which
        /// toStream writes them.
        /// </summary>
        public virtual void fromStream(DataInputStream dis)
        {
            int lat_flg = dis.readInt();
            int lon_flg = dis.readInt();
            int alt = UNDEF;
            if ((lon_flg & MSB_MASK) != 0)
            {
                alt = dis.readShort();
                mTimeStamp = dis.readInt();
                lon_flg &= MSB_NOT_MASK;
            }
            if ((lat_flg & MSB_MASK) != 0)
            {
                mMetaInfo = TrackPointMetaInfo.create(dis);
                lat_flg &= MSB_NOT_MASK;
            }
            // The remaining 31 bits hold a signed value; bit 30 is extended into the top bit.
            setLatitude(((lat_flg << 1) >> 1) / (double)FIX_COMMA_DIVIDER);
            setLongitude(((lon_flg << 1) >> 1) / (double)FIX_COMMA_DIVIDER);
            // When there is no altitude block, the altitude stays UNDEF (-1).
            setAltitude(alt);
        }

        /// <summary>
        /// Scales the coordinates to ints and clears their top bits before using those bits as
        /// flags. For example -33.9 becomes -169,500,000; its bit 30 stays set, so fromStream's
        /// sign extension restores the negative value. The time stamp travels only inside the
        /// altitude block, which is written only when the altitude is zero or more.
        /// </summary>
        public virtual void toStream(DataOutputStream dout)
        {
            int lat = (int)(getLatitude() * FIX_COMMA_DIVIDER);
            int lon = (int)(getLongitude() * FIX_COMMA_DIVIDER);
            short alt = (short)(getAltitude());

            lat &= MSB_NOT_MASK;
            lon &= MSB_NOT_MASK;
            if (mMetaInfo != null)
                lat |= MSB_MASK;
            if (alt >= 0)
                lon |= MSB_MASK;

            dout.writeInt(lat);
            dout.writeInt(lon);
            if (alt >= 0)
            {
                dout.writeShort(alt);
                dout.writeInt((int)mTimeStamp);
            }
            if (mMetaInfo != null)
                mMetaInfo.toStream(dout);
        }

        public const int TOSTR_2PTS = 2;
        public const int TOSTR_3PTS = 3;
        public const int TOSTR_4PTS = 4;

        /// <summary>
        /// TOSTR_2PTS gives "(lat,lon)", TOSTR_3PTS adds altitude, and any other value adds the
        /// time stamp plus the heart rate when it is above zero. Meta info follows after ';' in its
        /// encoded form, the same layout the string constructor parses.
        /// </summary>
        public virtual string toStringFormat(int type)
        {
            StringBuffer sb = new StringBuffer();
            switch (type)
            {
                case TOSTR_2PTS:
                    sb.append("(" + getLatitude() + "," + getLongitude() + ")");
                    break;

                case TOSTR_3PTS:
                    sb.append("(" + getLatitude() + "," + getLongitude() + "," + getAltitude() + ")");
                    break;

                default:
                    sb.append("(" + getLatitude() + "," + getLongitude() + "," + getAltitude() + "," + mTimeStamp +
                              (mHeartRate > 0 ? "," + IntegerJava.ToString(mHeartRate) : "") + ")");
                    break;
            }
            if (mMetaInfo != null)
            {
                sb.append(";");
                sb.append(mMetaInfo.ToString());
            }
            return sb.ToString();
        }

        public virtual long getTimeStamp()
        {
            // The result is in milliseconds; for example a stored 1000 gives 1,000,000.
            return mTimeStamp * 1000;
        }

        public virtual void setTimeStamp(long val)
        {
            // Integer division drops the remainder, so 1999 ms is stored as 1.
            mTimeStamp = val / 1000;
        }

        public virtual int getHeartRate()
        {
            return mHeartRate;
        }

        public virtual Date getDate()
        {
            return new Date(mTimeStamp * 1000);
        }

        public virtual TrackPointMetaInfo getMetaInfo()
        {
            return mMetaInfo;
        }

        public virtual int getMetaInfoItemCount()
        {
            if (mMetaInfo == null)
                return 0;
            return mMetaInfo.getItemCount();
        }

        public virtual string getMetaInfoItem(int nr)
        {
            if (mMetaInfo == null)
                return null;
            return mMetaInfo.getItem(nr);
        }

        public virtual bool hasMetaInfoDocumentUrl()
        {
            // The document URL is meta item 0 and carries a "doc=" prefix.
            string tmp = getMetaInfoItem(TrackPointMetaInfo.DocIndex);
            return (tmp != null) && (tmp.StartsWith("doc="));
        }

        public virtual string getMetaInfoDocumentUrl()
        {
            string tmp = getMetaInfoItem(TrackPointMetaInfo.DocIndex);
            if (tmp.StartsWith("doc="))
            {
                // Drops the four-character "doc=" prefix.
                return tmp.Substring(4);
            }
            return null;
        }

        /// <summary>
        /// With a "doc=" item, this returns the title item or the default info text; with other
        /// meta info, it returns the meta title; without meta info, tmp is null and that is
        /// returned.
        /// </summary>
        public virtual string getMetaInfoText()
        {
            string tmp = getMetaInfoItem(TrackPointMetaInfo.DocIndex);
            if (tmp != null && tmp.StartsWith("doc="))
            {
                string sub_title = getMetaInfoItem(TrackPointMetaInfo.TitleIndex);
                if (sub_title != null)
                    return sub_title;
                return StringTable.mTrack_InfoText;
            }
            else if (mMetaInfo != null)
            {
                return mMetaInfo.getTitle();
            }
            return tmp;
        }

        public virtual bool hasMetaInfo()
        {
            return (mMetaInfo != null);
        }

        public virtual bool hasMetaInfoNotTemp()
        {
            // The temp flag is set for a lone START or END meta item, or by
            // createTempTrackPointMetaInfo.
            return (mMetaInfo != null && (mMetaInfo.mFlags & TrackPointMetaInfo.FlagTempMetaData) == 0);
        }

        public virtual bool hasMetaInfoNoCommand()
        {
            return (mMetaInfo != null && (mMetaInfo.mFlags & TrackPointMetaInfo.FlagCommand) == 0);
        }

        public virtual bool hasMetaInfo(int meta_info_type_flags)
        {
            return (mMetaInfo != null && ((mMetaInfo.mFlags & meta_info_type_flags) != 0));
        }

        public virtual bool isNewSegmentSeparator()
        {
            // Both the command flag and the first item's prefix must match; a new-track command
            // does not count as a segment separator.
            return hasMetaInfo(TrackPointMetaInfo.FlagCommand) && getMetaInfoItem(0).StartsWith(CMD_NEW_SEGMENT);
        }

        public virtual bool isNewTrackSeparator()
        {
            return hasMetaInfo(TrackPointMetaInfo.FlagCommand) && getMetaInfoItem(0).StartsWith(CMD_NEW_TRACK);
        }

        public virtual bool hasCommand()
        {
            return hasMetaInfo(TrackPointMetaInfo.FlagCommand);
        }

        public virtual void setCoordinatesAndTime(TrackPoint src)
        {
            transferValues(src);
            mTimeStamp = src.mTimeStamp;
        }

        /// <summary>
        /// UNDEF also serves as the altitude default; AIRWAY and NOT_STOREABLE are written into
        /// mTimeStamp.
        /// </summary>
        public const int UNDEF = -1;
        public const int AIRWAY = -2;
        public const int NOT_STOREABLE = -3;

        public virtual bool isAirWay()
        {
            return (mTimeStamp == AIRWAY);
        }

        public virtual void setAirway(bool a)
        {
            // Passing false does not clear an existing marker; the same holds for setNotStoreable.
            if (a)
            {
                mTimeStamp = AIRWAY;
            }
        }

        public virtual bool isNotStoreable()
        {
            return (mTimeStamp == NOT_STOREABLE);
        }

        public virtual void setNotStoreable(bool s)
        {
            if (s)
            {
                mTimeStamp = NOT_STOREABLE;
            }
        }

        public virtual void setMetaInfo(TrackPointMetaInfo meta_info)
        {
            mMetaInfo = meta_info;
        }

        public virtual void setPixelXYPos(int x, int y)
        {
            mPixelPosX = x;
            mPixelPosY = y;
        }

        public virtual int calcDis(TrackPoint tp_to)
        {
            // The distance is in screen pixels, so it only has meaning after both points have had
            // setPixelXYPos called.
            return MathUtil.calcDis(mPixelPosX, mPixelPosY, tp_to.mPixelPosX, tp_to.mPixelPosY);
        }


        public override string ToString()
        {
            return base.ToString() + " x= " + mPixelPosX + " y= " + mPixelPosY + (mMetaInfo != null ? " m=" + mMetaInfo : "");
        }

    }
}
