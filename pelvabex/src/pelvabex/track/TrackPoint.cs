/*
 * Extends a coordinate with a timestamp in seconds, optional meta info and a cached screen pixel
 * position. Points convert to and from a text form and a compact binary form. The binary form
 * stores latitude and longitude as fixed-point ints scaled by FIX_COMMA_DIVIDER, and each int's
 * top bit flags which optional fields follow. The text form is "(lat,lon[,alt[,time]])",
 * optionally followed by ";" and meta items. TrackPointWithRoute tags copies of route points with
 * their source track, so a route can be added to another track and later removed from it.
 */
using System;
using java.io;
using pelvabex.location;
using pelvabex.util;
using valderen.util;
namespace pelvabex.track {
	public class TrackPoint : Coordinate {
		/// <summary>
		/// Fixed-point scale: 47.5 degrees is stored as 237500000. The 31 usable bits hold about
		/// ±214.7 degrees.
		/// </summary>
		public const int FIX_COMMA_DIVIDER=5000000;
		/// <summary>
		/// The top-bit flag used in the binary form; MSB_NOT_MASK clears it.
		/// </summary>
		public const int MSB_MASK		 = int.MinValue;
		public const int		MSB_NOT_MASK=int.MaxValue;
		public const string		TrackStartText	="Track-Start";
		public const string		TrackEndText		="Track-Ende";
		public const string		CMD_CLIP="#CMDClip";
		public const string CMD_NEW_SEGMENT="#CMDNewSegment";
		public const int TOSTR_2PTS = 2;
		public const int TOSTR_3PTS = 3;
		public const int TOSTR_4PTS = 4;
		public const int UNDEF   = -1;
		/// <summary>
		/// Negative markers stored in mTimeStamp in place of a time; isAirWay and isNotStoreable
		/// test for them.
		/// </summary>
		public const int AIRWAY  = -2;/** Flug */
		public const int NOT_STOREABLE= -3; // Schreibgeschuetzt

		/// <summary>
		/// Held in seconds; getTimeStamp and setTimeStamp convert to and from milliseconds.
		/// </summary>
		public long	mTimeStamp;
		public	TrackPointMetaInfo	mMetaInfo;
		/// <summary>
		/// Screen position cached by setPixelXYPos and read by calcDis; -1 until set.
		/// </summary>
		public int mPixelPosX=-1;
		public int mPixelPosY=-1;

		public int mTrackAltLength;

		/// <summary>
		/// Static scratch array that the string constructor reuses for both split passes; every
		/// instance shares it.
		/// </summary>
		public static string[] parts=new string[5];


		void initMembers()
		{
			mTimeStamp=0;
			mMetaInfo=null;
			mPixelPosX=mPixelPosY=-1;
		}

		public TrackPoint(DataInputStream dis) : base(0, 0, -1)
		{
			initMembers();
			fromStream(dis);
		}

		public TrackPoint() : base(0, 0, -1)
		{
			initMembers();
		}

		/// <summary>
		/// The timestamp defaults to the current time in seconds, but a TrackPoint source keeps its
		/// own timestamp. This body runs after the chained constructor and overwrites the default.
		/// </summary>
		public TrackPoint(Coordinate coordinate_pt,String meta_info_str,String basepath)
			: this(coordinate_pt,meta_info_str,basepath,SystemJava.currentTimeMillis()/1000)
		{
			if (coordinate_pt is TrackPoint)
			{
				TrackPoint	tp=(TrackPoint)coordinate_pt;
				mTimeStamp=tp.mTimeStamp;
			}
		}
		public TrackPoint(Coordinate coordinate_pt,String meta_info_str,String basepath,long time) : base(0,0,-1)
		{
			initMembers();
			transferValues(coordinate_pt);
			mTimeStamp=time;
			setMetaInfoString(meta_info_str);
			// basepath is kept only when meta info was created.
			if (mMetaInfo!=null) mMetaInfo.mTrackPath=basepath;
		}
		public virtual void setMetaInfoString(String meta_info_str)
		{
			if (meta_info_str!=null)
			{
				// Meta items are separated by ';'. A null string leaves mMetaInfo unchanged.
				String[] split=StringHelper.split(meta_info_str, ';', -1);
				mMetaInfo=TrackPointMetaInfo.create(split, 0);
			}
		}

