/*
 * Wraps a content id as a byte array, built either directly or from a hex string, and compares,
 * tests and prints it; equalsContentIdString parses its hex string into a new ContentId and then
 * goes through Equals.
 */
using java.lang;
namespace shared.valderen.util {
    public class ContentId:java.lang.ObjectJava {
        public byte[] mContentId;

        public ContentId(byte[] contentId)
        {
            mContentId = contentId;
        }

        public ContentId(string contentIdStr)
        {
            mContentId = StringHelper.hex2bytes(contentIdStr);
        }

        public virtual bool equalsContentIdString(string contentIdStr)
        {
            return Equals(new ContentId(contentIdStr));
        }

        public virtual bool Equals(ContentId contentId)
        {
            // Two null arrays count as equal and one null array as unequal, so StringHelper.Equals
            // is only reached with both arrays set, over the argument's length.
            if (mContentId == null && contentId.mContentId == null)
            {
                return true;
            }
            if (mContentId == null || contentId.mContentId == null)
            {
                return false;
            }
            return StringHelper.Equals(contentId.mContentId, mContentId, contentId.mContentId.Length);
        }

        public virtual bool isEmpty()
        {
            return mContentId == null || mContentId.Length == 0;
        }

        public override string ToString()
        {
            return StringHelper.bytes2hex(mContentId);
        }
    }
}
