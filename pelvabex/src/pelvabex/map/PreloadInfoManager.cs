/*
 * Keeps one process-wide list of map preload entries and mirrors it in a text file. The first
 * setup or getInstance call builds the instance, and its constructor fills the list from the file
 * through PreloadInfoReader. addPreloadInfo and removePreloadInfo change the list in memory and
 * then call saveInfoInTxtFile, which writes it out through PreloadInfoWriter. Each line holds a
 * map name, a top-left coordinate and an error flag, separated by commas, and the line order
 * follows the list order. Read and write failures are logged and not thrown, so after a failed
 * save the list and the file can differ.
 */
using System;
using platform.map;
using shared.valderen.io;
using java.io;
using java.lang;
using shared.valderen.util;
using pelvabex.location;
using shared.valderen.location;

namespace pelvabex.map
{
    /// <summary>
    /// Process-wide list of preload entries kept in a text file with one line per entry. Each add
    /// or remove rewrites the whole file.
    /// </summary>
    public class PreloadInfoManager : java.lang.ObjectJava
    {
        /// <summary>
        /// Only setup assigns this, and only while it is still null, so the instance is built once
        /// per process.
        /// </summary>
        public static PreloadInfoManager mInstance = null;
        /// <summary>
        /// Entries in insertion order. The reader appends to this list through its back reference,
        /// and the writer walks it by index, so the file keeps the list order.
        /// </summary>
        public VectorNS<PreloadInfo> mPreloadInfos;
        /// <summary>
        /// Set once in the constructor and used for both reading and writing.
        /// </summary>
        public String mFilename;

        /// <summary>
        /// One entry: the map name, its bounding box and an error flag. serializeToString writes
        /// "name,topLeft,isError".
        /// </summary>
        public class PreloadInfo : java.lang.ObjectJava
        {
            /// <summary>
            /// Not part of the saved line and not set by the constructor, so an entry read from the
            /// file has this as null until setMap is called.
            /// </summary>
            public Map mMap;
            public String mMapName;
            public BoundingBox mBoundingBox;
            public bool mIsError;

            /// <summary>
            /// Only the name, the box and the flag are passed in. The map reference is attached
            /// later through setMap.
            /// </summary>
            public PreloadInfo(String mapName, BoundingBox boundingBox, bool isError)
            {
                mMapName = mapName;
                mBoundingBox = boundingBox;
                mIsError = isError;
            }

            /// <summary>
            /// Builds one line as "name,topLeft,flag". Only the top-left corner of the box is
            /// written. Because the reader splits on commas, the map name must not contain a comma,
            /// or every later field shifts by one.
            /// </summary>
            public virtual String serializeToString()
            {
                StringBuffer sb = new StringBuffer();
                sb.append(mMapName + ",");
                sb.append(CoordinateUtil.ToString(mBoundingBox.getTopLeft()) + ",");
                sb.append(mIsError);
                return sb.ToString();
            }
            public virtual Map getMap()
            {
                return mMap;
            }
            public virtual void setMap(Map map)
            {
                mMap = map;
            }
            public virtual BoundingBox getBoundingBox()
            {
                return mBoundingBox;
            }
            public virtual String getMapName()
            {
                return mMapName;
            }
            public virtual void setBoundingBox(BoundingBox boundingBox)
            {
                mBoundingBox = boundingBox;
            }
            public virtual bool getIsError()
            {
                return mIsError;
            }
            public virtual void setIsError(bool isError)
            {
                mIsError = isError;
            }

        }
        
        /// <summary>
        /// Loads the file during construction, so the list already holds the saved entries before
        /// it is returned.
        /// </summary>
        internal PreloadInfoManager(String storageFileName)
        {
            // The list must exist before getInfoFromTxtFile runs, because the reader adds entries
            // to it through the back reference.
            mPreloadInfos = new VectorNS<PreloadInfo>();
            mFilename = storageFileName;
            // Runs inside the constructor, so a file that fails to load still gives a usable
            // manager, holding whatever lines were read.
            getInfoFromTxtFile();
        }

