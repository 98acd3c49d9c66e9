/*
 * Extends ResourceImageProvider for one tour package with values taken from the loaded track.
 * These are the "heightmeters" and "length" texts and a height-profile PNG drawn from the track
 * for "heightprofile.png". Without a track, every name goes to the base class. When the base has
 * no stream for a name ending in "image0.jpg", the package's tour.jpg is used instead.
 */
using System;
using java.io;
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.track.tour.variableresolver;
using shared.valderen.util;
using pelvabex.gui;
using pelvabex.track.graph;

namespace pelvabex.track.tour.variableresolver {
    public class TourImageProvider : ResourceImageProvider {
        public const string ProfileStartPattern = "heightprofile.png";
        public Track track;
        
        public TourImageProvider(string pkFileUrl, Track track) : base(pkFileUrl) {
            this.track = track;
        }

        public override string getVariable(string variableName) {
            if (this.track != null) {
                if ("heightmeters".Equals(variableName)) {
                    // Rounded altitude followed by "HM".
                    return StringJava.valueOf(MathUtil.round(this.track.mTrackStatistic.getTrackAltitude())) + "HM";
                } else if ("length".Equals(variableName)) {
                    // Divided by 10, rounded, then divided by 100, giving two decimals: 12344
                    // gives round(1234.4) = 1234, then 12.34, so "12.34km".
                    return string.Concat((MathUtil.round(this.track.mTrackStatistic.getTrackLength() / 10d) / 100d), "km");
                }
            }
            return base.getVariable(variableName);
        }

        public override InputStream getImageStream(string variableName) {
            if (this.track != null && ProfileStartPattern.Equals(variableName)) {
                byte[] rawImage = getProfilRawImage(this.track);
                // A profile that could not be drawn yields a null stream rather than an empty one.
                return rawImage != null ? new ByteArrayInputStream(rawImage) : null;
            }
            InputStream imageStream = base.getImageStream(variableName);
			if (imageStream == null && StringEx.endsWith(variableName, "image0.jpg")) {
				// The fallback name does not end in "image0.jpg", so this recursion goes at most
				// one level deep.
				return getImageStream("pk/docs/main/tour.jpg");
			}
			return imageStream;
        }

        /// <summary>
        /// Returns null when the track is null or empty, lacks altitude data or an altitude range,
        /// or when drawing throws, since the exception is swallowed. Sizes derive from the screen
        /// width. With a width of 480, MAX_DENSITY is 400, PROFILE_DENSITY is 160 and the graph is
        /// 480 wide.
        /// </summary>
        public static byte[] getProfilRawImage(Track track) {
            int width = GuiMaster.This.getWidth();
            int height = GuiMaster.This.getHeight();
            try {
                if (track != null && track.getTrackPointCount() > 0 && track.containsAltitudeInfo() && track.hasAltRange()) {
                    int MAX_DENSITY = width - width / 6;
                    int PROFILE_DENSITY = width / 3;
                    Image profileAltitude = new SimpleTrackGraph(track, 0, 0, MAX_DENSITY, PROFILE_DENSITY, width, StringTable.mTrackStatistic_AltModel) {
                        mGraphColor = 255
                    }.getImage();
                    ByteArrayOutputStream b = new ByteArrayOutputStream();
                    profileAltitude.savePng(b);
                    return b.toByteArray();
                }
            } catch (System.Exception e) {
            }
            return null;
        }
    }
}
