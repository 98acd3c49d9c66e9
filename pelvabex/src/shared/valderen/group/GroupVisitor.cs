/*
 * A callback interface that receives each named group key together with its elements.
 */
using shared.valderen.util;

namespace shared.valderen.group {
  public interface GroupVisitor<T> where T : class {
    void visitGroup(NamedGroupKey groupKey,VectorNS<T> elements);
  }
}