		public TrackPoint(String str, String basepath) : base(true)
		{
			initMembers();
			if (str==null)
				throw new IllegalArgumentException(pelvabex.lang.StringTable.mError_0101);


			// Splitting on ';' separates the bracketed coordinate from the meta items:
			// "(47.5,8.2,400);note" puts the coordinate in parts[0] and the meta items from
			// parts[1] on.
			int nparts=StringHelper.split(str, ';', parts)+1;

			if (parts.Length<1)
				throw new IllegalArgumentException(StringHelper.replaceVariables(pelvabex.lang.StringTable.mError_0102, str));

			String first=StringHelper.removeBrackets(parts[0]);

			if (nparts>1)
			{
				// Meta info must be built before the second split below, because that split
				// overwrites the shared parts array.
				mMetaInfo=TrackPointMetaInfo.create(parts, nparts, 1);
				if (mMetaInfo!=null) mMetaInfo.mTrackPath=basepath;
			}

			// Accepts two to four comma-separated fields, lat,lon[,alt[,time]]; any other count
			// throws.
			nparts=StringHelper.split(first, ',',parts)+1;
			if (nparts<2 || nparts>4)
				throw new IllegalArgumentException(StringHelper.replaceVariables(pelvabex.lang.StringTable.mError_0103, parts[0]));
			setLatitude(MathUtil.parseDouble(parts[0]));
			setLongitude(MathUtil.parseDouble(parts[1]));
			// With only two fields, the altitude stays -1.
			setAltitude(-1);

			if (nparts>2)
			{
				setAltitude(MathUtil.parseFloat(parts[2]));
			}
			if (nparts>3)
			{
				mTimeStamp=java.lang.Long.parseLong(parts[3]);
			}
		}


		public static TrackPoint createCommandItem(String cmd)
		{
			TrackPoint tp = new TrackPoint();
			tp.mMetaInfo=TrackPointMetaInfo.createCommandMetaInfo(cmd);
			return tp;
		}

		public static TrackPoint createCommandItem(TrackPoint tp, String cmd)
		{
			TrackPoint ntp= new TrackPoint(tp, null, null);
			ntp.mMetaInfo=TrackPointMetaInfo.createCommandMetaInfo(cmd);
			return ntp;
		}

		public virtual void fromStream(DataInputStream dis)
		{
			// Record layout: an int latitude and an int longitude. If the longitude's top bit is
			// set, a short altitude and an int timestamp follow. If the latitude's top bit is set,
			// meta info comes last. Reads must keep this order to match toStream.
			int coord = dis.readInt();
			int coord_long = dis.readInt();
			int _alt = -1;
			if ((coord_long&TrackPoint.MSB_MASK)!=0)
			{
				// altitutde and timestamp
				_alt = dis.readShort();
				mTimeStamp=dis.readInt();
				coord_long&=TrackPoint.MSB_NOT_MASK;
			}

			if ((coord&TrackPoint.MSB_MASK)!=0)
			{
				mMetaInfo=TrackPointMetaInfo.create(dis);
				coord&=TrackPoint.MSB_NOT_MASK;
			}
			// The remaining 31 bits hold a signed value; bit 30 is extended into the top bit.
			setLatitude((double)((coord<<1)>>1)/TrackPoint.FIX_COMMA_DIVIDER);
			// Example: -10 degrees is written as -50000000 with its top bit cleared. Shifting left
			// and then arithmetically right by one restores -50000000.
			setLongitude((double)((coord_long<<1)>>1)/TrackPoint.FIX_COMMA_DIVIDER);
			// Without the altitude flag, altitude is -1 and mTimeStamp keeps its initial 0.
			setAltitude((int)_alt);
		}

		public virtual void toStream(DataOutputStream dout) {
			int coord=(int)(getLatitude()*FIX_COMMA_DIVIDER);
			int coord_long=(int)(getLongitude()*FIX_COMMA_DIVIDER);
			// Altitude is truncated to a short. A negative altitude, including -1, leaves out both
			// the altitude and the timestamp.
			short _alt=(short)getAltitude();
			// Masking drops the sign bit; fromStream extends bit 30 back into it.
			coord&=TrackPoint.MSB_NOT_MASK;
			coord_long&=TrackPoint.MSB_NOT_MASK;
			// The flags are set only after masking, so they don't mix with the value's sign bit.
			if (mMetaInfo!=null) coord|=TrackPoint.MSB_MASK;
			if (_alt>=0) coord_long|=TrackPoint.MSB_MASK;
			dout.writeInt(coord);
			dout.writeInt(coord_long);
			if (_alt>=0)
			{
				dout.writeShort(_alt);
				// The timestamp is narrowed to int seconds.
				dout.writeInt((int)mTimeStamp);
			}
			if (mMetaInfo!=null)
				mMetaInfo.toStream(dout);
		}


