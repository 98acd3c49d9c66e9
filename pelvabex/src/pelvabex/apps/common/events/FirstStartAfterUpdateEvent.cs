/*
 * Event carrying the versions before and after an update. The values are held in public fields,
 * and getters return the same fields.
 */
using System;


using pelvabex.util;
namespace pelvabex.apps.common.events {
	using Version = pelvabex.util.Version;
	public class FirstStartAfterUpdateEvent : ApplicationEvent {
		public Version oldVersion;
		public Version newVersion;
		public FirstStartAfterUpdateEvent(Version oldVersion, Version newVersion) {
			this.oldVersion = oldVersion;
			this.newVersion = newVersion;
		}
		public virtual Version getNewVersion() {
			return newVersion;
		}
		public virtual Version getOldVersion() {
			return oldVersion;
		}
	}
}
