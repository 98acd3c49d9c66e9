/*
 * A growable array list in the style of java.util.Vector whose array, element count and growth
 * step live in a separate VectorData object. toType and toTypeRead wrap that same object, so the
 * views they return share storage, and an add, remove or clear through one shows in all of them.
 * Only slots 0 to elementCount - 1 of elementData are content; the rest of the array is spare
 * capacity. Iteration goes through MyEnumerationType, C# foreach adapts it via
 * Iterator2Enumeration, and subList builds a VectorNsWithRanges view over this vector.
 */
using System;
using java.lang;
using java.util;
using shared.valderen.util;
using System.Collections.Generic;
using shared.valderen.collection;

namespace shared.valderen.util
{

/// <summary>
/// Slots past elementCount are spare capacity. A capacityIncrement of 0 or less means the array
/// doubles when it grows.
/// </summary>
public class VectorData : ObjectJava
{
    public int elementCount;
    public object[] elementData;
    public int capacityIncrement;
}

public class VectorNS<ElementType> : ObjectJava, IVectorNsRead<ElementType>, Iterable<ElementType>, IEnumerable<ElementType>, IVectorNsConvert, Collection<ElementType> where ElementType : class
{
    public VectorData mData;
    private void initMembers()
    {
        mData = new VectorData();
    }

    /// <summary>
    /// A capacity of 0 is allowed. The first add then grows the array to 1, because doubling 0
    /// gives 0 and minCapacity wins.
    /// </summary>
    public VectorNS(int initialCapacity, int capacityIncrement)
    {
        initMembers();
        if (initialCapacity < 0)
        {
            throw new IllegalArgumentException("Illegal Capacity: " + initialCapacity);
        }
        mData.elementData = new object[initialCapacity];
        mData.capacityIncrement = capacityIncrement;
    }

    /// <summary>
    /// Wraps otherData itself, not a copy, and this is what lets toType views share storage.
    /// </summary>
    internal VectorNS(VectorData otherData)
    {
        initMembers();
        mData = otherData;
    }

    public VectorNS(int initialCapacity)
        : this(initialCapacity, 0)
    {
    }

    public VectorNS()
        : this(64)
    {
    }

    public VectorNS(Iterable<ElementType> other)
        : this(64)
    {
        foreach (ElementType elem in other)
        {
            add(elem);
        }
    }

    /// <summary>
    /// Elements are not converted. elementAt casts each one on read, so an element of the wrong
    /// type fails only when it is read.
    /// </summary>
    public virtual VectorNS<TNew> toType<TNew>() where TNew : class
    {
        return new VectorNS<TNew>(this.mData);
    }

    public virtual IVectorNsRead<TNew> toTypeRead<TNew>() where TNew : class
    {
        return new VectorNS<TNew>(this.mData);
    }

    /// <summary>
    /// A null or empty array gives an empty vector with capacity 64. Otherwise the capacity equals
    /// data.Length, and every entry, nulls included, is copied.
    /// </summary>
    public VectorNS(ElementType[] data)
        : this((data != null && data.Length != 0) ? data.Length : 64, 0)
    {
        if (data != null)
        {
            mData.elementCount = data.Length;
            for (int i = 0; i < data.Length; i ++)
            {
                mData.elementData[i] = data[i];
            }
        }
    }

    public IEnumerator<ElementType> GetEnumerator()
    {
        return new Iterator2Enumeration<ElementType>(iterator());
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return new Iterator2Enumeration<ElementType>(iterator());
    }

    public virtual Iterator<ElementType> iterator()
    {
        return new MyEnumerationType<ElementType>(this);
    }

    /// <summary>
    /// Copies from the last index down. anArray needs at least size() slots, and its slots past
    /// that are left untouched.
    /// </summary>
    public virtual void copyInto(object[] anArray)
    {
        int i = mData.elementCount;
        while (i -- > 0)
        {
            anArray[i] = mData.elementData[i];
        }
    }

    public virtual void sort()
    {
        sort(new IgnoreCaseComparator());
    }

    public class IgnoreCaseComparator : IComparator
    {
        public IgnoreCaseComparator()
        {
        }

