/*
 * Builds and compares lists of files. The constructor walks each root URL through file connections
 * and turns every file into a FileListEntry; with OptionIncludeDirectories it does the same for
 * every folder below a root. Each entry is kept twice: in found order in mFileEntries, and by
 * relative name in mFileEntryHash. A list is written as text lines with store or toBytes and read
 * back with load or fromString. changedFiles matches two lists by relative name and returns the
 * entries of the first that are missing from the second or that FileListEntry.hasChanged judges
 * newer.
 */
namespace pelvabex.io {
	
	using java;
	using java.lang;
	using valderen.util;
	using pelvabex.util;
using shared.valderen.util;
using shared.valderen.io;

	public class FileList : java.lang.ObjectJava {
		/// <summary>
		/// A file whose own name (the last segment of its relative path) starts with this counts as
		/// deleted; isDeletedFile and the name helpers below use it.
		/// </summary>
		public const string DeletedFilePrefix = "--";
		public const int OptionNone = 0;
		public const int OptionIncludeDirectories = 1;
		/// <summary>
		/// Entries in the order they were found or added. mFileEntryHash indexes the same objects
		/// by relative name, and addFile(FileListEntry) keeps the two in step.
		/// </summary>
		public shared.valderen.util.VectorNS<FileListEntry> mFileEntries;
		public java.util.Hashtable<string, FileListEntry> mFileEntryHash;
		public int mOptions;
		/// <summary>
		/// Deepest folder level whose contents are listed. The -1 set in initMembers means no
		/// limit.
		/// </summary>
		public int mMaxSearchDepth;
		/// <summary>
		/// A found entry for which this gives null is left out; null keeps every entry.
		/// </summary>
		public shared.valderen.util.IFunction1<FileListEntry, object> mFilter;

  private void initMembers() {
    mFileEntries = new shared.valderen.util.VectorNS<FileListEntry>();
    mFileEntryHash = new java.util.Hashtable<string, FileListEntry>();
    mMaxSearchDepth = -1;
  }

		public FileList() {
		initMembers(); }

		public FileList( int maxSearchDepth, string[] rootUrls ) : this( maxSearchDepth, rootUrls, OptionNone ) {
		}
		
		/// <summary>
		/// Each root URL gets its own RelativPathCreator, so entries are named relative to the root
		/// they were found under. If several roots hold the same relative name, all of those
		/// entries stay in mFileEntries, but mFileEntryHash keeps only the last one found.
		/// </summary>
		public FileList( int maxSearchDepth, string[] rootUrls, int options, shared.valderen.util.IFunction1<FileListEntry, object> filter = null ) {
			initMembers();
			mFilter = filter;
			mOptions = options;
			int size = rootUrls.Length;
			mMaxSearchDepth = maxSearchDepth;
			for( int i=0; i<size; i++ ) {
				RelativPathCreator relPathCreator = new RelativPathCreator( rootUrls[i] );
				loadFolder( relPathCreator, relPathCreator.getRootPath(), 0 ); } }

		/// <summary>
		/// A hash over the names and sizes of all entries (and their modification times, with
		/// useLastModifiedTimestamps); it changes when a file is added, removed or changed.
		/// </summary>
		public virtual int getEntriesHash( bool useLastModifiedTimestamps ) {
			int hash = 1;
			for ( int i = 0; i < getFileCount(); i++ ) {
				FileListEntry fe = getFile( i );
				string name = fe.mRealtivFullFileName != null ? fe.mRealtivFullFileName : "";
				for ( int c = 0; c < name.Length; c++ ) {
					hash = 31 * hash + name[c];
				}
				hash = 31 * hash + (int) ( fe.mFileSize ^ ( fe.mFileSize >> 32 ) );
				if ( useLastModifiedTimestamps ) {
					hash = 31 * hash + (int) ( fe.mLastModified ^ ( fe.mLastModified >> 32 ) );
				}
			}
			return hash;
		}

		public virtual bool includeDirectories() {
			return ( mOptions & OptionIncludeDirectories ) == OptionIncludeDirectories; }

