/*
 * Keeps a list of observers guarded by lock(this). notifyObservers does nothing unless setChanged
 * was called first. When the flag is set, it copies the list and clears the flag under the lock,
 * then calls update outside the lock.
 */
using System;

using shared.valderen.util;

namespace pelvabex.util
{
	public class Observable : java.lang.ObjectJava
	{
		public bool changed = false;
		public VectorNS obs;

		private void initMembers()
		{
			changed = false;
		}
		
		public Observable()
		{
			initMembers();
			
			obs = new VectorNS();
		}

		public virtual void addObserver(Observer o)
		{
			lock (this)
			{
				// Null observers are rejected, and an observer already in the list is not added
				// again.
				if (o == null)
				{
					throw new java.lang.NullPointerException();
				}
				if (!obs.contains(o))
				{
					obs.addElement(o);
				}
			}
		}

		public virtual void deleteObserver(Observer o)
		{
			lock (this)
			{
				obs.removeElement(o);
			}
		}

		public virtual void notifyObservers()
		{
			notifyObservers(null);
		}

		public virtual void notifyObservers(Object arg)
		{
			Object[] arrLocal;
			
			lock (this)
			{
				if (!changed)
					return ;
				arrLocal = obs.getAllElements();
				clearChanged();
			}
			
			// Walks the snapshot backwards, so the most recently added observer is called first;
			// observers added or removed during this loop do not affect the current round.
			for (int i = arrLocal.Length - 1; i >= 0; i--)
			{
				if (arrLocal[i] != null)
					((Observer) arrLocal[i]).update(this, arg);
			}
		}

		public virtual void deleteObservers()
		{
			lock (this)
			{
				obs.removeAllElements();
			}
		}

		public virtual void setChanged()
		{
			lock (this)
			{
				changed = true;
			}
		}

		public virtual void clearChanged()
		{
			lock (this)
			{
				changed = false;
			}
		}

		public virtual bool hasChanged()
		{
			lock (this)
			{
				return changed;
			}
		}

		public virtual int countObservers()
		{
			lock (this)
			{
				return obs.size();
			}
		}
	}
}
