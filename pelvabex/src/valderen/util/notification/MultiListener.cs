/*
 * Keeps a list of change listeners without duplicates and passes each new value to all of them in
 * registration order. A listener that throws is logged and the loop moves on to the next one.
 */
namespace valderen.util.notification {
    using System;
    using pelvabex.util;
    
    public class MultiListener<TChangedValue> : java.lang.ObjectJava, INotificationManager<TChangedValue> where TChangedValue: 
    class {
        
        public VectorNS<IChangedListener<TChangedValue>> mListeners;
        
        private void initMembers() {
            this.mListeners = new VectorNS<IChangedListener<TChangedValue>>();
        }
        
        public virtual void addListener(IChangedListener<TChangedValue> listener) {
            // Adding a listener that is already present does nothing.
            if ((this.mListeners.contains(listener) == false)) {
                this.mListeners.addElement(listener);
            }
        }
        
        public virtual void removeListener(IChangedListener<TChangedValue> listener) {
            this.mListeners.removeElement(listener);
        }
        
        public virtual void notifyAllListeners(TChangedValue newValue) {
            try {
				// size is read on each pass, so listeners added during notification are also
				// called in the same pass.
				for (int i = 0; (i < this.mListeners.size()); i++)
				{
					try
					{
						this.mListeners.elementAt(i).OnChanged(newValue);
					}
					catch (System.Exception e)
					{
						pelvabex.util.Log.logErrorNoUi("notifyAll(1)", e);
					}
				}
            }
            catch (System.Exception e) {
                pelvabex.util.Log.logErrorNoUi("notifyAll(2)", e);
            }
        }
        
        public MultiListener() {
            this.initMembers();
        }
    }
}
