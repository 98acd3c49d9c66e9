/*
 * Keeps at most one ApplicationEvent per root, keyed by what getRoot returns, and implements
 * IMergeable by building a fresh collection from two of them.
 */
namespace pelvabex.apps.common {
	using IMergeable = shared.valderen.merge.IMergeable;
	public class ApplicationEventCollection : java.lang.ObjectJava, IMergeable {
		public java.util.Map<ApplicationEvent, ApplicationEvent> eventMap;
		private void initMembers() {
			eventMap = new java.util.HashMap<ApplicationEvent, ApplicationEvent>();
		}
		public ApplicationEventCollection() {
			initMembers();
		}
		public virtual ApplicationEventCollection add(ApplicationEvent applicationEvent) {
			// An event whose root is already present replaces the stored one, so the later add
			// wins.
			eventMap.put(applicationEvent.getRoot(), applicationEvent);
			return this;
		}
		public virtual ApplicationEventCollection addAll(java.util.Collection<ApplicationEvent> applicationEvents) {
			foreach (ApplicationEvent applicationEvent in applicationEvents) {
				add(applicationEvent);
			}
			return this;
		}
		public virtual java.util.Collection<ApplicationEvent> getEvents() {
			return eventMap.values();
		}
		public virtual IMergeable merge(IMergeable other) {
			// Neither input changes; other's events are added last, so on a shared root other's
			// event wins, and the cast throws unless other is an ApplicationEventCollection.
			return new ApplicationEventCollection().addAll(getEvents()).addAll(((ApplicationEventCollection)other).getEvents());
		}
	}
}
