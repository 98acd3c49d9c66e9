/*
 * A contract for objects that combine with another instance and return the merged result.
 */
using java.lang;

namespace shared.valderen.merge {
  public interface IMergeable {
    IMergeable merge(IMergeable other);
  }
}
