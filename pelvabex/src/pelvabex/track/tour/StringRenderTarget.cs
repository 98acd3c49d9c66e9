/*
 * Accumulates appended strings in one buffer, with a flag that can suspend appending, and returns
 * the collected text from ToString.
 */
using System;
namespace pelvabex.track.tour
{
    public class StringRenderTarget : java.lang.ObjectJava
    {
        public java.lang.StringBuffer mCurrent;
        public bool mEnabled;
        private void initMembers()
        {
            mCurrent = new java.lang.StringBuffer();
            mEnabled = true;
        }
        public virtual StringRenderTarget append(String str)
        {
            // While mEnabled is false, appends are dropped silently; this is still returned so
            // chained calls continue.
            if (mCurrent != null && mEnabled)
            {
                mCurrent.append(str);
            }
            return this;
        }
        public StringRenderTarget()
        {
            initMembers();
        }
        public override String ToString()
        {
            return mCurrent.ToString();
        }
    }
}