        /// <summary>
        /// The file name only takes effect on the first call. Later calls keep the existing
        /// instance whatever name they pass.
        /// </summary>
        public static void setup(String storageFileName)
        {
            if (mInstance == null)
            {
                mInstance = new PreloadInfoManager(storageFileName);
            }
        }
        public static PreloadInfoManager getInstance(String storageFileName)
        {
            setup(storageFileName);
            return mInstance;
        }
        /// <summary>
        /// Hands out the live list behind a read-only interface. Callers see later changes but can
        /// only make them through addPreloadInfo and removePreloadInfo.
        /// </summary>
        public virtual shared.valderen.util.IVectorNsRead<PreloadInfo> getPreloadInfos()
        {
            return mPreloadInfos;
        }
        public virtual void addPreloadInfo(PreloadInfo info)
        {
            mPreloadInfos.addElement(info);
            // Saves after every change. A write failure is logged and the change stays in memory.
            saveInfoInTxtFile();
        }
        public virtual void removePreloadInfo(PreloadInfo info)
        {
            // The file is rewritten after every removal call, whatever its result.
            mPreloadInfos.removeElement(info);
            saveInfoInTxtFile();
        }

        public virtual void getInfoFromTxtFile()
        {
            try
            {
                // PreloadInfoReader.process reads the entries. Exceptions are
                // logged, and any lines read before the failure stay in the list.
                new PreloadInfoReader(mFilename, pelvabex.io.FileIo.MODE_READ, this).process();
            }
            catch (System.Exception ex)
            {
                Log.println(ExceptionEx.getMessage(ex));
            }
        }

        public class PreloadInfoReader : pelvabex.io.FileIo
        {
            /// <summary>
            /// Back reference to the owning manager, whose list receives each parsed entry.
            /// </summary>
            private PreloadInfoManager This_xx_PreloadInfoManager_0;

            public PreloadInfoReader(String p0, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            /// <summary>
            /// Used by getInfoFromTxtFile with the file name and the read mode.
            /// </summary>
            public PreloadInfoReader(String p0, int p1, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0, p1)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public PreloadInfoReader(String p0, int p1, int p2, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0, p1, p2)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public PreloadInfoReader(String p0, int p1, Object p2, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0, p1, p2)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            /// <summary>
            /// Reads comma-separated lines until end of stream and appends each entry to the
            /// manager's list.
            /// </summary>
            public override void process(InputStream istream, OutputStream os, Object context)
            {
                // Set only by the end-of-stream branch. That branch also breaks out of the loop,
                // so the loop condition is never what stops it.
                bool isQuitRead = false;
                VectorNS<PreloadInfo> infos = new VectorNS<PreloadInfo>();

                BufferedReader2 csvReader = null;
                csvReader = new BufferedReader2(istream);
                while (!isQuitRead)
                {
                    String line = csvReader.readLine();
                    if (line == null)
                    {
                        // The reader is closed only at end of stream. An exception thrown while
                        // parsing a line leaves this step out and goes to the caller's catch.
                        csvReader.close();
                        isQuitRead = true;
                        break;
                    }
                    // Whitespace around the line is removed before the split, so it does not end
                    // up inside the first or the last field.
                    line = System.StringEx.trim(line);
                    String[] infoInString = System.StringEx.split(line, ",");
                    // Each line needs at least three fields. A shorter line, such as an empty one,
                    // throws and ends the load.
                    String mapName = infoInString[0];
                    String topLeftCoordinateInString = infoInString[1];
                    // The flag is true only for the exact lowercase text "true". Any other text,
                    // including "True" or "false", gives false.
                    String isErrorInString = infoInString[2];
                    // Prints each map name to the console as it is read.
                    System.SystemJava.out2.println(mapName);

                    PreloadInfo preloadInfo = new PreloadInfo(mapName,
                        new BoundingBox(10d, 10d, 40d, 40d), "true".Equals(isErrorInString));
                    // Appends straight to the manager's list, so loaded entries come after any
                    // entries already there and keep the file's line order.
                    This_xx_PreloadInfoManager_0.mPreloadInfos.addElement(preloadInfo);
                }
            }

        }
        /// <summary>
        /// Opens the file in write mode and replaces its contents with the whole current list.
        /// </summary>
        public virtual void saveInfoInTxtFile()
        {
            try
            {
                // PreloadInfoWriter writes every entry and then closes the
                // stream.
                new PreloadInfoWriter(mFilename, pelvabex.io.FileIo.MODE_WRITE, this).process();
            }
            catch (System.Exception ex)
            {
                // Only the exception message is logged. The caller gets no sign that the save
                // failed, and the list keeps the change.
                Log.println(ExceptionEx.getMessage(ex));
            }
        }

        /// <summary>
        /// Reads the same comma-separated format as PreloadInfoReader and appends to the manager's
        /// list in the same way.
        /// </summary>
        public class FileIo__2 : pelvabex.io.FileIo
        {
            private PreloadInfoManager This_xx_PreloadInfoManager_0;

