/*
 * Writes each tile as a map{x}_{y}.png file into a folder tree named after the destination file
 * without its extension. Tiles are grouped into nested folders by coordinate. The grid size seen
 * so far is reported as properties.
 */
using System.Collections.Generic;
using System.IO;

namespace dradevex
{
    public class DirectoryTileContainer : ITileContainer
    {
        private string basedir;
        private int TiledCountX;
        private int TiledCountY;
        /// <summary>
        /// Tiles per inner folder along each axis; the outer folder spans five times as many.
        /// </summary>
        private int TiledDelimiter2 = 20;

        public Dictionary<string, string> getProperties()
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();

            ret.Add("tileddelimiter", TiledDelimiter2.ToString());
            ret.Add("tiledcolumns", TiledCountX.ToString());
            ret.Add("tiledrows", TiledCountY.ToString());

            return ret;
        }
        /// <summary>
        /// The count arguments are not stored; TiledCountX and TiledCountY grow as tiles arrive
        /// through addTiled.
        /// </summary>
        public DirectoryTileContainer(string dst_file_name, int tiled_count_x, int tiled_count_y)
        {
            basedir = Path.Combine(Path.GetDirectoryName(dst_file_name), Path.GetFileNameWithoutExtension(dst_file_name));
            if (!Directory.Exists(basedir))
            {
                Directory.CreateDirectory(basedir);
            }

        }

        public void addTiled(MemoryStream dataStream, int x, int y)
        {

            // Counts are one past the largest index seen, so a tile at x=7 makes at least 8
            // columns.
            if (x + 1 > TiledCountX) TiledCountX = x + 1;
            if (y + 1 > TiledCountY) TiledCountY = y + 1;

            int delim1 = TiledDelimiter2;
            int delim2 = TiledDelimiter2 * 5;
            // Example: x=123, y=45 gives "1_0\6_2\", since 123/100=1, 45/100=0, 123/20=6 and
            // 45/20=2.
            string subPath = string.Format("{0}_{1}\\{2}_{3}\\", x / delim2, y / delim2, x / delim1, y / delim1);
            string tileFileName = string.Format("map{0:G}_{1:G}.png", x, y);

            string dir = System.IO.Path.Combine(basedir, subPath);
            if (!System.IO.Directory.Exists(dir)) System.IO.Directory.CreateDirectory(dir);

            XZipTileContainer.memStream2File(dataStream, System.IO.Path.Combine(dir, tileFileName));
        }


        public string getFileName()
        {
            return basedir;
        }

        public void Dispose()
        {
        }
    }
}
