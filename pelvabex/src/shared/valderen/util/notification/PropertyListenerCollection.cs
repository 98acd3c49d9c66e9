/*
 * Keeps, per property name, a set of listeners keyed by id and notifies them when that property
 * changes. Each listener is wrapped in an adapter that passes only the property name and logs any
 * exception it throws. All access to the map goes through lock2, and notification runs after the
 * lock is released.
 */
using System;

using java.lang;
using java.util;

namespace shared.valderen.util.notification {
public class PropertyListenerCollection : ObjectJava {
  public  HashMap<String, ContextMultiListener<String>> listeners;
  private void initMembers() {
    listeners = new HashMap<String, ContextMultiListener<String>>();
  }
  public Object lock2 = new Object();
  public PropertyListenerCollection() {
    initMembers();
  }
  public virtual void addListener(String propertyName, String id, IPropertyListener propertyListener) {
    // A null listener removes the id's registration instead of adding one.
    if (propertyListener == null) {
      clearListener(propertyName, id);
      return;
    }
    lock(lock2) {
      this.getOrCreate(propertyName).setListener(id, new PropertyListenerAdapter(propertyName, propertyListener));
    }
  }
  public class PropertyListenerAdapter : IChangedListener<String> {
    private  String propertyName;
    private  IPropertyListener propertyListener;
    public PropertyListenerAdapter(String propertyName, IPropertyListener propertyListener) {
      this.propertyName = propertyName;
      this.propertyListener = propertyListener;
    }
    public virtual void OnChanged(String newValue) {
      try {
        this.propertyListener.propertyChanged(this.propertyName);
      } catch (System.Exception exception) {
        Log.logErrorNoUi("Error property changed '" + this.propertyName + "' " + exception.getMessage(), exception);
      }
    }
  };
  public virtual void notifyChanged(String propertyName) {
    ContextMultiListener<String> contextMutliListener;
    lock(lock2) {
      contextMutliListener = this.listeners.get(propertyName);
    }
    if (contextMutliListener == null) {
      return;
    }
    // Runs outside lock2, so other threads can change registrations while listeners run.
    contextMutliListener.notifyListeners(null);
    return;
  }
  public virtual void clearListener(String propertyName, String id) {
    lock(lock2) {
      ContextMultiListener<String> propertyListeners;
      if ((propertyListeners = this.listeners.get(propertyName)) == null) {
        return;
      }
      propertyListeners.setListener(id, null);
      // The property's entry is dropped once its last listener is cleared, and getOrCreate builds
      // a new one on the next add.
      if (propertyListeners.isEmpty()) {
        this.listeners.remove(propertyName);
      }
    }
  }
  public virtual ContextMultiListener<String> getOrCreate(String propertyName) {
    // Creation happens inside the lock, so two callers cannot create separate entries for the same
    // name. addListener already holds this lock, and C# locks can be re-entered on the same
    // thread.
    lock(lock2) {
      ContextMultiListener<String> c;
      if ((c = this.listeners.get(propertyName)) == null) {
        c = new ContextMultiListener<String>();
        this.listeners.put(propertyName, c);
      }
      return c;
    }
  }
}
}
