/*
 * Adds a settable cursor index to VectorNS, which clear resets to 0.
 */
namespace shared.valderen.util
{
public class VectorNSWithCurrentIndex<T> : VectorNS<T> where T : class
{
    public int currentIndex;
    public override void clear()
    {
        base.clear();
        currentIndex = 0;
    }

    public virtual void setCurrentIndex(int idx)
    {
        currentIndex = idx;
    }

    public virtual int getCurrentIndex()
    {
        return currentIndex;
    }

    /// <summary>
    /// The parameter shadows the field, and the offset wraps around: with 4 elements, getElement(3,
    /// 2) returns element 1.
    /// </summary>
    public virtual T getElement(int currentIndex, int i)
    {
        return get((currentIndex + i) % size());
    }
}
}
