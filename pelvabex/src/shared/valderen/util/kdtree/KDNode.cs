using java.lang;

namespace shared.valderen.util.kdtree
{

/**
 * A Node in the a KD-Tree.  Each Node represents a point in K dimensional space.  Intermediate nodes also can
 * be used to split the K dimensional space in 2 parts.  
 * 
 */
public class KDNode<T> : ObjectJava where T : IKDNodeComparator
{
    /// <summary>
    /// Children and location use the base type rather than T, so nodes of any subtype can be
    /// linked.
    /// </summary>
    public KDNode<IKDNodeComparator> left;
    public KDNode<IKDNodeComparator> right;
    public IKDNodeComparator location;
    /// <summary>
    /// Stores the given references as they are, without checks.
    /// </summary>
    public KDNode(KDNode<IKDNodeComparator> left, KDNode<IKDNodeComparator> right, IKDNodeComparator location)
    {
        this.left = left;
        this.right = right;
        this.location = location;
    }
}
}
