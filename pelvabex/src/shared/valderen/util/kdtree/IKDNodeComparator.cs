using java.lang;

namespace shared.valderen.util.kdtree
{

/**
 * Comparator class for nodes that need to be compared based on their value
 */
public abstract class IKDNodeComparator : ObjectJava
{
    /// <summary>
    /// Abstract with a parameterless constructor, so only subclasses are created.
    /// </summary>
    public IKDNodeComparator()
    {
    }
}
}
