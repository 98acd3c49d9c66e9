/*
 * Walks a VectorNS from index 0 upward, acting as both a Java Enumeration and an Iterator.
 * mCurrentPos holds the index last returned and starts at -1. size() is read on each check, so
 * elements added during a walk are reached.
 */
using java.lang;
using java.util;

namespace shared.valderen.util
{
public class MyEnumerationType<ElementType> : ObjectJava, Enumeration<ElementType>, Iterator<ElementType> where ElementType : class
{
    public int mCurrentPos;
    public VectorNS<ElementType> mTarget;
    private void initMembers()
    {
        mCurrentPos = -1;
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
        ElementType o = mTarget.elementAt(mCurrentPos + 1);
        mCurrentPos++;
        return o;
    }

    public virtual bool hasNext()
    {
        return hasMoreElements();
    }

    public virtual ElementType next()
    {
        return nextElement();
    }

    public virtual void remove()
    {
        // Removal through the iterator is refused, so callers remove through the vector itself.
        throw new RuntimeException("Remove is not supported!");
    }
}
}
