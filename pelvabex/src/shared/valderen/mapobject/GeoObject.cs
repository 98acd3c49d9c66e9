/*
 * Empty common base class that the point and path map objects derive from.
 */
namespace shared.valderen.mapobject
{
    public class GeoObject : java.lang.ObjectJava
    {
    }
}