        public virtual int compare(object o1, object o2)
        {
            string s1 = o1.ToString().toLowerCase();
            string s2 = o2.ToString().toLowerCase();
            return s1.compareTo(s2);
        }
    }

    /// <summary>
    /// Sorts a copy made through the Iterable constructor, so this vector keeps its order.
    /// </summary>
    public virtual IVectorNsRead<ElementType> getSorted(IComparator comparator)
    {
        VectorNS<ElementType> copy = new VectorNS<ElementType>(this);
        copy.sort(comparator);
        return copy;
    }

    /// <summary>
    /// trimToSize first makes the array length equal elementCount, so the merge sort sees no spare
    /// null slots. The sorted result is then taken from tempData, which becomes the new array.
    /// </summary>
    public virtual void sort(IComparator comparator)
    {
        trimToSize();
        object[] tempData = new object[mData.elementData.Length];
        MathUtil.mergeSort(mData.elementData, tempData, 0, comparator);
        mData.elementData = tempData;
    }

    /// <summary>
    /// Afterwards capacity equals size. An empty vector gets a zero-length array, and the next add
    /// grows it to 1.
    /// </summary>
    public virtual void trimToSize()
    {
        int oldCapacity = mData.elementData.Length;
        if (mData.elementCount < oldCapacity)
        {
            object[] oldData = mData.elementData;
            mData.elementData = new object[mData.elementCount];
            System.SystemJava.arraycopy(oldData, 0, mData.elementData, 0, mData.elementCount);
        }
    }

    public virtual void ensureCapacity(int minCapacity)
    {
        if (minCapacity > mData.elementData.Length)
        {
            ensureCapacityHelper(minCapacity);
        }
    }

    /// <summary>
    /// With capacity 64, increment 0 grows the array to 128 and increment 10 grows it to 74. If
    /// that is still below minCapacity, minCapacity is used exactly. Only the first elementCount
    /// slots are copied.
    /// </summary>
    public virtual void ensureCapacityHelper(int minCapacity)
    {
        int oldCapacity = mData.elementData.Length;
        object[] oldData = mData.elementData;
        int newCapacity = (mData.capacityIncrement <= 0) ? oldCapacity * 2 : (oldCapacity + mData.capacityIncrement);
        if (newCapacity < minCapacity)
        {
            newCapacity = minCapacity;
        }
        mData.elementData = new object[newCapacity];
        System.SystemJava.arraycopy(oldData, 0, mData.elementData, 0, mData.elementCount);
    }

    public virtual void setSize(int newSize)
    {
        // Growing past capacity needs no nulling, because ensureCapacityHelper returns a new array
        // whose slots past the old count are already null.
        if (newSize > mData.elementCount && newSize > mData.elementData.Length)
        {
            ensureCapacityHelper(newSize);
        }
        else
        {
            // Shrinking nulls the dropped slots so they hold no references; growing nulls the added ones.
            for (int i = newSize; i < mData.elementCount; i ++)
            {
                mData.elementData[i] = null;
            }
            for (int i = mData.elementCount; i < newSize; i ++)
            {
                mData.elementData[i] = null;
            }
        }
        mData.elementCount = newSize;
    }

    public virtual int capacity()
    {
        return mData.elementData.Length;
    }

    public virtual int size()
    {
        return mData.elementCount;
    }

    public virtual bool isEmpty()
    {
        return mData.elementCount == 0;
    }

    public virtual bool contains(object elem)
    {
        return indexOf(elem, 0) >= 0;
    }

    /// <summary>
    /// Unlike contains, this matches by reference identity, not by Equals.
    /// </summary>
    public virtual bool containsReference(object elem)
    {
        foreach (ElementType element in this)
        {
            if (element == elem)
            {
                return true;
            }
        }
        return false;
    }

    public virtual int indexOf(object elem)
    {
        return indexOf(elem, 0);
    }

