/*
 * Declares a resettable cursor over database records, with provider properties.
 */
namespace dradevex
{
    public interface IBptreeDatabaseRecordEnumeration
    {
        IBptreeDatabaseRecord moveNext();
        void reset();
        NamedLocationProviderProperties getProperties();
    }
}
