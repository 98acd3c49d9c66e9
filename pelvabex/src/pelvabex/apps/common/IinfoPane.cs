/*
 * Puts text into one numbered slot of the info pane.
 */
namespace pelvabex.apps.common {
    public interface IinfoPane {
        void setText(string txt, int slot_nr);
    }
}
