/*
 * One-shot signal between threads. set marks ready and wakes all waiters on lock2, and wait blocks
 * up to the timeout unless ready is already set. ready is never cleared, so after set every wait
 * returns true at once.
 */
namespace pelvabex.util
{
	using System;
	using ObjectJava = java.lang.ObjectJava;
    using ObjectEx = System.ObjectEx;

    public class WaitEvent : ObjectJava
	{
		public bool ready;

		public object lock2;

		virtual public void set()
		{
			lock (lock2)
			{
				ready = true;
                ObjectEx.notifyAll(lock2);
			}
		}

		virtual public bool wait(int timeout)
		{
			lock (lock2)
			{
				try
				{
					if (!ready)
					{
						ObjectEx.wait(lock2, timeout);
					}
				}
				catch (Exception)
				{
					return false;
				}
			}
			return ready;
		}

		private void initMembers()
		{
			lock2 = new object();
		}

		public WaitEvent() 
		{
			initMembers();
		}
	}
}
