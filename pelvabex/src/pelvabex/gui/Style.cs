using javax.microedition.lcdui;

namespace pelvabex.gui {
    /**
     * Provides drawing options (e.g. font).
     */
    public interface Style {
        void setFont(Font f);

        Font getFont();
    }
}
