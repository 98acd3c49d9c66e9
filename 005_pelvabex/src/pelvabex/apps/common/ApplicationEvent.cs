using Object = java.lang.ObjectJava;

namespace pelvabex.apps.common
{
	public class ApplicationEvent : Object
	{
		public virtual bool isAny(ApplicationEvent event2, ApplicationEvent event3)
		{
			// Identity comparison; a null argument never matches, since this is not null.
			return this == event2 || this == event3;
		}

		public virtual bool isAny(ApplicationEvent event2)
		{
			return isAny(event2, null);
		}
	}
}
