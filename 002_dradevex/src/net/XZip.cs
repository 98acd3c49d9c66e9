namespace dradevex.net {
	using System;
	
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
		
		/// <summary>
		/// Module.bfn runs before delete, for owned creators only.
		/// </summary>
		public virtual unsafe void Dispose(){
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
