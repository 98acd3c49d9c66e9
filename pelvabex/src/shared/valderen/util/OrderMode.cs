/*
 * Models one sort order as an id, a display name, a comparator and a direction flag that stays in
 * step with whether the comparator has been inverted. The public constructor produces a descending
 * mode. getAscending derives a copy that faces the other way. toSerializedString writes a mode as
 * a string such as "date;1", and getOrderModeFromSerializedString resolves that string against an
 * array of known modes.
 */
using System;

namespace shared.valderen.util
{

	public class OrderMode : java.lang.ObjectJava
	{

		public String mId;

		public String mName;

		// including ascending or desending
		public IComparator mComparator;

		public bool mIsAscending = false;

		void initMembers()
		{
			mIsAscending = false;
		}


		public OrderMode(String id, String displayname, IComparator comparatorAscending)
		{
			initMembers();
			mId = id;
			mName = displayname;
			// initMembers has just set mIsAscending to false, so this always wraps the comparator
			// in InvertedComparator and every newly built mode starts out descending.
			mComparator = (mIsAscending) ? comparatorAscending : new InvertedComparator(comparatorAscending);
		}

		internal OrderMode(OrderMode other, bool invert)
		{
			initMembers();
			mId = other.mId;
			mName = other.mName;
			mComparator = (invert == false) ? other.mComparator : new InvertedComparator(other.mComparator);
			mIsAscending = other.mIsAscending;
			if(invert)
				mIsAscending = (mIsAscending == false);
		}

		public virtual OrderMode getAscending(bool ascending)
		{
			// Returns this when the direction already matches, otherwise a flipped copy, so the
			// instances held in a caller's array are left as they are.
			return (mIsAscending == ascending) ? this : new OrderMode(this, true);
		}

		public virtual String getComponentId()
		{
			return mId;
		}

		public virtual bool isAscending()
		{
			return mIsAscending;
		}

		public virtual String toSerializedString()
		{
			return mId + ";" + (mIsAscending ? "1" : "0");
		}

		public static OrderMode getOrderModeFromSerializedString(OrderMode[] orderModes, String serializedOrderMode)
		{
			String[] parts = StringHelper.split(serializedOrderMode, ';', 2);
			if (parts.Length < 2)
			{
				throw new System.Exception("#getOrderModeFromSerializedString - not enough parts:" + parts.Length + "\"" + serializedOrderMode + "\"!");
			}
			String id = parts[0];
			// Any second part other than "1" counts as descending; the first mode in the array
			// with a matching id is used.
			bool isAscending = parts[1].Equals("1");
			OrderMode foundMode = null;
			for (int i = 0; i < orderModes.Length; i++)
			{
				if (orderModes[i].getComponentId().Equals(id))
				{
					foundMode = orderModes[i];
					break;
				}
			}
			if (foundMode == null)
				throw new System.Exception("#getOrderModeFromSerializedString - no OrderMode found for id \"" + id + "\"!");
			return foundMode.getAscending(isAscending); // const object, get another one
		}

		public virtual String getDisplayName()
		{
			return mName;
		}

		public virtual String getDisplayNameFull()
		{
			return getDisplayName() + ": " + (mIsAscending ? shared.valderen.langjava.StringTable.mSortAscending : shared.valderen.langjava.StringTable.mSortDescending);
		}

		public virtual IComparator getComparator()
		{
			return mComparator;
		}

	}

}
