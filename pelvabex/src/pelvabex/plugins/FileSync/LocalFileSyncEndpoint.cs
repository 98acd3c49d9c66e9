/*
 * Local endpoint that maps relative sync paths onto files below mBasePath, building each absolute
 * path with CreateFullPath. CreateFullPath rejects any path that contains a ".." segment. A
 * deletion is recorded by renaming the file with a "--" prefix. putFile writes through
 * TimestampedFileWriter, which copies the incoming stream and then applies the given modification
 * time.
 */
using System;
using java.io;
using java.lang;
using shared.valderen.io;
using shared.valderen.util;
using pelvabex.io;

namespace pelvabex.plugins.FileSync
{
    public class LocalFileSyncEndpoint : ObjectJava, IFileSyncEndpoint
	{
		public String mBasePath;

		public LocalFileSyncEndpoint(String localBasePath)
		{
			mBasePath = localBasePath;
		}


		public virtual String getName()
		{
			return "Lokal(" + FileIo.getFileFromPath(mBasePath) + ")";
		}

		public virtual void isAlive()
		{
		}

		public virtual InputStreamContainer getFile(String relativFilename)
		{
			return FileIo.getFile(CreateFullPath(relativFilename));
		}

		public virtual bool supportsLastModifiedTime()
		{
			return FileIo.supportsLastModifiedTime();
		}

		public virtual void putFile(InputStream istream, String relativFilename, long lastModifiedTime)
		{
			// Parent directories are only created when a '/' appears after the first character. A
			// top-level name needs none.
			if (relativFilename.IndexOf('/') > 0)
				FileIo.createDirectoryRecursive(CreateFullPath(FileIo.getDirectoryFromPath(relativFilename)));

			new TimestampedFileWriter(CreateFullPath(relativFilename), FileIo.MODE_WRITE, lastModifiedTime, istream).process();
		}

		public virtual void renameFile(String relativFilename, String newFilename)
		{
			// rename receives only the new name. The full target path is built just to remove an
			// existing file of that name first.
			String old = (CreateFullPath(relativFilename)).Replace('\\', '/');
			String neu = FileIo.combinePath(FileIo.getDirectoryFromPath(old), newFilename);
			if (FileIo.exists(neu))
				FileIo.delete(neu);

			FileIo.rename(old, newFilename);
		}
		public virtual void markAsDeleted(String relativFilename)
		{
			String name = FileIo.getFileFromPath(relativFilename);
			// Names that already start with "--" are left as they are, so marking twice does not
			// add a second prefix.
			if (!name.StartsWith("--"))
			{
				renameFile(relativFilename, "--"+name);
			}
		}
		
		public virtual void deleteFile(String relativFilename)
		{
			String full = (CreateFullPath(relativFilename)).Replace('\\', '/');
			
			if (FileIo.exists(full))
				FileIo.delete(full);
		}

		public virtual FileList getFileList(String folder, int maxDepth)
		{
			return new FileList(maxDepth, new String[] { CreateFullPath(folder) });
		}

		public virtual String getBasePath()
		{
			return mBasePath;
		}

		/// <summary>
		/// Splits on both kinds of slash, so "a\..\b" is rejected just like "a/../b", while "a/..b"
		/// passes. A null argument skips the check and yields the base path with a trailing slash.
		/// </summary>
		public virtual String CreateFullPath(String folderOrFile)
		{
			if (folderOrFile != null && containsParentSegment(folderOrFile))
				throw new IOException("Invalid path: " + folderOrFile);
			return StringHelper.ensureSlashAtTheEnd(getBasePath()) + folderOrFile;
		}

		private static bool containsParentSegment(String path)
		{
			String[] segments = path.Split('/', '\\');
			foreach (String segment in segments)
			{
				if (segment == "..")
					return true;
			}
			return false;
		}

		public class TimestampedFileWriter : FileIo
		{
			private long mLastModifiedTime;
			private InputStream mSource;

			public TimestampedFileWriter(String path, int mode, long lastModifiedTime, InputStream istream) : base(path, mode)
			{
				mLastModifiedTime = lastModifiedTime;
				mSource = istream;
			}

			/// <summary>
			/// The supplied istr is ignored. The content comes from the stream given to the
			/// constructor.
			/// </summary>
			public override void process(InputStream istr, OutputStream ostream, object context)
			{
				FileIo.copyStreamContent(mSource, ostream);
			}

			public override void beforeCloseConnection(javax.microedition.io.file.FileConnection fc)
			{
				// Set after the content is written and the stream closed; a time of 0 or less
				// keeps the time the write gives the file.
				if (mLastModifiedTime > 0L)
					fc.setLastModified(mLastModifiedTime);
			}
		}
    }
}