		public virtual int getFileCount() {
			return mFileEntries.size(); }

		public virtual FileListEntry getFile( int i ) {
			return mFileEntries.elementAt( i ); }

		public virtual FileListEntry getFile( FileListEntry fe ) {
			return mFileEntryHash.get( fe.mRealtivFullFileName ); }

		public virtual FileListEntry getFile( string relativFullFileName ) {
			return mFileEntryHash.get( relativFullFileName ); }

		/// <summary>
		/// The first entry, in list order, whose name ends in ending (case ignored), or null.
		/// </summary>
		public virtual FileListEntry findFirstFileEndingWith( string ending ) {
			foreach( FileListEntry fe in mFileEntries ) {
				if( fe.mFullFileName != null && fe.mFullFileName.EndsWith( ending, System.StringComparison.OrdinalIgnoreCase ) ) {
					return fe; } }
			return null; }

		/// <summary>
		/// The entries of these relative names, in their order; names not in the list are skipped.
		/// </summary>
		public virtual shared.valderen.util.VectorNS<FileListEntry> getFiles( shared.valderen.util.VectorNS<string> relativFullFileNames ) {
			shared.valderen.util.VectorNS<FileListEntry> ret = new shared.valderen.util.VectorNS<FileListEntry>();
			foreach( string name in relativFullFileNames ) {
				FileListEntry fe = getFile( name );
				if( fe != null ) {
					ret.addElement( fe ); } }
			return ret; }

		public virtual FileListEntry[] getEntriesSorted( OrderMode orderMode ) {
			IComparator comparator = orderMode.getComparator();
			mFileEntries.trimToSize();
			object[] arrayToBeSorted = mFileEntries.getAllElements();
			
			object[] arrayBuffer = new object[ arrayToBeSorted.Length ];
			MathUtil.mergeSort( arrayToBeSorted, arrayBuffer, 0, comparator );
			
			FileListEntry[] ret = new FileListEntry[ arrayToBeSorted.Length ];
			for( int i=0, n=ret.Length; i<n; i++ ) {
				ret[ i ] = ( FileListEntry )arrayBuffer[ i ]; }
			
			return ret; }

		/// <summary>
		/// Writes a header line, then one line per entry in list order, in the layout
		/// FileListEntry.store writes. Nothing is flushed here; toBytes flushes after the call.
		/// </summary>
		public virtual void store( java.io.Writer writer ) {
			int n = getFileCount();
			writer.write( "filelist\n\r" );
			for( int i=0; i<n; i++ ) {
				getFile( i ).store( writer ); } }

		public virtual byte[] toBytes() {
			java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
			java.io.Writer writer = new java.io.OutputStreamWriter( baos );
			store( writer );
			writer.flush();
			writer.close();
			return baos.toByteArray(); }

		/// <summary>
		/// Reads until readLine returns null. While i is still 0, lines starting with "filelist"
		/// are skipped without being counted, so a run of header lines at the top is dropped. Blank
		/// lines are not added but are counted, so a blank first line ends the header check. Every
		/// other line becomes an entry through addFile, so duplicate names follow addFile's rule.
		/// </summary>
		public virtual void load( BufferedReader2 rd ) {
			int i=0;
			while( true ) {
				string fileLine = rd.readLine();
				if( fileLine == null ) {
					return; }
				if( i == 0 ) {
					if( fileLine.StartsWith( "filelist" ) ) {
						continue; } }
				if( System.StringEx.trim( fileLine ).Length > 0 ) {
					this.addFile( new FileListEntry( fileLine ) ); }
				i++; } }

		public static FileList fromString( string data ) {
			byte[] b = System.StringEx.getBytes( data );
			java.io.ByteArrayInputStream bais = new java.io.ByteArrayInputStream( b );
			BufferedReader2 rr = new BufferedReader2( new java.io.InputStreamReader( bais ) );
			FileList fl = new FileList();
			fl.load( rr );
			return fl; }
	
