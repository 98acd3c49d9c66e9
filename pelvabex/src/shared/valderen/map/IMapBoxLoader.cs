/*
 * A loader contract that returns tile images addressed by osm_x, osm_y and osm_z, plus init and
 * cancel.
 */
using java.lang;
using javax.microedition.lcdui;

namespace shared.valderen.map {
  public interface IMapBoxLoader {
    void init();
    Image getTile(int osm_x,int osm_y,int osm_z);
    void cancel();
  }
}
