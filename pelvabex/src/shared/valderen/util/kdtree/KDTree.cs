/*
 * Empty KD-tree type; T is limited to IKDNodeComparator subtypes.
 */
using java.lang;

namespace shared.valderen.util.kdtree
{

public class KDTree<T> : ObjectJava where T : IKDNodeComparator
{
}
}
