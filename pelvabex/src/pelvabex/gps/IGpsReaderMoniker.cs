/*
 * A named factory: gives a display name and creates an IGpsReader.
 */
namespace pelvabex.gps {
    public interface IGpsReaderMoniker {
        string getDisplayName();

        IGpsReader createReader();
    }
}
