/*
 * Gives Java's Object methods on .NET. hashCode, equals and toString defer to the .NET members,
 * and wait, notify and notifyAll map onto Monitor with this object as the lock.
 */
using System;
using java.io;
using System.Threading;

namespace java.lang {
	public class ObjectJava {
		public ObjectJava() {
		}

		public virtual object clone() {
            return null;
		}
		public virtual int hashCode() {
			return this.GetHashCode();
		}
		public virtual Class getClass() {
			return Class.getInstance(this.GetType());
		}
		public virtual void finalize() {
		}
		public virtual void wait() {
			// Monitor.Wait requires the caller to hold this object's lock, as inside lock(this);
			// otherwise SynchronizationLockException is thrown.
			Monitor.Wait(this);
		}
		public virtual void wait(long timeOut, int nanos) {
			Monitor.Wait(this, (int)timeOut);
		}
		public virtual void wait(long timeOut) {
			Monitor.Wait(this, (int)timeOut);
		}
		public virtual bool equals(ObjectJava toCompare) {
			return base.Equals(toCompare);
		}
		public virtual void notify() {
			Monitor.Pulse(this);
		}
		public virtual void notifyAll() {
			Monitor.PulseAll(this);
		}
		public virtual string toString() {
			return base.ToString();
		}
	}
}
