/*
 * A renderer contract that draws a Plot2dDefinition into a Box2d area, using graphics taken from
 * an IGraphicsContextProvider.
 */
using shared.valderen.plot2d;
using shared.valderen.plot2d.data;
using shared.valderen.util;

namespace shared.valderen.plot2d.render {
  public interface IPlot2dRenderer {
    void render(Plot2dDefinition plot,Box2d box,IGraphicsContextProvider graphics);
  }
}
