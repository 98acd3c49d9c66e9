/*
 * Parses a tile file path of the form parent/zoom/x/y.ext into integers and can rebuild it. The
 * constructor normalizes backslashes and peels three segments from the right with
 * getFilePartsFromRight. It parses numbers only for .png, .jpg and .npg files, and sets valid only
 * when all three parse. toTms returns a copy with the y row flipped, and getFullPath reassembles a
 * path from the fields.
 */
using shared.valderen.io;
using shared.valderen.log;
using System;
using FileIo = pelvabex.io.FileIo;

namespace shared.valderen.map
{
    public class MapFilePath : java.lang.ObjectJava
    {
        public int zoom, x, y;

        /// <summary>
        /// is TMS
        /// </summary>
        public bool valid;

        public String ext;
        public String parentFolder;

        /// <summary>
        /// /16/35653/22800.png
        /// </summary>
        /// <param name="path"></param>
        public MapFilePath(String path)
        {
            // parts[0] is the file name, [1] the x folder, [2] the zoom folder and [3] the
            // remaining directory, e.g. /16/35653/22800.png gives "22800.png", "35653", "16".
            String[] parts = getFilePartsFromRight(StringEx.replace(path, '\\', '/'), 3);
            String part = parts[0];
            ext = FileIo.getExt(part);
            parentFolder = parts[3];

            // Other extensions leave valid false and zoom, x and y at 0.
            if (StringEx.equalsIgnoreCase(".png", ext) || StringEx.equalsIgnoreCase(".jpg", ext) || StringEx.equalsIgnoreCase(".npg", ext))
            {
                try
                {
                    // assume TMS
                    y = java.lang.IntegerJava.parseInt(FileIo.removeExt(part));
                    x = java.lang.IntegerJava.parseInt(parts[1]);
                    zoom = java.lang.IntegerJava.parseInt(parts[2]);
                    valid = true;
                }
                catch (Exception e)
                {
                    // Fields parsed before the failure keep their values (y may be set while x is
                    // not), but valid stays false.
                    ValderenLogger.error("Path " + path + " / " + ExceptionEx.getMessage(e));
                }
            }
        }

        /// <summary>
        /// Used by toTms to fill the fields directly without parsing a path.
        /// </summary>
        internal MapFilePath()
        {
        }

        public virtual MapFilePath toTms()
        {
            MapFilePath tmsPath = new MapFilePath();
            tmsPath.zoom = zoom;
            tmsPath.x = x;
            // y' = 2^zoom - y - 1, e.g. zoom 2 with y 0 gives 3. Applying it twice returns the
            // original row.
            tmsPath.y = (int)System.MathJava.pow(2, zoom) - y - 1;
            tmsPath.valid = valid;
            tmsPath.ext = ext;
            tmsPath.parentFolder = parentFolder;
            return tmsPath;
        }

        public virtual String getFullPath()
        {
            // ext is compared against ".png" including the dot, so it is appended directly after
            // y.
            return FileIo.combinePath(parentFolder, "/" + zoom + "/" + x + "/" + y + ext);
        }

        public virtual String[] getFilePartsFromRight(String pathE, int count)
        {
            // count + 1 slots: names peeled from the right, then the directory left over in the
            // last slot.
            String[] result = new String[count + 1];
            String part = pathE;
            for (int i = 0; i < count; i++)
            {
                result[i] = FileIo.getFileFromPath(part);
                part = FileIo.getDirectoryFromPath(part);
            }
            result[count] = part;
            return result;
        }

        public virtual int getZoom()
        {
            return zoom;
        }

        public virtual int getX()
        {
            return x;
        }

        public virtual int getY()
        {
            return y;
        }

        public virtual bool isValid()
        {
            return valid;
        }
    }
}
