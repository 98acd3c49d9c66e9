/*
 * Names a sort order with an id, a display name, a comparator and a direction flag, and has a
 * compact "id;flag" string form for storing the choice. A newly constructed mode is always
 * descending, because its flag is still false when the comparator is chosen, so it holds the
 * inverted ascending comparator. getAscending gives the opposite direction by wrapping the
 * comparator once more and flipping the flag. getOrderModeFromSerializedString finds a mode by id
 * and applies the stored direction.
 */
using System;

namespace pelvabex.util
{
	using StringTable = pelvabex.lang.StringTable;
	
	public class OrderMode:java.lang.ObjectJava
	{
		public System.String mId;
		public System.String mName;
		public IComparator mComparator;
		public bool mIsAscending;
		
		private void  initMembers()
		{
			mIsAscending = false;
		}
		
        public OrderMode(System.String id, System.String displayname, IComparator comparatorAscending)
        {
            initMembers();
            mId = id;
            mName = displayname;
            mComparator = mIsAscending ? comparatorAscending : new InvertedComparator(comparatorAscending);
        }

		/// <summary>
		/// With invert, wraps other's comparator in another InvertedComparator and flips the flag;
		/// without it, shares other's comparator.
		/// </summary>
		internal OrderMode(OrderMode other, bool invert)
		{
			initMembers();
            mId = other.mId;
            mName = other.mName;
            mComparator = invert ? new InvertedComparator(other.mComparator) : other.mComparator;
            mIsAscending = other.mIsAscending;
            if (invert)
            {
                mIsAscending = ! mIsAscending;
            }
		}
		
		/// <summary>
		/// Returns this when the direction already matches; otherwise builds a new copy on every
		/// call.
		/// </summary>
		public virtual OrderMode getAscending(bool ascending)
		{
			if (mIsAscending == ascending)
			{
				return this;
			}
			return new OrderMode(this, true);
		}

        public virtual System.String getComponentId()
        {
            return mId;
        }
		
		public virtual bool isAscending()
		{
			return mIsAscending;
		}
		
		public virtual System.String toSerializedString()
		{
			// Example: id "name" in ascending order gives "name;1".
			return mId + ";" + (mIsAscending?"1":"0");
		}
		
		public static OrderMode getOrderModeFromSerializedString(OrderMode[] orderModes, System.String serializedOrderMode)
		{
			System.String[] parts = StringHelper.split(serializedOrderMode, (char) ';', 2);
			if (parts.Length < 2)
			{
				throw new System.Exception("#getOrderModeFromSerializedString - not enough parts:" + parts.Length + "\"" + serializedOrderMode + "\"!");
			}
			System.String id = parts[0];
			// Any second field other than "1" means descending.
			bool ascending = parts[1].Equals("1");
		
			OrderMode retVal = null;
			
			// The first mode with a matching id wins.
			for (int i = 0; i < orderModes.Length; i++)
			{
				if (orderModes[i].getComponentId().Equals(id))
				{
					retVal = orderModes[i];
					break;
				}
			}
			
			if (retVal == null)
			{
				throw new System.Exception("#getOrderModeFromSerializedString - no OrderMode found for id \"" + id + "\"!");
			}
			
			return retVal.getAscending(ascending);
		}
		
		public virtual System.String getDisplayName()
		{
			return mName;
		}

        public virtual System.String getDisplayNameFull()
        {
            return getDisplayName() + ": " + (mIsAscending ? StringTable.mSortAscending : StringTable.mSortDescending);
        }

        public virtual IComparator getComparator()
        {
            return mComparator;
        }
	}
}
