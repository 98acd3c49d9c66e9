/*
 * Declares types that expose a java.util Date through getDate.
 */
using java.util;

namespace shared.valderen.util
{
    public interface WithDate
    {
        Date getDate();
    }
}
