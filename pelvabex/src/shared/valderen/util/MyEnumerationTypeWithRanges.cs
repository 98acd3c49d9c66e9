/*
 * Walks only those elements of a VectorNsWithRanges' data that lie inside its index ranges, one
 * range after another in list order, acting as both Enumeration and Iterator. currentRange and
 * currentRangeIndex mark the range in use. mCurrentPos is the data index last returned, and it is
 * reset to startIdx - 1 on entering a range. The constructor reads the first range at once.
 */
using java.lang;
using java.util;

namespace shared.valderen.util
{
public class MyEnumerationTypeWithRanges<ElementType> : ObjectJava, Enumeration<ElementType>, Iterator<ElementType> where ElementType : class
{
    public int currentRangeIndex;
    public int mCurrentPos;
    public VectorNsWithRanges<ElementType> mTarget;
    public IndexRange currentRange;
    private void initMembers()
    {
        currentRangeIndex = 0;
        mCurrentPos = -1;
    }

    public MyEnumerationTypeWithRanges(VectorNsWithRanges<ElementType> target)
    {
        initMembers();
        mTarget = target;
        currentRange = target.ranges.elementAt(currentRangeIndex);
        mCurrentPos = currentRange.startIdx - 1;
    }

    public virtual bool hasMoreElements()
    {
        // endIdx is inclusive. For range 2..4, mCurrentPos starts at 1 and passes this test at 1,
        // 2 and 3, yielding elements 2, 3 and 4.
        if (mCurrentPos <= currentRange.endIdx - 1)
        {
            return true;
        }
        else if (currentRangeIndex < mTarget.ranges.size() - 1)
        {
            return true;
        }
        return false;
    }

    public virtual ElementType nextElement()
    {
        if (mCurrentPos <= currentRange.endIdx - 1)
        {
            ElementType o = mTarget.data.elementAt(mCurrentPos + 1);
            mCurrentPos++;
            return o;
        }
        else if (currentRangeIndex < mTarget.ranges.size() - 1)
        {
            // Stepping to the next range and recursing lets an exhausted range fall straight
            // through to the next range's first element.
            currentRangeIndex++;
            currentRange = mTarget.ranges.elementAt(currentRangeIndex);
            mCurrentPos = currentRange.startIdx - 1;
            return nextElement();
        }
        // After the last range, null is returned instead of throwing.
        return null;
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
        throw new RuntimeException("Remove is not supported!");
    }
}
}
