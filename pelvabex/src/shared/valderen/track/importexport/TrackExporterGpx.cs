/*
 * Writes a track as GPX 1.1 XML in UTF-8 with CRLF line ends. saveToGPXStream walks the track's
 * points once. It splits them into trkseg blocks at separator points and pulls points that carry
 * meta text out as waypoints, then writes one trk followed by the waypoints as wpt elements.
 * saveGPX builds a .gpx file name and hands the work to GpxWriteFileIo, whose process passes its
 * output stream back to saveToGPXStream.
 */
using System;
using java.lang;
using java.io;
using shared.valderen.util;
using shared.valderen.io;
using shared.valderen.langjava;
using shared.valderen.util;
using shared.valderen.location;
using FileIo = pelvabex.io.FileIo;
namespace shared.valderen.track.importexport
{
public class TrackExporterGpx : ObjectJava {

public static void println(java.io.OutputStreamWriter writer, string str)
{
writer.write(str, 0, str.Length);
writer.write("\r\n", 0, 2);
}

/// <summary>
/// SecurityElement.Escape turns &lt;, &gt;, &amp;, " and ' into entities, so names are written as
/// text rather than markup.
/// </summary>
private static string xmlEscape(string text)
{
return System.Security.SecurityElement.Escape(text);
}

/// <summary>
/// Writes one element per point. Only tracks get a trkseg wrapper, and an empty vector still yields
/// an empty trkseg for a track. Optional children appear only when present: ele when hasAlt is set,
/// time when the timestamp is positive, name when meta text is non-empty, and the heart-rate
/// extension when the rate is positive.
/// </summary>
public virtual void  gpxWritePoints(java.io.OutputStreamWriter pstream, VectorNS<TrackPoint> points, bool is_track, bool hasAlt)
{
System.String type = (is_track)?"trkpt":"wpt";
if (is_track)
println(pstream, "   <trkseg>");
int cnt = points.size();
for (int i = 0; i < cnt; i++) {
TrackPoint p = points.elementAt(i);
// Numbers are written as Java writes them (a point, whatever the machine's language).
println(pstream, "      <"+type+" lon=\"" + StringJava.valueOf(p.getLongitude())+"\" lat=\""+StringJava.valueOf(p.getLatitude())+"\">");
if (hasAlt)
println(pstream, "      <ele>" + StringJava.valueOf(p.getAltitude())+"</ele>");
if (p.mTimeStamp > 0) {
// Date and time are joined with T and suffixed with Z.
string date = DateHelper.date2str(p.getDate(),"-")+"T";
string time = DateHelper.time2str(p.getDate(),":")+"Z";
println(pstream,"      <time>"+date+time+"</time>");
}
// currently, gpx contains no information regarding waypoints and their types
// therefore we write waypoin name data.
if (p.hasMetaInfo() && p.getMetaInfoText().Length>0)
println(pstream, "      <name>"+xmlEscape(p.getMetaInfoText()) + "</name>");
// write heart rate information
int heartRate = p.getHeartRate();
if (heartRate > 0) {
println(pstream, "          <extensions>");
println(pstream, "              <gpxtpx:TrackPointExtension>");
println(pstream, "                  <gpxtpx:hr>"+heartRate+"</gpxtpx:hr>");
println(pstream, "              </gpxtpx:TrackPointExtension>");
println(pstream, "          </extensions>");
}
println(pstream, "      </" + type + ">");
}
if (is_track)
println(pstream, "   </trkseg>");
}

public virtual void  saveToGPXStream(Track track, OutputStream ostream)
{lock(this){
// The lock keeps two exports on the same exporter from interleaving. A previewed track is refused
// with an exception before anything is written.
if (track.isPreviewed()) {
throw new RuntimeException(StringTable.mError_0088);
}
OutputStreamWriter pstream = new OutputStreamWriter(ostream, "UTF-8");

TrackData data = track.mTrackData;
int cnt = data.mPoints.size();
int lastSaveIndex = 0;

println(pstream, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
println(pstream, "<gpx xmlns=\"http://www.topografix.com/GPX/1/1\" creator=\"ape@map\" version=\"1.1\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:dklgpx=\"http://na.na.na/GPX/1/1\" xmlns:gpxtpx=\"http://www.garmin.com/xmlschemas/TrackPointExtension/v1\" xsi:schemaLocation=\"http://www.topografix.com/GPX/1/1 http://www.topografix.com/GPX/1/1/gpx.xsd\">");
println(pstream, "<metadata>");
println(pstream, "   <name>ape@map my Phone my Guide</name>");
println(pstream, "</metadata>");
println(pstream, "<trk>");
println(pstream, "   <name>" + xmlEscape(track.getPrintName()) + "</name>");

VectorNS<TrackPoint> trackPoints = new VectorNS<TrackPoint>();
VectorNS<TrackPoint> wayPoints = new VectorNS<TrackPoint>();
// Waypoints stored on the track go first, so they come before the named points found in the point
// list.
if (track.getWayPoints()!=null)
wayPoints.addAll(track.getWayPoints());//track.getWayPoints() could return null!
bool hasAlt = track.containsAltitudeInfo();

// we need to save:  track points  POI Points segments

for (int i = lastSaveIndex; i < cnt; i++) {
TrackPoint p = data.mPoints.elementAt(i);
// A separator writes out the current segment and starts the next one with a new TrackPoint built
// from the separator. If the first point is a separator, an empty trkseg is written first.
if (p.isNewSegmentSeparator()) {
gpxWritePoints(pstream, trackPoints, true, hasAlt);
trackPoints.clear();
TrackPoint p2 = new TrackPoint(p, null, null);
trackPoints.addElement(p2);
}else if (p.hasMetaInfo() && p.getMetaInfoText().Length>0) {
wayPoints.addElement(p);
}else {
trackPoints.addElement(p);
}
}
// write last segment
gpxWritePoints(pstream, trackPoints, true, hasAlt);
println(pstream, "</trk>");

// write the other waypoints that are not associated with a track
gpxWritePoints(pstream, wayPoints, false, hasAlt);

println(pstream, "</gpx>");
// The writer is flushed but not closed, which leaves the underlying stream to the caller.
pstream.flush();
}}


/// <summary>
/// Names containing .pk are rejected with an exception, and a track with no points is skipped
/// without output. The file name is FileIo.removeExt of the track name with .gpx appended.
/// </summary>
public virtual void  saveGPX(Track track)
{
string name = track.getName();
if (StringEx.indexOf(name, ".pk") != -1) {
throw new System.Exception("Touren sind nicht speicherbar!");
}
if (track.getPointCount() > 0) {
new GpxWriteFileIo(FileIo.removeExt(name) + ".gpx",3,track
,this).process();
}
}
/// <summary>
/// Adapts the export to FileIo. Each constructor passes its leading arguments to the matching base
/// constructor and keeps the track and exporter; process ignores the input stream and context.
/// </summary>
public class GpxWriteFileIo : FileIo
{
    Track track;
    TrackExporterGpx enclosing_instance;

    public GpxWriteFileIo(string p0, Track track, TrackExporterGpx This_xx_TrackExporterGpx_0):base(p0)
    {
        this.track = track;
        this.enclosing_instance = This_xx_TrackExporterGpx_0;
    }

    public GpxWriteFileIo(string p0, int p1, Track track, TrackExporterGpx This_xx_TrackExporterGpx_0):base(p0,p1)
    {
        this.track = track;
        this.enclosing_instance = This_xx_TrackExporterGpx_0;
    }

    public GpxWriteFileIo(string p0, int p1, int p2, Track track, TrackExporterGpx This_xx_TrackExporterGpx_0):base(p0,p1,p2)
    {
        this.track = track;
        this.enclosing_instance = This_xx_TrackExporterGpx_0;
    }

    public GpxWriteFileIo(string p0, int p1, object p2, Track track, TrackExporterGpx This_xx_TrackExporterGpx_0):base(p0,p1,p2)
    {
        this.track = track;
        this.enclosing_instance = This_xx_TrackExporterGpx_0;
    }

    public override void process(InputStream istream, OutputStream ostream, System.Object context)
    {
        enclosing_instance.saveToGPXStream(this.track,ostream);
    }
}

/// <summary>
/// Has the same constructors and process body as GpxWriteFileIo.
/// </summary>
public class GpxWriteFileIo2 : FileIo
{
    Track track;
    TrackExporterGpx enclosing_instance;

    public GpxWriteFileIo2(string p0, Track track, TrackExporterGpx This_xx_TrackExporterGpx_0):base(p0)
    {
        this.track = track;
        this.enclosing_instance = This_xx_TrackExporterGpx_0;
    }

    public GpxWriteFileIo2(string p0, int p1, Track track, TrackExporterGpx This_xx_TrackExporterGpx_0):base(p0,p1)
    {
        this.track = track;
        this.enclosing_instance = This_xx_TrackExporterGpx_0;
    }

    public GpxWriteFileIo2(string p0, int p1, int p2, Track track, TrackExporterGpx This_xx_TrackExporterGpx_0):base(p0,p1,p2)
    {
        this.track = track;
        this.enclosing_instance = This_xx_TrackExporterGpx_0;
    }

    public GpxWriteFileIo2(string p0, int p1, object p2, Track track, TrackExporterGpx This_xx_TrackExporterGpx_0):base(p0,p1,p2)
    {
        this.track = track;
        this.enclosing_instance = This_xx_TrackExporterGpx_0;
    }

    public override void process(InputStream istream, OutputStream ostream, System.Object context)
    {
        enclosing_instance.saveToGPXStream(this.track,ostream);
    }
}

}

}
