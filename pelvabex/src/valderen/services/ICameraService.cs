/*
 * Gets pictures from the camera or from the gallery into a path, reports the filename through
 * ICameraResult, and builds thumbnails for a form width.
 */
using javax.microedition.lcdui;

namespace valderen.services {

	public interface ICameraResult {
		void onPictureReceived (string filename);
	}
	
	public interface ICameraService {
		
		Image getThumbnail (string filename, int formWidth);
		
		void getPictureFromCamera(ICameraResult result, string path);
		void getPictureFromGallery(ICameraResult result, string path);
		
	}

}
