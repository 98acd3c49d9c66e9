namespace shared.valderen.collection
{
    /// <summary>
    /// Decides for each entry of a list whether a filtered copy keeps it.
    /// </summary>
    public interface IEntryFilter<T>
    {
        bool shouldTakeEntry(T entry);
    }
}
