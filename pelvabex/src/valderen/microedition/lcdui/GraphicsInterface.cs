/*
 * Declares a subclass of Graphics that adds no members or behaviour.
 */
using shared.valderen.microedition.lcdui;

using javax.microedition.lcdui;

namespace valderen.microedition.lcdui {
    public class GraphicsInterface : javax.microedition.lcdui.Graphics {
    }
}
