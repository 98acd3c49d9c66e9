/*
 * Keeps at most one change listener per context string in a HashMap. Setting a listener for a
 * context already in use replaces the old one, and a null listener removes the entry.
 * notifyListeners calls every registered listener with the new value, in an order that follows the
 * HashMap and is not set by this class.
 */
using java.lang;
using java.util;

namespace shared.valderen.util.notification
{
public class ContextMultiListener<TChangedValue> : ObjectJava where TChangedValue : class
{
    public HashMap<string, IChangedListener<TChangedValue>> mListenerHash;
    private void initMembers()
    {
        mListenerHash = new HashMap<string, IChangedListener<TChangedValue>>();
    }

    public virtual void setListener(string context, IChangedListener<TChangedValue> listener)
    {
        if (listener != null)
        {
            mListenerHash.put(context, listener);
        }
        else
        {
            mListenerHash.remove(context);
        }
    }

    public virtual bool isEmpty()
    {
        return mListenerHash.isEmpty();
    }

    /// <summary>
    /// Tells every listener; one that throws is logged and the others are still told.
    /// </summary>
    public virtual void notifyListeners(TChangedValue newValue)
    {
        // Listeners are copied out first, so a listener that calls setListener while being
        // notified does not change the map during its iteration.
        VectorNS<IChangedListener<TChangedValue>> listeners = new VectorNS<IChangedListener<TChangedValue>>();
        foreach (IChangedListener<TChangedValue> listener in mListenerHash.values())
        {
            listeners.addElement(listener);
        }
        for (int i = 0; i < listeners.size(); i++)
        {
            try
            {
                listeners.elementAt(i).OnChanged(newValue);
            }
            catch (System.Exception e)
            {
                Log.logErrorNoUi("notifyListeners", e);
            }
        }
    }

    public ContextMultiListener()
    {
        initMembers();
    }
}
}
