/*
 * Delivers application events to registered callbacks, each stored with an optional executor id.
 * fireEvent copies the listener set first and then walks the copy. A callback with no executor id
 * runs at once on the calling thread. Any other callback is wrapped in an ExecuteCallbackRunnable
 * and handed to Executor.exec with its id. Both paths end in executeCallback, which logs a failing
 * callback instead of passing its exception on.
 */
using System;


using java.util;

using shared.valderen.util;
using pelvabex.util;
namespace pelvabex.apps.common.events {
    public class ApplicationEventManager : java.lang.ObjectJava, IApplicationEventManager {
		/// <summary>
		/// Entries are equal when their callbacks are, so a callback appears at most once whatever
		/// executor id it was added with.
		/// </summary>
		public Set<CallbackAndExecutor> listeners;
		private void  initMembers() {
			listeners = new HashSet<CallbackAndExecutor>();
		}
		public virtual void  addListener(IApplicationCallback callback) {
			addListener(callback, null);
		}
		public virtual void  addListener(IApplicationCallback callback, ExecutorId executorId) {
			listeners.add(new CallbackAndExecutor(callback, executorId));
		}
		public virtual void  removeListener(IApplicationCallback callback) {
			// The null executor id does not matter here, because equality ignores it and any entry
			// for this callback matches.
			listeners.remove(new CallbackAndExecutor(callback, null));
		}
		public virtual void  fireEvent(ApplicationEvent event2, object context) {
			// A listener that adds or removes listeners while being called directly changes the
			// set, so this loop runs over a copy taken before any listener is called.
			System.Collections.Generic.List<CallbackAndExecutor> snapshot = new System.Collections.Generic.List<CallbackAndExecutor>();
			foreach (CallbackAndExecutor s in listeners) {
				snapshot.Add(s);
			}
			foreach (CallbackAndExecutor c in snapshot) {
				IApplicationCallback callback = c.callback;
				// A direct call returns before the next listener is reached, and because
				// executeCallback catches, one failing callback does not stop the loop.
				if (c.executorId == null) {
					executeCallback(event2, context, callback);
				} else {
					Executor.exec(new ExecuteCallbackRunnable(callback, event2, context, this), c.executorId);
				}
			}
		}
		public virtual void  executeCallback(ApplicationEvent event2, object context, IApplicationCallback cb) {
			try {
				cb.onApplicationEvent(event2, context);
			} catch (Exception) {
				Log.logErrorNoUi("application event listener failed '"+cb+"' "+event2+"/"+context);
			}
		}
		public virtual void  reset() {
			listeners.clear();
		}
        public ApplicationEventManager() {
			initMembers();
		}
		public class CallbackAndExecutor : java.lang.ObjectJava {
			public IApplicationCallback callback;
			public ExecutorId executorId;
			public CallbackAndExecutor(IApplicationCallback callback,ExecutorId executorId) {
				this.callback = callback;
				this.executorId = executorId;
			}
			/// <summary>
			/// The hash comes from the callback alone to stay consistent with Equals, which also
			/// ignores executorId.
			/// </summary>
			public override int hashCode() {
				return ObjectEx.hashCode(callback);
			}
			public override int GetHashCode() {
				return hashCode();
			}
			public override bool Equals(object other) {
				if (other is ApplicationEventManager.CallbackAndExecutor) {
					return callback.Equals(((ApplicationEventManager.CallbackAndExecutor)other).callback);
				}
				return false;
			}
			public override string ToString() {
				return "Callback"+callback+"/"+executorId;
			}
		}
		public class ExecuteCallbackRunnable : java.lang.Runnable {
			private IApplicationCallback cb;
			private ApplicationEvent event2;
			private object context;
			/// <summary>
			/// Kept so run() goes back through executeCallback and gets the same error logging as a
			/// direct call.
			/// </summary>
			private ApplicationEventManager _this;
			public ExecuteCallbackRunnable(IApplicationCallback cb, ApplicationEvent event2, object context,ApplicationEventManager _this) {
				this.cb = cb;
				this.event2 = event2;
				this.context = context;
				this._this = _this;
			}
			public virtual void  run() {
				_this.executeCallback(event2, context, cb);
			}
		}
	}
}
