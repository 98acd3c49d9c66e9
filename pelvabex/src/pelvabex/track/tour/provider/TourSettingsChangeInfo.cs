/*
 * Declares an empty class that has no fields or methods.
 */
using java.lang;
using shared.valderen.util;
using shared.valderen.track.tour;
using pelvabex.track.tour.searchtypes;
using shared.valderen.location;

namespace pelvabex.track.tour.provider {
public class TourSettingsChangeInfo : ObjectJava {
}
}