		/// <summary>
		/// Walks filelist1 only, so entries that exist just in filelist2 never appear in the
		/// result. An entry missing from filelist2 is added. Otherwise mOther and mChangeInfo are
		/// set on filelist1's entry, which changes the input list, and the entry is added for
		/// CHANGE_THIS_IS_NEWER or CHANGE_NO_INFO. Example: sizes 10 and 12 with timestamps 2000
		/// and 1000 and timestamps on give CHANGE_THIS_IS_NEWER, so the entry is added. Equal sizes
		/// give CHANGE_NO_CHANGE, and the entry is skipped. The result holds the same entry
		/// objects.
		/// </summary>
		public static FileList changedFiles( bool debugOutput, bool useLastModifiedTimestamps, FileList filelist1, FileList filelist2 ) {
			FileList changedfl = new FileList();
			for( int i=0, size = filelist1.getFileCount(); i<size; i++ ) {
				FileListEntry fe1 = filelist1.getFile( i );
				FileListEntry fe2 = filelist2.getFile( fe1 );
				if( fe2 == null ) {
					changedfl.addFile( fe1 ); }
				else {
					fe1.mOther = fe2;
					int res = fe1.hasChanged( fe2, useLastModifiedTimestamps );
					if( debugOutput ) {
						System.SystemJava.out2.println( "change: " + res + " " + fe1 + " / " + fe2 ); }
					fe1.mChangeInfo = res;
					switch( res ) {
						case FileListEntry.CHANGE_NO_CHANGE:
							continue;
						case FileListEntry.CHANGE_OTHER_IS_NEWER:
							continue;
						case FileListEntry.CHANGE_THIS_IS_NEWER:
							changedfl.addFile( fe1 );
							break;
						case FileListEntry.CHANGE_NO_INFO:
							changedfl.addFile( fe1 ); //missing lastModified info, overwrite anyway
							continue; } } }
			return changedfl; }

		/// <summary>
		/// Hook checked for each directory before its children are listed. Returning false skips
		/// that folder's contents, but its own entry may already have been added.
		/// </summary>
		public virtual bool isFolderAllowed( string folder, int level ) {
			return true; }

		/// <summary>
		/// Level 0 is a root, and each recursion adds one. A path that doesn't exist is ignored; a
		/// null connection throws; in both cases the finally block closes any open connection. A
		/// folder below the root is added before the depth check. With mMaxSearchDepth 0, the
		/// root's direct files and folders are therefore listed, but nothing inside those folders.
		/// A root that is a plain file becomes a single entry.
		/// </summary>
		public virtual void loadFolder( RelativPathCreator relPathCreator, string folder, int level ) {
			javax.microedition.io.file.FileConnection fc = null;
			try {
			
			fc = ( javax.microedition.io.file.FileConnection )javax.microedition.io.Connector.open( folder, javax.microedition.io.Connector.READ );
			if( fc == null ) {
				throw new System.Exception( "Opening folder/file: \"" + folder + "\" failed!" ); }
			if( !fc.exists() ) {
				return; }
				if( fc.isDirectory() ) {
					if( level > 0 && includeDirectories() ) {
						addFile( relPathCreator, fc ); }
					if( mMaxSearchDepth >= 0 ) {
						if( level > mMaxSearchDepth ) {
							return; } }
					if( !isFolderAllowed( folder, level ) ) {
						return; }
					for( java.util.Enumeration<object> en = fc.list(); en.hasMoreElements(); ) {
						string next = ( string )en.nextElement();
						string newFolder = StringHelper.ensureSlashAtTheEnd( folder ) + next;
						loadFolder( relPathCreator, newFolder, level + 1 ); }
				} else {
					addFile( relPathCreator, fc ); } }
			finally {
				if( fc != null ) {
					fc.close(); } } }

		public virtual void addFile( RelativPathCreator relPathCreator, javax.microedition.io.file.FileConnection fc ) {
			FileListEntry fe = new FileListEntry( relPathCreator, fc );
			if( mFilter == null || mFilter.getValue( fe ) != null ) {
				addFile( fe ); } }

		/// <summary>
		/// Appends to the list and indexes the entry by relative name. A duplicate name leaves both
		/// entries in the list, while the hash keeps only the later one.
		/// </summary>
		public virtual void addFile( FileListEntry fe ) {
			mFileEntries.addElement( fe );
			mFileEntryHash.put( fe.mRealtivFullFileName, fe ); }

