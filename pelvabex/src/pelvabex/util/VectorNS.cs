/*
 * Implements a growable list over an object array held in a VectorData record, where elementCount
 * marks how many leading slots are in use and the array length is the capacity. Adds and inserts
 * call ensureCapacityHelper when the array is full, removals shift the tail left with arraycopy,
 * and sorting, trimming and clearing replace the array outright. toType and toTypeRead wrap the
 * same VectorData in a new vector, so these views see each other's changes. Enumeration goes
 * through MyEnumerationType, and the Java collection methods delegate to the element methods.
 */
using System;
using valderen.util;

namespace pelvabex.util
{
    
    public class VectorNS<ElementType>:java.lang.ObjectJava, IVectorNsRead<ElementType>, IVectorNsConvert, java.util.Collection<ElementType> where ElementType:class
    {
        /// <summary>
        /// Holds the array, the count and the growth step; it may be shared with vectors made by
        /// toType, so replacing its array here also affects them.
        /// </summary>
        public VectorData mData;
        private void  initMembers()
        {
            mData = new VectorData();
        }
        
        /// <summary>
        /// A capacityIncrement of zero or less makes each growth double the array, and a positive
        /// value adds that many slots.
        /// </summary>
        public VectorNS(int initialCapacity, int capacityIncrement)
        {
            initMembers();
            // Zero is allowed: the first add then grows 0 * 2 = 0, which is below the needed 1, so
            // capacity becomes 1.
            if (initialCapacity < 0)
            {
                throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
            }
            this.mData.elementData = new System.Object[initialCapacity];
            this.mData.capacityIncrement = capacityIncrement;
        }
        /// <summary>
        /// Adopts otherData by reference without copying it; the fresh record made by initMembers
        /// is replaced.
        /// </summary>
        internal VectorNS(VectorData otherData)
        {
            initMembers();
            this.mData = otherData;
        }
        
        public VectorNS(int initialCapacity):this(initialCapacity, 0)
        {
        }
        
        /// <summary>
        /// Default capacity is 64 slots with doubling growth.
        /// </summary>
        public VectorNS():this(64)
        {
        }
        #region Wrappers to conform with java
        public virtual VectorNS<TNew> toType<TNew>() where TNew : class
        {
            return new VectorNS<TNew>(mData);
        }
        public virtual IVectorNsRead<TNew> toTypeRead<TNew>() where TNew:class
        {
            return new VectorNS<TNew>(mData);
        }

        /// <summary>
        /// Import from c# array of the same type
        /// </summary>
        public VectorNS(ElementType[] data)
            : this(data != null && data.Length > 0 ? data.Length : 64)
        {
            // A null or empty array gives capacity 64 and count 0; otherwise capacity equals the
            // array length, so three items give capacity 3 and count 3, and the next add grows to
            // 6.
            if (data != null)
            {
                mData.elementCount = data.Length;
                for (int idx = 0; idx < data.Length; idx++)
                {
                    mData.elementData[idx] = data[idx];
                }
            }
        }
        
        public System.Collections.Generic.IEnumerator<ElementType> GetEnumerator()
        {
            // Adapts the Java iterator to the .NET enumerator so the vector works in foreach.
            return new java.util.Iterator2Enumeration<ElementType>(iterator());
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new java.util.Iterator2Enumeration<ElementType>(iterator());
        }

        public virtual java.util.Iterator<ElementType> iterator()
        {
            return new MyEnumerationType<ElementType>(this);
        }

        public virtual void  copyInto(System.Object[] anArray)
        {
            // Copies the first elementCount slots from last to first; anArray must hold at least
            // size() entries.
            int i = mData.elementCount;
            while (i-- > 0)
            {
                anArray[i] = mData.elementData[i];
            }
        }
        
        public virtual void  sort()
        {
            // The default order compares the lowercased ToString of each element.
            sort(new IgnoreCaseComparator());
        }
        
        public virtual void  sort(IComparator comparator)
        {
            // Trimming first makes the array length equal the count, so the sort sees no unused
            // slots; tmp then becomes the backing array. Capacity now equals size, so the next
            // addElement grows the array.
            trimToSize();
            System.Object[] tmp = new System.Object[mData.elementData.Length];
            valderen.util.MathUtil.mergeSort(mData.elementData, tmp, 0, comparator);
            mData.elementData = tmp;
        }

        public virtual void  trimToSize()
        {
            int oldCapacity = mData.elementData.Length;
            // Shrinks only when there are unused slots; the new array holds exactly elementCount
            // entries.
            if (mData.elementCount < oldCapacity)
            {
                System.Object[] oldData = mData.elementData;
                mData.elementData = new System.Object[mData.elementCount];
                System.SystemJava.arraycopy(oldData, 0, mData.elementData, 0, mData.elementCount);
            }
        }
        
