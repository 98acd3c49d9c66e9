/*
 * Callback that is given the file name of a received picture.
 */
namespace shared.valderen.services {
    public interface ICameraResult {

        void onPictureReceived(string filename);
    }
}
