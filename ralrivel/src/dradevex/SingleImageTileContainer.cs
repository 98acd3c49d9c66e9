/*
 * Draws tiles of 256 by 256 pixels onto one 24-bit RGB bitmap sized from the column and row
 * counts. The bitmap is saved under the destination name on Dispose.
 */
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace dradevex
{
    public class SingleImageTileContainer : ITileContainer
    {
        private Bitmap mDestBitmap;
        private Graphics mDestGraphics;
        private string dstFileName;

        public Dictionary<string, string> getProperties()
        {
            return null;
        }

        public SingleImageTileContainer(string dst_file_name, int tiled_count_x, int tiled_count_y)
        {
            dstFileName = dst_file_name;
            // For example, 4 columns and 3 rows give a 1024 by 768 bitmap.
            mDestBitmap = new Bitmap(tiled_count_x * 256, tiled_count_y * 256, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            mDestGraphics = Graphics.FromImage(mDestBitmap);
        }

        public void addTiled(MemoryStream dataStream, int x, int y)
        {
            Image image = System.Drawing.Image.FromStream(dataStream);

            // Tile (2,1) is drawn with its top-left corner at pixel (512,256).
            mDestGraphics.DrawImage(image, new Point(x * 256, y * 256));
        }

        public string getFileName()
        {
            return dstFileName;
        }

        public void Dispose()
        {
            // The composed image reaches disk only here.
            mDestBitmap.Save(dstFileName);
        }
    }
}