		public override string ToString() {
			StringBuffer sb = new StringBuffer();
			for( int i=0, size = getFileCount(); i<size; i++ ) {
				sb.append( getFile( i ) + "\n" ); }
			return sb.ToString(); }
	
		public class FileListEntry : java.lang.ObjectJava {
			/// <summary>
			/// When ts1 is later than ts2 by more than this, compareTimeStamps returns the raw
			/// difference. The field is static and settable, so any change applies to all entries.
			/// </summary>
			public static long MaxTimeOffsetMs = 39600000L; //11Std = 60L*60L*1000L*11L;
			public const int CHANGE_NO_CHANGE = 0,
					CHANGE_OTHER_IS_NEWER = 1,
					CHANGE_THIS_IS_NEWER = 2,
					CHANGE_NO_INFO = 3;
			public bool mInMemoryDeletionMarker;
			public string mRealtivFullFileName;
			public long mFileSize;
			public long mLastModified;
			public string mFullFileName;
			public bool mIsDirectory;
			public FileListEntry mOther;
			public int mChangeInfo;

			public virtual string getUrl() {
				return mFullFileName; }

			public FileListEntry( RelativPathCreator relPathCreator, javax.microedition.io.file.FileConnection fc ) {
				mIsDirectory = fc.isDirectory();
				if( !mIsDirectory ) {
					mFileSize = fc.fileSize(); }
				mLastModified = fc.lastModified();
				string path = StringHelper.ensureSlashAtTheEnd( fc.getPath() ) + fc.getName();
				if( !System.StringEx.startsWith( path, "/" ) ) {
					path = "/" + path; }
				mFullFileName = "file://" + path;
				mRealtivFullFileName = relPathCreator.getRelativePath( mFullFileName ); }

			public FileListEntry( string serializedString ) {
				fillFromString( serializedString ); }

			/// <summary>
			/// The entry of the file or folder at url, named relative to relPathCreator's root.
			/// </summary>
			public static FileListEntry fromUrl( RelativPathCreator relPathCreator, string url ) {
				javax.microedition.io.file.FileConnection fc = ( javax.microedition.io.file.FileConnection )javax.microedition.io.Connector.open( url, javax.microedition.io.Connector.READ );
				try {
					return new FileListEntry( relPathCreator, fc ); }
				finally {
					fc.close(); } }

			public virtual java.util.Date getChanged() {
				return new java.util.Date( mLastModified ); }
	
			/// <summary>
			/// Returns ts1 - ts2 when it exceeds MaxTimeOffsetMs. Otherwise only the positions
			/// within the hour are compared, so stamps a whole number of hours apart count as
			/// equal. Example: ts1 7200500 and ts2 500 differ by 7200000, which is under the limit,
			/// and both reduce to 500, giving 0. A negative difference never exceeds the limit, so
			/// it always takes the modulo path.
			/// </summary>
			public static long compareTimeStamps( long ts1, long ts2 ) {
				long diffMs = ts1 - ts2;
				if( diffMs > MaxTimeOffsetMs ) {
					return diffMs; }
				ts1 %= 3600000;
				ts2 %= 3600000;
				return ts1 - ts2; }

			/// <summary>
			/// True if markAsDeleted was called or the file name carries DeletedFilePrefix. store
			/// doesn't write the in-memory marker, so the marker is lost on a round trip.
			/// </summary>
			public virtual bool isDeletedFile() {
				if( mInMemoryDeletionMarker ) {
					return true; }
				string fileName = FileIo.getFileFromPath( mRealtivFullFileName );
				return fileName.StartsWith( DeletedFilePrefix ); }

			public virtual void markAsDeleted() {
				mInMemoryDeletionMarker = true; }
			
			/// <summary>
			/// The relative name of the entry this one was matched with on the other side
			/// (changedFiles sets it), else its own.
			/// </summary>
			public virtual string getOtherRelativFullFileName() {
				return mOther != null ? mOther.mRealtivFullFileName : mRealtivFullFileName; }