		/// <summary>
		/// TOSTR_2PTS and TOSTR_3PTS limit the fields written; any other type, TOSTR_4PTS included,
		/// writes all four. The coordinate part has the form the string constructor parses.
		/// </summary>
		public virtual String toStringFormat(int type)
		{
			StringBuffer sb=new StringBuffer();
			switch (type)
			{
				case (TOSTR_2PTS):
					sb.append("("+getLatitude()+","+getLongitude()+")");
					break;
				case (TOSTR_3PTS):
					sb.append("("+getLatitude()+","+getLongitude()+","+getAltitude()+")");
					break;
				default:
					sb.append("("+getLatitude()+","+getLongitude()+","+getAltitude()+","+
								mTimeStamp+")");
					break;
			}

			if (mMetaInfo!=null)
			{
				sb.append(";");
				sb.append(mMetaInfo.ToString());
			}
			return sb.ToString();
		}
		public virtual String toStringSuper(int type)
		{
			return base.ToString(type);
		}
		/// <summary>
		/// Stored seconds become milliseconds. setTimeStamp drops the sub-second part: 1500 ms is
		/// stored as 1.
		/// </summary>
		public virtual long getTimeStamp() {return mTimeStamp*1000;}
		public virtual void setTimeStamp(long val) {mTimeStamp=val/1000;}
		public virtual java.util.Date getDate() {return new java.util.Date(mTimeStamp*1000);}
		public virtual TrackPointMetaInfo getMetaInfo() {return mMetaInfo;}
		public virtual int getMetaInfoItemCount()
		{
			if (mMetaInfo==null) return 0;
			return mMetaInfo.getItemCount();
		}
		public virtual String getMetaInfoItem(int nr)
		{
			if (mMetaInfo==null) return null;
			return mMetaInfo.getItem(nr);
		}
		/// <summary>
		/// A first meta item starting with "doc=" marks a document reference; "doc=a.html" yields
		/// "a.html" from getMetaInfoDocumentUrl.
		/// </summary>
		public virtual bool hasMetaInfoDocumentUrl()
		{
			String txt=getMetaInfoItem(0);
			return (txt!=null && txt.StartsWith("doc="));
		}
		public virtual String getMetaInfoDocumentUrl()
		{
			String txt=getMetaInfoItem(0);
			if (txt!=null && txt.StartsWith("doc=")) return txt.Substring(4);
			return null;
		}
		/// <summary>
		/// For a document point, the text is item 1, or the default info text when item 1 is
		/// missing. Otherwise item 0 itself is returned.
		/// </summary>
		public virtual String getMetaInfoText()
		{
			String text=getMetaInfoItem(0);
			if (text!=null && text.StartsWith("doc="))
			{
				String txt=getMetaInfoItem(1);
				if (txt!=null) return txt;
				return pelvabex.lang.StringTable.mTrack_InfoText;
			}
			return text;
		}

		public virtual bool hasMetaInfo() {return mMetaInfo!=null;}
		public virtual bool hasMetaInfoNotTemp()
		{
			// Requires meta info with flag bit 1 clear; hasMetaInfoNoCommand does the same for bit
			// 2.
			return (mMetaInfo!=null && (mMetaInfo.mFlags&1)==0);
		}
		public virtual bool hasMetaInfoNoCommand()
		{
			return (mMetaInfo!=null && (mMetaInfo.mFlags&2)==0);
		}
		public virtual bool hasMetaInfo(int meta_info_type_flags)
		{
			// True when any of the given flag bits is set; isNewSegmentSeparator tests bit 2.
			return (mMetaInfo!=null && (mMetaInfo.mFlags&meta_info_type_flags)!=0);
		}
		public virtual bool isNewSegmentSeparator()
		{
			return(hasMetaInfo(2));
		}
		public virtual void setCoordinatesAndTime(TrackPoint src)
		{
			transferValues(src);
			mTimeStamp=src.mTimeStamp;
		}
		/// <summary>
		/// Airway and not-storeable both overwrite mTimeStamp. Setting one replaces the time and
		/// the other marker, and passing false changes nothing.
		/// </summary>
		public virtual bool isAirWay() {return(mTimeStamp==AIRWAY);}
		public virtual void setAirway(bool a)
		{
			if (a) mTimeStamp=AIRWAY;
		}
		public virtual bool isNotStoreable() {return(mTimeStamp==NOT_STOREABLE);}
		public virtual void setNotStoreable(bool s)
		{
			if (s) mTimeStamp=NOT_STOREABLE;
		}