        public virtual void  ensureCapacity(int minCapacity)
        {
            // Only grows and never shrinks, so a smaller minCapacity is a no-op.
            if (minCapacity > mData.elementData.Length)
            {
                ensureCapacityHelper(minCapacity);
            }
        }
        
        public virtual void  ensureCapacityHelper(int minCapacity)
        {
            int oldCapacity = mData.elementData.Length;
            System.Object[] oldData = mData.elementData;
            // For capacity 64, an increment of 0 gives 128 and an increment of 10 gives 74; if
            // minCapacity is 200, the larger request wins and the array gets 200 slots.
            int newCapacity = (mData.capacityIncrement <= 0) ? (oldCapacity * 2) : (oldCapacity + mData.capacityIncrement);

            if (newCapacity < minCapacity)
            {
                newCapacity = minCapacity;
            }

            mData.elementData = new System.Object[newCapacity];
            // Only the used slots are carried over, so the slots past elementCount start out null.
            System.SystemJava.arraycopy(oldData, 0, mData.elementData, 0, mData.elementCount);
        }
        
        /// <summary>
        /// Growing reserves room and nulls the added slots. Shrinking nulls the dropped slots so they no longer hold
        /// references.
        /// </summary>
        public virtual void  setSize(int newSize)
        {
            // With count 3 and capacity 4, setSize(6) doubles the array to 8, nulls slots 3 to 5
            // and sets the count to 6.
            if (newSize > mData.elementCount)
            {
                if (newSize > mData.elementData.Length)
                {
                    ensureCapacityHelper(newSize);
                }
                for (int i = mData.elementCount; i < newSize; i++)
                {
                    mData.elementData[i] = null;
                }
            }
            else
            {
                for (int i = newSize; i < mData.elementCount; i++)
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
        
        public virtual bool contains(System.Object elem)
        {
            return indexOf(elem, 0) >= 0;
        }
        
        public virtual int indexOf(System.Object elem)
        {
            return indexOf(elem, 0);
        }

        public virtual int indexOf(System.Object elem, int index)
        {
            // A null element is matched by reference, since calling Equals on null is not
            // possible.
            if (elem == null)
            {
                for (int i = index; i < mData.elementCount; i++)
                {
                    if (mData.elementData[i] == null)
                    {
                        return i;
                    }
                }
            }
            else
            {
                for (int i = index; i < mData.elementCount; i++)
                {
                    // Equality is decided by the searched element's Equals, starting at index and
                    // scanning forward.
                    if (elem.Equals(mData.elementData[i]))
                    {
                        return i;
                    }
                }
            }
            return - 1;
        }
        
        public virtual int lastIndexOf(System.Object elem)
        {
            // On an empty vector this passes -1, the loops do not run, and the result is -1.
            return lastIndexOf(elem, mData.elementCount - 1);
        }

        public virtual int lastIndexOf(System.Object elem, int index)
        {
            // Only the upper bound is checked against the count; the scan then runs backward to
            // index 0.
            if (index >= mData.elementCount)
                throw new java.lang.IndexOutOfBoundsException(index + " >= " + mData.elementCount);

            if (elem == null)
            {
                for (int i = index; i >= 0; i--)
                {
                    if (mData.elementData[i] == null)
                    {
                        return i;
                    }
                }
            }
            else
            {
                for (int i = index; i >= 0; i--)
                {
                    if (elem.Equals(mData.elementData[i]))
                    {
                        return i;
                    }
                }
            }
            return - 1;
        }
        
        public virtual ElementType elementAt(int index)
        {
            // Checks only the backing array's length, not elementCount, so callers must keep the
            // index below size().
            return (ElementType)mData.elementData[index];
        }
        
        public virtual ElementType firstElement()
        {
            // Returns null on an empty vector instead of throwing.
            if (mData.elementCount == 0)
            {
                return null;
            }
            return (ElementType)mData.elementData[0];
        }
        
        public virtual ElementType lastElement()
        {
            // Returns null on an empty vector, as firstElement does.
            if (mData.elementCount == 0)
            {
                return null;
            }
            return (ElementType)mData.elementData[mData.elementCount - 1];
        }
        
        public virtual void  setElementAt(ElementType obj, int index)
        {
            // Only positions already in use may be overwritten; use addElement or setSize to
            // extend.
            if (index >= mData.elementCount)
                throw new java.lang.ArrayIndexOutOfBoundsException(index + " >= " + mData.elementCount);

            mData.elementData[index] = obj;
        }
        
        public virtual void  removeElementAt(int index)
        {
            if (index >= mData.elementCount)
                throw new java.lang.ArrayIndexOutOfBoundsException(index + " >= " + mData.elementCount);

            if (index < 0)
                throw new java.lang.ArrayIndexOutOfBoundsException(index);

            // j is the number of elements after index; with count 5 and index 1, j is 3, slots 2
            // to 4 move to 1 to 3, and the count drops to 4.
            int j = mData.elementCount - index - 1;

            if (j > 0)
            {
                System.SystemJava.arraycopy(mData.elementData, index + 1, mData.elementData, index, j);
            }

            mData.elementCount--;
            
            // Clears the vacated last slot so it no longer holds a reference.
            mData.elementData[mData.elementCount] = null;
        }

        /// <summary>
        /// Removes elements with constant size and linear complexity in order to avoid overhead on making room for removed blocks of elements
        /// </summary>
        public virtual void  removeElementRangeAt(int startIdx, int count)
        {
            if (startIdx < 0)
                throw new java.lang.ArrayIndexOutOfBoundsException(startIdx);

            if (startIdx + count > mData.elementCount)
                throw new java.lang.ArrayIndexOutOfBoundsException(startIdx + count + " >= " + mData.elementCount);

            // With count 10, start 2 and count 3: slots 2 to 4 are nulled, slots 5 to 9 are copied
            // down to 2 to 6, and the count becomes 7; a range at the tail needs no copy.
            for (int idx = 0; idx < count; idx++)
            {
                mData.elementData[startIdx + idx] = null;
            }
            if (startIdx + count == mData.elementCount)
            {
                mData.elementCount -= count;
            }
            else
            {
                System.SystemJava.arraycopy(mData.elementData, startIdx + count, mData.elementData, startIdx, mData.elementCount - startIdx - count);
                mData.elementCount -= count;
            }
        }


        public virtual void  removeLast()
        {
            // j is -1 on an empty vector, so both steps are skipped and nothing changes.
            int j = mData.elementCount - 1;

            if(j >=0)
               mData.elementData[j] = null;

            if(j >=0) 
               mData.elementCount--;
        }
        
        public virtual void  insertElementAt(ElementType obj, int index)
        {
            int newcount = mData.elementCount + 1;
            // index may equal the current count, which appends; anything past that throws.
            if (index >= newcount)
                throw new java.lang.ArrayIndexOutOfBoundsException(index + " > " + mData.elementCount);

            if (newcount > mData.elementData.Length)
            {
                ensureCapacityHelper(newcount);
            }
            // Shifts count - index elements one slot right; with count 3 and index 1, slots 1 and
            // 2 move to 2 and 3 before obj fills slot 1.
            System.SystemJava.arraycopy(mData.elementData, index, mData.elementData, index + 1, mData.elementCount - index);
            mData.elementData[index] = obj;
            mData.elementCount++;
        }
        
        public virtual void  addElement(ElementType obj)
        {
            int newcount = mData.elementCount + 1;
            // Grows only when the array is full; 64 slots with doubling become 128 on the 65th
            // add.
            if (newcount > mData.elementData.Length)
            {
                ensureCapacityHelper(newcount);
            }
            mData.elementData[mData.elementCount++] = obj;
        }

        public virtual void removeElements(java.lang.Iterable<ElementType> elements)
        {
            if (elements == null)
                return;
            // Each element removes only its first match, so a duplicate in the vector survives
            // unless it is listed twice.
            foreach (ElementType elem in elements)
                removeElement(elem);
        }

        public virtual bool removeElement(System.Object obj)
        {
            int i = indexOf(obj);
            if (i >= 0)
            {
                removeElementAt(i);
                return true;
            }
            return false;
        }

        public virtual System.Object removeElementObject(System.Object obj)
        {
            int i = indexOf(obj);
            if (i >= 0)
            {
                // Returns the stored instance, which may be a different object that is only Equal
                // to obj.
                System.Object ret = mData.elementData[i];
                removeElementAt(i);
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Fast implementation of remove
        /// </summary>
        public virtual void removeAllElements()
        {
            // Above 1000 elements the array is replaced by a fresh 64-slot one; otherwise only the
            // count is reset and the array and its references are kept for reuse.
            if (mData.elementCount > 1000)
            {
                clear();
            }
            else
            {
                mData.elementCount = 0;
            }
        }

        public virtual void clear()
        {
            // Always resets to 64 slots, whatever the initial capacity was.
            mData.elementData = new System.Object[64];
            this.mData.elementCount = 0;
        }
        
        public virtual System.Object[] getAllElements()
        {
            // Returns the backing array itself, whose length is the capacity; only the first
            // size() entries are in use, and writes to it change the vector.
            return mData.elementData;
        }
        
        public virtual java.util.Enumeration<ElementType> elements()
        {
            // The enumeration reads the vector live instead of working on a snapshot.
            return new MyEnumerationType<ElementType>(this);
        }

        public virtual java.util.Vector<ElementType> toVector()
        {
            java.util.Vector<ElementType> ret = new java.util.Vector<ElementType>();
            System.Object[] arr = mData.elementData;
            int cnt = mData.elementCount;
            // Copies only the used slots into a new java.util.Vector.
            for (int i = 0; i < cnt; i++)
            {
                ret.addElement((ElementType)arr[i]);
            }
            return ret;
        }

        public virtual void mirror()
        {
            int i = 0;
            int j = mData.elementCount - 1;
            // Reverses in place by swapping from both ends; count 4 swaps pairs 0 and 3 and then 1
            // and 2, while an odd middle element stays.
            while (i < j && i < this.mData.elementCount)
            {
                System.Object objI = mData.elementData[i];
                System.Object objJ = mData.elementData[j];
                mData.elementData[i] = objJ;
                mData.elementData[j] = objI;
                ++i;
                --j;
            }
        }

        public override System.Object clone()
        {
            // Passing null gives the default 64-slot array, which is replaced right away.
            VectorNS<ElementType> ret = new VectorNS<ElementType>((ElementType[])null);
            ret.mData.elementData = new System.Object[this.mData.elementData.Length];
            ret.mData.elementCount = mData.elementCount;
            // Copies the whole backing array, including unused slots, but not the elements
            // themselves, so both vectors refer to the same objects. The clone keeps the default
            // capacityIncrement of 0.
            System.SystemJava.arraycopy(mData.elementData, 0, ret.mData.elementData, 0, mData.elementData.Length);
            return ret;
        }

        public virtual void insertElements(VectorNS<ElementType> other)
        {
            // Reads the other vector's backing array directly and appends its first size() entries
            // in order.
            System.Object[] others = other.getAllElements();
            int cnt = other.size();
            for (int i = 0; i < cnt; i++)
            {
                ElementType elem = (ElementType)others[i];
                addElement(elem);
            }
        }
        #endregion

        public virtual T[] toArray<T>(T[] array) where T:class
        {
            // The passed array's length, not size(), decides how many elements are read.
            for(int idx = 0; idx < array.Length; idx++)
                array[idx] = (T)(Object)this.elementAt(idx);
            return array;
        }

        public virtual VectorNS<ElementType> where(IEntryFilter<ElementType> filter)
        {
            // Builds a new default-capacity vector of the entries the filter accepts, keeping
            // their order.
            VectorNS<ElementType> ret = new VectorNS<ElementType>();
            int cnt = size();
            for (int idx = 0; idx < cnt; idx++)
            {
                var cur = this.elementAt(idx);
                if (filter.shouldTakeEntry(cur))
                    ret.addElement(cur);
            }
            return ret;
        }
        #region ICollection implementation
        public virtual System.Object[] toArray()
        {
            // Sizes the target to size() so exactly the used elements are copied.
            return this.toArray(new System.Object[size()]);
        }

        // ICollection<> family
        public virtual bool add(ElementType e)
        {
            addElement(e);
            // Always reports a change, because addElement never rejects an element.
            return true;
        }
        public virtual bool remove(System.Object o)
        {
            return removeElement(o);
        }
        public virtual bool containsAll(java.util.Collection<object> c)
        {
            // An empty collection yields true.
            foreach (object elem in c)
                if (!contains(elem))
                    return false;
            return true;
        }
        public virtual bool addAll(java.util.Collection<ElementType> c)
        {
            foreach (ElementType elem in c)
                add(elem);
            return true;
        }
        public virtual void addArray(ElementType[] arr)
        {
            if (arr != null)
                for (int idx = 0; idx < arr.Length; idx++)
                    add(arr[idx]);
        }
        public virtual bool removeAll(java.util.Collection<object> c)
        {
            // Returns true whether or not anything was removed.
            foreach (object elem in c)
                remove(elem);
            return true;
        }
        public virtual bool retainAll(java.util.Collection<object> c)
        {
            throw new java.lang.RuntimeException("Not implemented!");
        }
        #endregion

        public class IgnoreCaseComparator:IComparator
        {
            public virtual int compare(System.Object o1, System.Object o2)
            {
                // Compares the lowercased string forms, so "Apple" and "apple" compare as equal.
                String _s1 = o1.ToString().toLowerCase();
                String _s2 = o2.ToString().toLowerCase();
                return _s1.compareTo(_s2);
            }
        }
    }
}
