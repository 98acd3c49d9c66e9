/*
 * Reads GPX XML through SAX callbacks into a Track: trkpt and rtept elements become track points,
 * and named wpt elements become waypoints. load clears the track's lists and runs the parser with
 * this handler. It then computes pixel positions for the bounding-box corners, which endElement
 * widens point by point. startElement creates the current point from lat and lon, and characters
 * collects text. endElement sets elevation, time and name from that text and stores the point.
 */
using System;
using java.io;
using java.lang;
using java.util;
using org.xml.sax;
using org.xml.sax.helpers;
using shared.valderen.location;
using shared.valderen.track;
using shared.valderen.util;
using pelvabex.gui;
using pelvabex.xml;

namespace pelvabex.track
{
    public class TrackLoaderGpx : org.xml.sax.helpers.DefaultHandler
    {
        public java.lang.StringBuffer curChars;
        public int mTrackSegmentCount;
        public shared.valderen.track.TrackPoint mCurrentTrackPoint;
        public bool mIsWaypoint;
        public shared.valderen.track.Track mTrack;

        private void initMembers()
        {
            this.curChars = null;
            this.mTrackSegmentCount = 0;
            this.mCurrentTrackPoint = null;
        }

        public TrackLoaderGpx()
            : base()
        {
            this.initMembers();
        }

        /// <summary>
        /// The corner points get their pixel positions only after parsing, since each added point
        /// may still move them.
        /// </summary>
        public virtual void load(shared.valderen.track.Track trk, java.io.InputStream istr)
        {
            this.mTrack = trk;
            this.mTrack.getTrackPoints().removeAllElements();
            this.mTrack.getWayPoints().removeAllElements();
            pelvabex.xml.XmlSax.parse(istr, this);
            this.mTrack.fillPixelPos(this.mTrack.getTopLeft());
            this.mTrack.fillPixelPos(this.mTrack.getBottomRight());
        }

        public override void startElement(string uri, string localName, string qNameE, org.xml.sax.Attributes attributes)
        {
            // The qualified name is used, with the local name as a fallback when the parser leaves
            // it empty.
            string applyName = qNameE;
            if (((applyName == null) || (System.StringEx.Length(applyName) == 0)))
            {
                applyName = localName;
            }
            // trkseg and rte are only counted; points from all segments go into the same list.
            if (((applyName.Equals("trkseg")) || (applyName.Equals("rte"))))
            {
                this.mTrackSegmentCount++;
            }
            bool iswpt = applyName.Equals("wpt");
            if (((iswpt) || (applyName.Equals("trkpt")) || (applyName.Equals("rtept"))))
            {
                // Altitude starts at 0 until an ele element inside the point sets it.
                shared.valderen.location.Coordinate tpc = new shared.valderen.location.Coordinate(System.DoubleEx.doubleValue(java.lang.DoubleJava.valueOf(attributes.getValue("lat"))), System.DoubleEx.doubleValue(java.lang.DoubleJava.valueOf(attributes.getValue("lon"))), 0f);
                this.mCurrentTrackPoint = new shared.valderen.track.TrackPoint(tpc, null, null);
                if (iswpt)
                {
                    this.mIsWaypoint = true;
                }
            }
        }

        public override void endElement(string uri, string localName, string qNameE)
        {
            string applyName = qNameE;
            if (((applyName == null) || (System.StringEx.Length(applyName) == 0)))
            {
                applyName = localName;
            }
            if (this.mCurrentTrackPoint != null)
            {
                if (applyName.Equals("ele"))
                {
                    // curChars is reset after every end tag, so at the end of ele or time it holds
                    // the text since the previous end tag, which includes that element's content.
                    this.mCurrentTrackPoint.setAltitude(((float)(System.FloatEx.floatValue(java.lang.FloatJava.valueOf(this.curChars.ToString())))));
                }
                else if (applyName.Equals("time"))
                {
                    java.util.Date d = shared.valderen.util.DateHelper.createDateFromXml(this.curChars.ToString());
                    if (d != null)
                    {
                        this.mCurrentTrackPoint.setTimeStamp(d.getTime());
                    }
                }
                else if (((this.mIsWaypoint) && (applyName.Equals("name"))))
                {
                    this.mCurrentTrackPoint.setMetaInfo(new shared.valderen.track.TrackPointMetaInfo(System.StringEx.trim(this.curChars.ToString())));
                }
                // A finished trkpt or rtept gets its pixel position, is appended and widens the
                // bounding box. Clearing the current point makes child tags outside any point be
                // ignored.
                if (((applyName.Equals("trkpt")) || (applyName.Equals("rtept"))))
                {
                    this.mTrack.fillPixelPos(this.mCurrentTrackPoint);
                    this.mTrack.getTrackPoints().addElement(this.mCurrentTrackPoint);
                    this.mTrack.getTopLeft().topleft(this.mCurrentTrackPoint);
                    this.mTrack.getBottomRight().bottomright(this.mCurrentTrackPoint);
                    this.mCurrentTrackPoint = null;
                }
                else if (((applyName.Equals("wpt")) && (this.mCurrentTrackPoint.hasMetaInfo())))
                {
                    this.mTrack.fillPixelPos(this.mCurrentTrackPoint);
                    this.mTrack.getWayPoints().addElement(this.mCurrentTrackPoint);
                    this.mIsWaypoint = false;
                }
            }
            this.curChars = new java.lang.StringBuffer();
        }

        public override void characters(char[] ch, int start, int Length)
        {
            // The buffer is created lazily because it stays null until the first end tag.
            if (this.curChars == null)
            {
                this.curChars = new java.lang.StringBuffer();
            }
            this.curChars.append(java.lang.StringJava.createString(ch, start, Length));
        }
    }
}
