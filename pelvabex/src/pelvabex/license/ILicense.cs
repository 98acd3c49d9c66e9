/*
 * Declares a license's content id, bounding box, start and end times, combined content id and
 * remote key, and short group id.
 */
using valderen.location;
using pelvabex.license;
using pelvabex.util;

namespace pelvabex.license {
	public interface ILicense {
		byte[] getContentId();

		BoundingBox getBoundingBox();

		long getStartTime();

		long getEndTime();

		byte[] getContentIdAndRemoteKey();

		int getGroupIdShort();
	}
}
