/*
 * Walks a VectorNS by index, serving the Enumeration and the Iterator interfaces from a single
 * cursor. It reads the vector live through elementAt and size, so changes made to the vector
 * during iteration show up in what it returns.
 */
using pelvabex.util;

namespace pelvabex.util
{
    
    public class MyEnumerationType<ElementType>:java.lang.ObjectJava, java.util.Enumeration<ElementType>, java.util.Iterator<ElementType> where ElementType:class
    {
        /// <summary>* Current position within enumeration </summary>
        public int mCurrentPos;
        public VectorNS<ElementType> mTarget;
        private void  initMembers()
        {
            // Starts one before the first slot, so the first nextElement reads index 0.
            mCurrentPos = - 1;
        }
        public MyEnumerationType(VectorNS<ElementType> target)
        {
            initMembers();
            mTarget = target;
        }
        public virtual bool hasMoreElements()
        {
            return mCurrentPos < mTarget.size() - 1;
        }
        public virtual ElementType nextElement()
        {
            // Does not call hasMoreElements itself, so callers must, because elementAt only checks
            // the backing array's length.
            ElementType ret = (ElementType)mTarget.elementAt(mCurrentPos + 1);
            mCurrentPos++;
            return ret;
        }
        public virtual bool hasNext()
        {
            return hasMoreElements();
        }
        public virtual ElementType next()
        {
            return nextElement();
        }
        public virtual void  remove()
        {
            throw new java.lang.RuntimeException("Remove is not supported!");
        }
    }
}
