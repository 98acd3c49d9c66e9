using java.lang;
using java.util;

namespace shared.valderen.util.notification
{
/// <summary>
/// Holds at most one listener per context key.
/// </summary>
public class ContextMultiListener<TChangedValue> : ObjectJava where TChangedValue : class
{
    public HashMap<string, IChangedListener<TChangedValue>> mListenerHash;
    private void initMembers()
    {
        mListenerHash = new HashMap<string, IChangedListener<TChangedValue>>();
    }

    /// <summary>
    /// A new listener for an existing context replaces the old one. null removes that context's
    /// entry.
    /// </summary>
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

    public ContextMultiListener()
    {
        initMembers();
    }
}
}
