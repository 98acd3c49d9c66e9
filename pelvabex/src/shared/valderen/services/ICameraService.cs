/*
 * Gets pictures from the camera or the gallery into a path, reports them via ICameraResult, and
 * builds thumbnails for a width.
 */
using javax.microedition.lcdui;

namespace shared.valderen.services {
    public interface ICameraService {

        Image getThumbnail(string filename, int formWidth);

        void getPictureFromCamera(ICameraResult result, string path);

        void getPictureFromGallery(ICameraResult result, string path);
    }
}
