/*
 * Holds one fill color as an int and prints it as a hex color string inside a tagged wrapper.
 */
namespace pelvabex.map.overlay.style {
    public class FillStyle : java.lang.ObjectJava {
        
        public int mFillColor;
        
        public override string ToString() {
            return "#FillStyle(" + (pelvabex.util.StringHelper.int2hexColor(this.mFillColor) + ")");
        }
    }
}