		public virtual void setMetaInfo(TrackPointMetaInfo meta_info){mMetaInfo=meta_info;}
		public virtual void setPixelXYPos(int x, int y){mPixelPosX=x;mPixelPosY=y;}
		public virtual int calcDis(TrackPoint tp_to)
		{
			// Distance between the cached pixel positions, not geographic distance; both points
			// need setPixelXYPos first.
			return MathUtil.calcDis(mPixelPosX,mPixelPosY,tp_to.mPixelPosX,tp_to.mPixelPosY);
		}

		public override string ToString()
		{
			return base.ToString()+" x= "+mPixelPosX+" y= "+mPixelPosY;
		}
	} 

	public class TrackPointWithRoute : TrackPoint
	{
		public Track mRoute=null;
		/// <summary>
		/// The base copy gets no meta info because the string is null, so the source's meta info
		/// object is attached directly and shared.
		/// </summary>
		public TrackPointWithRoute(Track track, TrackPoint tp) : base(tp, null, null)
		{
			this.mMetaInfo = tp.mMetaInfo;
			this.mRoute = track;
		}

		/// <summary>
		/// Copies every route point into targetTrack with one shared timestamp. That timestamp is
		/// the target's last point when appending, its first point when prepending, or the current
		/// time when the target is empty.
		/// </summary>
		public static void addRouteToTrack(Track targetTrack, Track routeTrack, bool appendAtEnd, bool addWaypoints)
		{
			int cnt_pts = routeTrack.getTrackPointCount();
			long time;
			if (targetTrack.getTrackPointCount()>0)
				time=targetTrack.getTrackPoint(appendAtEnd?targetTrack.getTrackPointCount()-1:0).mTimeStamp;
			else
				time=SystemJava.currentTimeMillis()/1000;
			for(int k=0; k<cnt_pts; k++)
			{
				TrackPointWithRoute tp = new TrackPointWithRoute(routeTrack, routeTrack.getTrackPoint(k));
				tp.mTimeStamp=time;
				if(appendAtEnd) 
					targetTrack.addTrackPointNativ(tp);
				else
					targetTrack.insertTrackPointNativ(tp, 0);
			}

			if (addWaypoints)
			{
				int cnt_wayp=routeTrack.getWayPointCount();
				for(int k=0; k<cnt_wayp; k++)
				{
					TrackPointWithRoute tp = new TrackPointWithRoute(routeTrack, routeTrack.getWayPoint(k));
					// Waypoints keep their own timestamps and are always appended.
					targetTrack.mTrackData.mWaypoints.add(tp);
				}
			}
		}

		/// <summary>
		/// Scans from the end for the last run of consecutive points tagged with route, removes
		/// only that run and returns its length. For tags [A,R,R,B,R], the scan finds index 4,
		/// stops at B and removes one point. For [R,R], it removes both.
		/// </summary>
		public static int removeAllRoutePoints(VectorNS<TrackPoint> points, Track route)
		{
			int idx_foundEnd=points.size();
			if (idx_foundEnd==0)
				return 0;

			int idx_foundStart=-1;
			int idx_clearStart=0;
			for(int k=idx_foundEnd-1; k>=0; k--)
			{
				object tp=points.elementAt(k);
				if(tp is TrackPointWithRoute && 
					((TrackPointWithRoute)tp).mRoute == route)
				{
					if (idx_foundStart<0) idx_foundStart=k;
				}
				else
				{	/* erste Route gefunden (da von hinten gesucht)*/
					if (idx_foundStart>=0)
					{
						idx_clearStart=k+1;
						break;
					}
				}
			}
			if (idx_foundStart>=0)
			{
				points.removeElementRangeAt(idx_clearStart,(idx_foundStart-idx_clearStart)+1);
				return (idx_foundStart-idx_clearStart)+1;
			}

			return 0;
		}
		public static int deleteRouteFromTrack(Track targetTrack, Track route)
		{
			// When the track has no points, its waypoints are not scanned either.
			if (targetTrack.mTrackData.mPoints.size()==0)
				return 0;
			int cnt=0;
			cnt += removeAllRoutePoints(targetTrack.mTrackData.mPoints, route);
			cnt += removeAllRoutePoints(targetTrack.mTrackData.mWaypoints, route);
			return cnt;
		}

		public override int hashCode()
		{
			// Every instance returns the same hash, so hash-based lookups rely on equality checks
			// alone.
			return 0;
		}
		public override int GetHashCode()
		{
			return hashCode();
		}
	}
}
