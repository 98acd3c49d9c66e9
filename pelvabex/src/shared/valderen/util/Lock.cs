using System;
using java.lang;
using shared.valderen.log;

namespace shared.valderen.util
{
	
	/// <summary>
	/// Lock which supports giving the owner
	/// </summary>
	
	public class Lock:ObjectJava
	{
		
		/// <summary>
		/// The owner of the lock or null if there is none 
		/// </summary>
		public Object lockOwner;

		/// <summary>
		/// A lock that can be taken only by reference to an owner object, without blocking. Owners
		/// are compared by reference.
		/// </summary>
		public Lock()
		{

			initMembers();
		}

		private void initMembers()
		{
			lockOwner = null;
		}
		
		/// <summary>
		/// Sets the loading lock if possible. 
		/// </summary>
		/// <param name="owner">the owner of the lock (should be the thread that sets the lock)
		/// </param>
		/// <returns> true if the lock was set otherwise false (this means that the
		/// lock is set by another thread)
		/// </returns>
		public virtual bool getLoadingLock(Object owner)
		{
			
			// Succeeds only if the lock is free; this includes when the caller already holds it.
			lock (this)
			{
				
				if (lockOwner == null)
				{
					
					lockOwner = owner;
					return true;
				}
				
				return false;
			}
		}
		
		/// <summary>
		/// Waits until we gain the lock. An error message will be logged if we didn' get the lock within 4 seconds (then we're sure)
		/// there is probably some kind of deadlock. 
		/// </summary>
		/// <param name="owner">
		/// </param>
		public virtual void waitForLoadingLock(Object owner)
		{
			
			// Waits up to 40 polls of 100 ms each. After a timeout the error is logged and the
			// lock is still taken, even though another owner holds it.
			lock (this)
			{
				
				if (lockOwner != owner)
				{
					int timeout = 40; // 4 sec
					while (lockOwner != null && timeout-- > 0)
					{
						try
						{
							wait(100);
						}
						catch (java.lang.InterruptedException)
						{
						}
					}
					if (timeout <= 0)
					{
						ValderenLogger.error("LoadingLock sync. Error!");
					}
					
					lockOwner = owner;
				}
			}
		}
		
		/// <summary> Allows the owner release the loading lock. It notifies all
		/// other waiting threads so they can gain look..
		/// 
		/// </summary>
		/// <param name="owner">
		/// </param>
		public virtual void relaseLoadingLock(Object owner)
		{
			
			// Only the current owner can release the lock; other owners are ignored. Only one
			// waiting thread is woken.
			lock (this)
			{
				if (lockOwner == owner)
				{
					lockOwner = null;
					notify();
				}
			}
		}
	}
}
