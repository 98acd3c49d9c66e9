using Object = java.lang.ObjectJava;

namespace pelvabex.apps.common
{
	public class ApplicationEvent : Object
	{
		private ApplicationEvent parent;

		public ApplicationEvent()
		{
		}

		public ApplicationEvent(ApplicationEvent parent)
		{
			this.parent = parent;
		}

		public virtual bool isAny(ApplicationEvent event2, ApplicationEvent event3)
		{
			// Identity comparison; a null argument never matches, since this is not null.
			return this == event2 || this == event3;
		}

		public virtual bool isAny(ApplicationEvent event2)
		{
			return isAny(event2, null);
		}

		/// <summary>The event this one was derived from, or this event itself.</summary>
		public virtual ApplicationEvent getRoot()
		{
			return parent == null ? this : parent.getRoot();
		}

		/// <summary>A plain event is shared by all who fire it and keeps no handled flag.</summary>
		public virtual void markAsProcessed()
		{
		}

		public virtual bool wasProcessed()
		{
			return false;
		}
	}
}