    /// <summary>
    /// Searches from index onward. A null elem matches null slots; otherwise a slot matches if
    /// Equals holds in either direction.
    /// </summary>
    public virtual int indexOf(object elem, int index)
    {
        if (elem == null)
        {
            for (int i = index; i < mData.elementCount; i ++)
            {
                if (mData.elementData[i] == null)
                {
                    return i;
                }
            }
        }
        else
        {
            for (int i = index; i < mData.elementCount; i ++)
            {
                if (elem.Equals(mData.elementData[i]))
                {
                    return i;
                }
                if (mData.elementData[i] != null && mData.elementData[i].Equals(elem))
                {
                    return i;
                }
            }
        }
        return -1;
    }

    public virtual int lastIndexOf(object elem)
    {
        return lastIndexOf(elem, mData.elementCount - 1);
    }

    /// <summary>
    /// An index at or past elementCount throws. On an empty vector, lastIndexOf(elem) passes -1,
    /// skips the loop and returns -1. Only elem.Equals is tried here.
    /// </summary>
    public virtual int lastIndexOf(object elem, int index)
    {
        if (index >= mData.elementCount)
        {
            throw new IndexOutOfBoundsException(index + " >= " + mData.elementCount);
        }

        if (elem == null)
        {
            for (int i = index; i >= 0; i --)
            {
                if (mData.elementData[i] == null)
                {
                    return i;
                }
            }
        }
        else
        {
            for (int i = index; i >= 0; i --)
            {
                if (elem.Equals(mData.elementData[i]))
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// The index is checked only against the array length, not against elementCount.
    /// </summary>
    public virtual ElementType elementAt(int index)
    {
        return (ElementType) mData.elementData[index];
    }

    public virtual ElementType get(int index)
    {
        return elementAt(index);
    }

    /// <summary>
    /// Returns null on an empty vector instead of throwing, as lastElement does too.
    /// </summary>
    public virtual ElementType firstElement()
    {
        if (mData.elementCount == 0)
        {
            return null;
        }
        return (ElementType) mData.elementData[0];
    }

    public virtual ElementType lastElement()
    {
        if (mData.elementCount == 0)
        {
            return null;
        }
        return (ElementType) mData.elementData[mData.elementCount - 1];
    }

    public virtual void setElementAt(ElementType obj, int index)
    {
        if (index >= mData.elementCount)
        {
            throw new ArrayIndexOutOfBoundsException(index + " >= " + mData.elementCount);
        }
        mData.elementData[index] = obj;
    }

    /// <summary>
    /// Shifts the tail left over the gap. With 5 elements, removing index 1 moves j = 3 items
    /// (indices 2 to 4) to 1 to 3; the count then becomes 4 and slot 4 is nulled.
    /// </summary>
    public virtual void removeElementAt(int index)
    {
        if (index >= mData.elementCount)
        {
            throw new ArrayIndexOutOfBoundsException(index + " >= " + mData.elementCount);
        }
        else if (index < 0)
        {
            throw new ArrayIndexOutOfBoundsException(index);
        }
        int j = mData.elementCount - index - 1;
        if (j > 0)
        {
            System.SystemJava.arraycopy(mData.elementData, index + 1, mData.elementData, index, j);
        }
        mData.elementCount--;
        mData.elementData[mData.elementCount] = null;
    }

    /// <summary>
    /// If the range ends at the last element, only the count drops. Otherwise the tail is copied
    /// over the gap: with 6 elements, startIdx 1 and count 2, items 3 to 5 move to 1 to 3 and the
    /// count becomes 4.
    /// </summary>
    public virtual void removeElementRangeAt(int startIdx, int count)
    {
        if (startIdx < 0)
        {
            throw new ArrayIndexOutOfBoundsException(startIdx);
        }
        if (startIdx + count > mData.elementCount)
        {
            throw new ArrayIndexOutOfBoundsException(startIdx + count + " >= " + mData.elementCount);
        }
        for (int i = 0; i < count; i ++)
        {
            mData.elementData[startIdx + i] = null;
        }
        if (startIdx + count == mData.elementCount)
        {
            mData.elementCount -= count;
            return ;
        }
        System.SystemJava.arraycopy(mData.elementData, startIdx + count, mData.elementData, startIdx, mData.elementCount - startIdx - count);
        mData.elementCount -= count;
    }

    public virtual void removeLast()
    {
        int i = mData.elementCount - 1;
        if (i >= 0)
        {
            mData.elementData[i] = null;
            mData.elementCount--;
        }
    }

    /// <summary>
    /// index may equal elementCount, which appends; anything larger throws.
    /// </summary>
    public virtual void insertElementAt(ElementType obj, int index)
    {
        int newcount = mData.elementCount + 1;
        if (index >= newcount)
        {
            throw new ArrayIndexOutOfBoundsException(index + " > " + mData.elementCount);
        }
        if (newcount > mData.elementData.Length)
        {
            ensureCapacityHelper(newcount);
        }
        System.SystemJava.arraycopy(mData.elementData, index, mData.elementData, index + 1, mData.elementCount - index);
        mData.elementData[index] = obj;
        mData.elementCount++;
    }

    public virtual void addElement(ElementType obj)
    {
        int newcount = mData.elementCount + 1;
        if (newcount > mData.elementData.Length)
        {
            ensureCapacityHelper(newcount);
        }
        mData.elementData[mData.elementCount++] = obj;
    }

    /// <summary>
    /// Each element removes at most one match, so an element repeated n times removes n
    /// occurrences.
    /// </summary>
    public virtual void removeElements(Iterable<ElementType> elements)
    {
        if (elements != null)
        {
            foreach (ElementType element in elements)
            {
                removeElement(element);
            }
        }
    }

    public virtual bool removeElement(object obj)
    {
        int i = indexOf(obj);
        if (i >= 0)
        {
            removeElementAt(i);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the stored element that Equals matched, which need not be obj itself, or null when
    /// nothing matches.
    /// </summary>
    public virtual object removeElementObject(object obj)
    {
        int i = indexOf(obj);
        if (i >= 0)
        {
            object removed = mData.elementData[i];
            removeElementAt(i);
            return removed;
        }
        return null;
    }

    /// <summary>
    /// Above 1000 elements, the large array is replaced by a fresh 64-slot one. Otherwise only the
    /// count is reset, and the array keeps its size and its old entries.
    /// </summary>
    public virtual void removeAllElements()
    {
        if (mData.elementCount > 1000)
        {
            clear();
            return;
        }
        mData.elementCount = 0;
    }

    /// <summary>
    /// mData itself is kept, so views made by toType see the cleared storage too.
    /// </summary>
    public virtual void clear()
    {
        mData.elementData = new object[64];
        mData.elementCount = 0;
    }

    /// <summary>
    /// Returns the internal array itself, whose length is the capacity. Entries at size() and
    /// beyond are not content.
    /// </summary>
    public virtual object[] getAllElements()
    {
        return mData.elementData;
    }

    public virtual Enumeration<ElementType> elements()
    {
        return new MyEnumerationType<ElementType>(this);
    }

    public virtual Vector<ElementType> toVector()
    {
        Vector<ElementType> vector = new Vector<ElementType>();
        object[] localObjectArray = mData.elementData;
        int k = mData.elementCount;
        for (int i = 0; i < k; i ++)
        {
            vector.addElement((ElementType) localObjectArray[i]);
        }
        return vector;
    }

    /// <summary>
    /// Swaps from both ends inward. With 5 elements, pairs (0,4) and (1,3) swap and index 2 stays.
    /// </summary>
    public virtual void mirror()
    {
        int start;
        int end;
        for (start = 0,end = mData.elementCount - 1; start < end && start < mData.elementCount; start ++,end --)
        {
            object temp = mData.elementData[start];
            object temp2 = mData.elementData[end];
            mData.elementData[start] = temp2;
            mData.elementData[end] = temp;
        }
    }

    /// <summary>
    /// The clone gets its own VectorData, so unlike a toType view it shares no storage. The array
    /// is copied at full capacity, the elements themselves are shared, and capacityIncrement starts
    /// at 0.
    /// </summary>
    public override object clone()
    {
        VectorNS<ElementType> newObj = new VectorNS<ElementType>((ElementType[]) null);
        newObj.mData.elementData = new object[mData.elementData.Length];
        newObj.mData.elementCount = mData.elementCount;
        System.SystemJava.arraycopy(mData.elementData, 0, newObj.mData.elementData, 0, mData.elementData.Length);
        return newObj;
    }

    /// <summary>
    /// Appends the other vector's first size() elements at the end, in order.
    /// </summary>
    public virtual void insertElements(VectorNS<ElementType> other)
    {
        object[] otherElements = other.getAllElements();
        int ct = other.size();
        for (int i = 0; i < ct; i ++)
        {
            ElementType element = (ElementType) otherElements[i];
            addElement(element);
        }
    }

    /// <summary>
    /// Fills exactly array.Length slots from index 0, so the array's length decides how many
    /// elements are read. toArray() passes an array of length size().
    /// </summary>
    public virtual T[] toArray<T>(T[] array) where T : class
    {
        int n = array.Length;
        for (int i = 0; i < n; i ++)
        {
            array[i] = (T) (object) elementAt(i);
        }
        return array;
    }

    public virtual VectorNS<ElementType> where(IEntryFilter<ElementType> filter)
    {
        VectorNS<ElementType> takeList = new VectorNS<ElementType>();
        int ct = size();
        for (int i = 0; i < ct; i ++)
        {
            ElementType fileInfo = elementAt(i);
            if (filter.shouldTakeEntry(fileInfo))
            {
                takeList.addElement(fileInfo);
            }
        }
        return takeList;
    }

    public virtual object[] toArray()
    {
        return toArray<object>(new object[size()]);
    }

    public virtual bool add(ElementType e)
    {
        addElement(e);
        return true;
    }

    public virtual bool remove(object o)
    {
        return removeElement(o);
    }

    public virtual bool containsAll(Collection<object> c)
    {
        foreach (object o in c)
        {
            if (!contains(o))
            {
                return false;
            }
        }
        return true;
    }

    public virtual bool addAll(Collection<ElementType> c)
    {
        foreach (ElementType o in c)
        {
            add(o);
        }
        return true;
    }

    /// <summary>
    /// Each element is cast as it is added. One of the wrong type throws mid-loop and leaves the
    /// earlier ones added.
    /// </summary>
    public virtual bool addAllUnchecked<T>(Collection<T> c) where T : class
    {
        foreach (T ou in c)
        {
            object o = ou;
            add((ElementType) o);
        }
        return true;
    }

    public virtual void addArray(ElementType[] arr)
    {
        if (arr != null)
        {
            for (int i = 0; i < arr.Length; i ++)
            {
                add(arr[i]);
            }
        }
    }

    /// <summary>
    /// Removes one occurrence per element of c and returns true whatever happened.
    /// </summary>
    public virtual bool removeAll(Collection<object> c)
    {
        foreach (object o in c)
        {
            remove(o);
        }
        return true;
    }

    public virtual bool retainAll(Collection<object> c)
    {
        throw new RuntimeException("Not implemented!");
    }

    /// <summary>
    /// Compacts in one pass, shifting each non-null item left by the number of nulls seen so far.
    /// For example, [a, null, b, null, c] becomes a, b, c with count 3, and 2 is returned.
    /// </summary>
    public virtual int removeNullValues()
    {
        int size = this.size();
        object[] arr = mData.elementData;
        int spaces = 0;
        for (int i = 0; i < size; i ++)
        {
            if (arr[i] == null)
            {
                spaces++;
            }
            else
            {
                arr[i - spaces] = arr[i];
            }
        }
        mData.elementCount -= spaces;
        return spaces;
    }

    /// <summary>
    /// Returns a live view, not a copy. The range iterator treats endIndex as inclusive, so
    /// subList(1, 3) yields elements 1, 2 and 3. Out-of-bounds parts are clipped by
    /// VectorNsWithRanges.
    /// </summary>
    public virtual Iterable<ElementType> subList(int startIndex, int endIndex)
    {
        VectorNS<IndexRange> initialRanges = new VectorNS<IndexRange>(1);
        initialRanges.add(new IndexRange(startIndex, endIndex));
        return new VectorNsWithRanges<ElementType>(this, initialRanges, false);
    }

    public virtual VectorNS<ElementType> subListCopy(int startIndex, int endIndex)
    {
        return new VectorNS<ElementType>(subList(startIndex, endIndex));
    }
}
}
