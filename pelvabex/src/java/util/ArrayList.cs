/*
 * Java-style list over a .NET list that adds positional set and a remove returning the removed
 * element. The non-generic ArrayList fixes the element type to object.
 */
using System.Collections.Generic;
using java.lang;
using System.Collections;

namespace java.util
{
    public class ArrayList<ElemType> : JavaList<ElemType, System.Collections.Generic.List<ElemType>>
        where ElemType : class
    {
        public void set(int idx, ElemType value)
        {
            internalList[idx] = value;
        }

        public ElemType remove(int idx)
        {
            // Only an index at or past the end gives null.
            if (internalList.Count > idx)
            {
                ElemType ret = internalList[idx];
                internalList.RemoveAt(idx);
                return ret;
            }
            else
                return null;
        }
    }

    public class ArrayList : ArrayList<object>
    {
    }
}
