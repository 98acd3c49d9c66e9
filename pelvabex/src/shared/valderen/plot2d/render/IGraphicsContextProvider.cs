/*
 * Supplies a graphics context of a reference type chosen by the caller, through one generic
 * getter.
 */
using java.lang;

namespace shared.valderen.plot2d.render {
  public interface IGraphicsContextProvider {
    T getGraphics<T>() where T : class;
  }
}
