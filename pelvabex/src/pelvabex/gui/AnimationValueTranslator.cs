/*
 * Maps a relative position onto an integer range between mStart and mEnd.
 */
using java.lang;
using java;

namespace pelvabex.gui
{

    public class AnimationValueTranslator : ObjectJava
    {
        public int mStart;
        public int mEnd;
        public AnimationValueTranslator(int start, int end)
        {
            mStart = start;
            mEnd = end;
        }
        public virtual int getValue(double rel)
        {
            // 10 to 20 at rel 0.25 gives 12.5 + 0.5, truncated to 13.
            return (int)((mEnd - mStart) * rel + mStart + 0.5);
        }
    }

}
