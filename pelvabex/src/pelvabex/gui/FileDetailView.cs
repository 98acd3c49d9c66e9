/*
 * Derives a display name, a detail and a detail tail from source strings.
 */
namespace pelvabex.gui {
    public interface FileDetailView {
        string getName(string src);

        string getDetail(string src);

        string getDetailTail(string tar, string src);
    }
}