			public virtual string getFileName() {
				return FileIo.getFileFromPath( mRealtivFullFileName ); }
		
			/// <summary>
			/// Strips the prefix and rejoins the directory. "docs/--a.txt" gives docs and "a.txt"
			/// joined by FileIo.combinePath, and "--a.txt" alone gives "a.txt". A name without the
			/// prefix comes back unchanged.
			/// </summary>
			public virtual string getUndeletedFileName() {
				string fileName = FileIo.getFileFromPath( mRealtivFullFileName );
				string directory = FileIo.getDirectoryFromPath( mRealtivFullFileName );
				if( fileName.StartsWith( DeletedFilePrefix ) ) {
					string newFileName = fileName.Substring( DeletedFilePrefix.Length );
					if( directory == null || directory.Length == 0 ) {
						return newFileName; }
					return FileIo.combinePath( directory, newFileName ); }
				return mRealtivFullFileName; }
		
			/// <summary>
			/// "docs/a.txt" gives "--a.txt", or docs joined with "--a.txt" when withPath is set. A
			/// name that already has the prefix is returned as the whole relative path, even when
			/// withPath is false.
			/// </summary>
			public virtual string getDeletedFileName( bool withPath ) {
				string fileName = FileIo.getFileFromPath( mRealtivFullFileName );
				string directory = FileIo.getDirectoryFromPath( mRealtivFullFileName );
				if( fileName.StartsWith( DeletedFilePrefix ) ) {
					return mRealtivFullFileName; }
				if( withPath ) {
					return FileIo.combinePath( directory, DeletedFilePrefix + fileName ); }
				return DeletedFilePrefix + fileName; }
		
			/// <summary>
			/// Equal sizes end the check at once. Timestamps are looked at only when sizes differ,
			/// useTimeStamp is set and both stamps are nonzero, and then they are compared exactly.
			/// Example: sizes 5 and 7 with timestamps 0 and 900 give CHANGE_NO_INFO.
			/// </summary>
			public virtual int hasChanged( FileListEntry fe, bool useTimeStamp ) {
				//compare filesize
				if( mFileSize == fe.mFileSize ) {
					// the file size is the same, this indicates no change
					return CHANGE_NO_CHANGE; }
				if( useTimeStamp && mLastModified != 0 && fe.mLastModified != 0 ) {
					if( mLastModified == fe.mLastModified ) {
						return CHANGE_NO_CHANGE; }
					if( mLastModified < fe.mLastModified ) {
						return CHANGE_OTHER_IS_NEWER; }
					return CHANGE_THIS_IS_NEWER; }
				return CHANGE_NO_INFO; //no timestamps available
				}

			public virtual void store( java.io.Writer writer ) {
				writer.write( mRealtivFullFileName );
				writer.write( ';' );
				writer.write( Long.ToString( mFileSize ) );
				writer.write( ';' );
				writer.write( Long.ToString( mLastModified ) );
				writer.write( ';' );
				writer.write( mIsDirectory ? "d" : "f" );
				writer.write( "\n" ); } //dont flush, else the writer must be written every time the FileList is written!

			public virtual void fillFromString( string writtenString ) {
				// Fields are taken only when the split gives exactly four parts; anything else
				// leaves the entry unchanged. The directory flag is set only for exactly "d".
				string[] pair = StringHelper.split( writtenString, ';', 4 );
				if( pair.Length == 4 ) {
					mRealtivFullFileName = pair[ 0 ];
					mFileSize = Long.parseLong( pair[ 1 ] );
					mLastModified = Long.parseLong( pair[ 2 ] );
					mIsDirectory = pair[ 3 ].Equals( "d" ); } }

			public override string ToString() {
				StringBuffer sb = new StringBuffer();
				sb.append( mRealtivFullFileName );
				sb.append( " size: " ).append( Long.ToString( mFileSize ) );
				sb.append( " changed: " ).append( Long.ToString( mLastModified ) ).append( " " ).append( getChanged().ToString() );
				return sb.ToString(); } } }
}
