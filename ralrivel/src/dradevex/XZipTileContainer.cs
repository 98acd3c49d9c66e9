/*
 * Packs tiles into a zip archive named after the destination with a .zip extension. Each tile's
 * bytes are first written to one temporary file, which is then added to the archive as
 * map{x}_{y}.png. Disposing the creator ends the archive.
 */
using System.Collections.Generic;
using System.IO;

namespace dradevex
{
    public class XZipTileContainer : ITileContainer
    {
        private dradevex.net.XZipCreator zip;
        private string dstFilename;
        private string mTmpFolder;

        public Dictionary<string, string> getProperties()
        {
            return null;
        }

        public XZipTileContainer(string dst_file_name, int tiled_count_x, int tiled_count_y)
        {
            // For example, C:\out\map.tif becomes C:\out\map.zip.
            dstFilename = Path.Combine(Path.GetDirectoryName(dst_file_name), Path.GetFileNameWithoutExtension(dst_file_name) + ".zip");
            zip = new dradevex.net.XZipCreator(dstFilename);
        }

        public void addTiled(MemoryStream dataStream, int x, int y)
        {
            // Every tile uses the same tmp.tmp, overwriting the previous tile's bytes.
            string tmpfile = getTmpTiledFile();
            memStream2File(dataStream, tmpfile);
            zip.addFile(tmpfile, string.Format("map{0:G}_{1:G}.png", x, y));
        }

        public string getFileName()
        {
            return this.dstFilename;
        }

        public void Dispose()
        {
            zip.Dispose();
            zip = null;
        }



        /// <summary>
        /// Writes the buffer from offset 0 up to Length, so the whole stream content is saved
        /// whatever its Position. FileMode.Create replaces an existing file. DirectoryTileContainer
        /// uses this as well.
        /// </summary>
        public static void memStream2File(MemoryStream ostr, string dstFile)
        {
            using (FileStream fs = new FileStream(dstFile, FileMode.Create))
            {
                fs.Write(ostr.GetBuffer(), 0, (int)ostr.Length);
            }
        }

        private string getTmpFolder()
        {
            // The temp folder is looked up once and reused for later tiles.
            if (mTmpFolder == null)
            {
                mTmpFolder = TempFolder.getTempFolder();
            }
            return mTmpFolder;
        }

        private string getTmpTiledFile()
        {
            return Path.Combine(getTmpFolder(), "tmp.tmp");
        }

    }
}
