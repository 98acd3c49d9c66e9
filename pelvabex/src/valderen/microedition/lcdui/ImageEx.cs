/*
 * Image helpers in which the subsample count is ignored, so the full image is decoded, and mipmap
 * creation does nothing.
 */
using java.io;
using javax.microedition.lcdui;

namespace valderen.microedition.lcdui {
    public class ImageEx {

        public static Image createImageSubSample (InputStream in2, int samples) {
            return Image.createImage(in2);
        }

        public static void createMipMapBitmaps(Image image) {
        }
    }
}
