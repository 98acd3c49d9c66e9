/*
 * A single-method callback that takes one reference-typed argument and returns nothing.
 */
namespace shared.valderen.util {
  public interface IAction1Throw<T> where T : class {
    void apply(T value);
  }
}
