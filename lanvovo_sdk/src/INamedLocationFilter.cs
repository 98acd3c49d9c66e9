/*
 * Declares a location provider whose output can be narrowed by a name fragment.
 */
namespace dradevex
{
    public interface INamedLocationFilter : INamedLocationProvider
    {
        void setFilter(string namepart, bool contains);
    }
}
