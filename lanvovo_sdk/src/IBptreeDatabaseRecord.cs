namespace dradevex
{
    /// <summary>
    /// A record that a B+tree database (IBptreeStorage) holds and an IBptreeDatabaseRecordEnumeration
    /// yields; named locations are such records.
    /// </summary>
    public interface IBptreeDatabaseRecord
    {
    }
}
