namespace dradevex.net {
	using System;
	using System.IO;
	using System.IO.Compression;
	
	//----------------------------------------------------------------------
	public class XZip
	{
		/// <summary>
		/// Set from outside; a new XZip starts with it null, and dispose then does nothing.
		/// </summary>
		public unsafe CUnzipArchiveTemp *					mNative;
		
		//---------------------------
		public unsafe void dispose(){ 
			// There is no ownership flag, so any non-null pointer gets Module.bfm and delete. Call
			// this only on an archive this wrapper owns.
			CUnzipArchiveTemp * n = mNative;
			if( n != null ) { 
				Module.bfm(n);
				Module.delete(n); 
			}
			mNative = null;
		}

		/// <summary>
		/// Zips the folder with everything below it into dst_file, entries named by their path
		/// inside the folder.
		/// </summary>
		public static void zipDirectory( string src_dir, string dst_file ){
			ZipFile.CreateFromDirectory(src_dir, dst_file);
			Module.log("XZip: " + src_dir + " zipped to " + dst_file);
		}
		//--------------- standard ---------------------
		public void __dtor(){ GC.SuppressFinalize(this); } // destructor
	}
	
	//----------------------------------------------------------------------
	public class XZipCreator : IDisposable
	{
		public unsafe CXZipCreator *					mNative;
		public bool									mFree;
		
		public unsafe XZipCreator( CXZipCreator * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe XZipCreator( CXZipCreator * native ){
			mNative = native;
			mFree = false;
		}

		//--------------- managed archive ---------------------
		private ZipArchive mArchive;

		/// <summary>
		/// Starts a new zip file, replacing one of that name; Dispose finishes it.
		/// </summary>
		public XZipCreator( string dst_file ){
			mArchive = new ZipArchive(new FileStream(dst_file, FileMode.Create), ZipArchiveMode.Create);
		}

		/// <summary>
		/// Reads the file at once into the entry, so the file may be overwritten right after.
		/// </summary>
		public void addFile( string src_file, string entry_name ){
			mArchive.CreateEntryFromFile(src_file, entry_name);
		}
		
		/// <summary>
		/// The managed archive is finished and closed first. Module.bfn runs before delete, for
		/// owned creators only.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mArchive != null) {
				mArchive.Dispose();
				mArchive = null;
			}
			if(mFree) {
				CXZipCreator * n = mNative;
				if(n != null) {
					Module.bfn(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
	
}