            public FileIo__2(String p0, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public FileIo__2(String p0, int p1, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0, p1)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public FileIo__2(String p0, int p1, int p2, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0, p1, p2)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public FileIo__2(String p0, int p1, Object p2, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0, p1, p2)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            /// <summary>
            /// Same steps as PreloadInfoReader.process: one entry per line until readLine returns
            /// null, then the reader is closed.
            /// </summary>
            public override void process(InputStream istream, OutputStream os, Object context)
            {
                bool isQuitRead = false;
                VectorNS<PreloadInfo> infos = new VectorNS<PreloadInfo>();

                BufferedReader2 csvReader = null;
                csvReader = new BufferedReader2(istream);
                while (!isQuitRead)
                {
                    String line = csvReader.readLine();
                    if (line == null)
                    {
                        csvReader.close();
                        isQuitRead = true;
                        break;
                    }
                    line = System.StringEx.trim(line);
                    String[] infoInString = System.StringEx.split(line, ",");
                    String mapName = infoInString[0];
                    String topLeftCoordinateInString = infoInString[1];
                    String isErrorInString = infoInString[2];
                    System.SystemJava.out2.println(mapName);

                    PreloadInfo preloadInfo = new PreloadInfo(mapName,
                        new BoundingBox(10d, 10d, 40d, 40d), "true".Equals(isErrorInString));
                    This_xx_PreloadInfoManager_0.mPreloadInfos.addElement(preloadInfo);
                }
            }

        }

        /// <summary>
        /// Writes the manager's list to the output stream that the FileIo base supplies for the
        /// opened file.
        /// </summary>
        public class PreloadInfoWriter : pelvabex.io.FileIo
        {
            private PreloadInfoManager This_xx_PreloadInfoManager_0;

            public PreloadInfoWriter(String p0, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public PreloadInfoWriter(String p0, int p1, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0, p1)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public PreloadInfoWriter(String p0, int p1, int p2, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0, p1, p2)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public PreloadInfoWriter(String p0, int p1, Object p2, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0, p1, p2)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public override void process(InputStream istream, OutputStream os, Object context)
            {
                // Writes one serialized line per entry in list order. Reading it back gives the
                // same names and flags but not the boxes.
                java.io.PrintStream outStream = new java.io.PrintStream(os);
                // The size is read once, before the loop, so the list must not change while the
                // file is being written.
                int size = This_xx_PreloadInfoManager_0.mPreloadInfos.size();
                for (int i = 0; i < size; i++)
                {
                    PreloadInfo info = This_xx_PreloadInfoManager_0.mPreloadInfos.elementAt(i);
                    // Each entry goes through serializeToString, so the file format is set there
                    // and not here.
                    outStream.append(info.serializeToString());
                    // Puts each entry on its own line, which matches the reader's one entry per
                    // readLine.
                    outStream.println();
                }
                // Flushes before closing, so the buffered text reaches the file before the stream
                // is released.
                outStream.flush();
                // Closing the PrintStream also closes the underlying stream os.
                outStream.close();
            }

        }

        /// <summary>
        /// Writes the same one-line-per-entry format as PreloadInfoWriter, reading the list size
        /// once and then walking it by index.
        /// </summary>
        public class FileIo__4 : pelvabex.io.FileIo
        {
            private PreloadInfoManager This_xx_PreloadInfoManager_0;

            public FileIo__4(String p0, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public FileIo__4(String p0, int p1, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0, p1)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public FileIo__4(String p0, int p1, int p2, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0, p1, p2)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public FileIo__4(String p0, int p1, Object p2, PreloadInfoManager This_xx_PreloadInfoManager_0) : base(p0, p1, p2)
            {
                this.This_xx_PreloadInfoManager_0 = This_xx_PreloadInfoManager_0;

            }

            public override void process(InputStream istream, OutputStream os, Object context)
            {
                java.io.PrintStream outStream = new java.io.PrintStream(os);
                int size = This_xx_PreloadInfoManager_0.mPreloadInfos.size();
                for (int i = 0; i < size; i++)
                {
                    PreloadInfo info = This_xx_PreloadInfoManager_0.mPreloadInfos.elementAt(i);
                    outStream.append(info.serializeToString());
                    outStream.println();
                }
                outStream.flush();
                // Closing here also closes the output stream passed in, as in PreloadInfoWriter.
                outStream.close();
            }

        }
    }
}
