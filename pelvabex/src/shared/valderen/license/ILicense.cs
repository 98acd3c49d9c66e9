/*
 * Read-only view of a license: content id bytes, bounding box, start and end times, and a short
 * group id.
 */
using shared.valderen.location;
using shared.valderen.util;

namespace shared.valderen.license {
    public interface ILicense {

        byte[] getContentId();

        BoundingBox getBoundingBox();

        long getStartTime();

        long getEndTime();

        int getGroupIdShort();
    }
}
