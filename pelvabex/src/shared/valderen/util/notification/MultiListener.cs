/*
 * Keeps an ordered list of change listeners and calls them in the order they were added.
 * addListener skips a listener already present by Equals, and removeListener drops the first
 * match.
 */
using java.lang;

namespace shared.valderen.util.notification
{

public class MultiListener<TChangedValue> :  ObjectJava , INotificationManager<TChangedValue>
    where TChangedValue : class
{
    public VectorNS<IChangedListener<TChangedValue>> mListeners;
    private void initMembers()
    {
        mListeners = new VectorNS<IChangedListener<TChangedValue>>();
    }

    public virtual void addListener(IChangedListener<TChangedValue> listener)
    {
        if (!mListeners.contains(listener))
        {
            mListeners.addElement(listener);
        }
    }

    public virtual void removeListener(IChangedListener<TChangedValue> listener)
    {
        mListeners.removeElement(listener);
    }

    public virtual void notifyAllListeners(TChangedValue newValue)
    {
        try
        {
            // size() is read on each pass, so a listener added during notification is also called
            // in the same pass.
            for (int i = 0; i < mListeners.size(); i ++)
            {
                try
                {
                    mListeners.elementAt(i).OnChanged(newValue) ;
                }
                catch (System.Exception e)
                {
                    Log.logErrorNoUi("notifyAll(1)", e);
                }
            }
        }
        catch (System.Exception e)
        {
            // Logs failures outside a single listener call, such as in reading the list, without
            // rethrowing them.
            Log.logErrorNoUi("notifyAll(2)", e);
        }
    }

    public MultiListener()
    {
        initMembers();
    }
}
}
