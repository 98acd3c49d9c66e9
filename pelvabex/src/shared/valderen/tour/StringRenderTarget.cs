/*
 * Collects appended strings into one buffer that ToString returns. While mEnabled is false, append
 * drops its input, so output can be paused without changing the code that writes.
 */
using System;
using shared.valderen.util;
using java.lang;
using StringBuffer = java.lang.StringBuffer;
namespace shared.valderen.tour
{
    public class StringRenderTarget : ObjectJava
    {
        public StringBuffer mCurrent;
        public bool mEnabled;

        private void initMembers()
        {
            mCurrent = new StringBuffer();
            mEnabled = true;
        }

        /// <summary>
        /// Returns this so calls can be chained, whether or not the text was kept.
        /// </summary>
        public virtual StringRenderTarget append(System.String str)
        {
            if (mCurrent != null && mEnabled)
            {
                mCurrent.append(str);
            }
            return this;
        }

        public override System.String ToString()
        {
            return mCurrent.ToString();
        }

        public StringRenderTarget()
        {
            initMembers();
        }
    }
}
