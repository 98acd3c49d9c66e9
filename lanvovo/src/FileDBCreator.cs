namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class FileDBCreator : IDisposable
	{
		public unsafe FileDB.CFileDBCreator *					mNative;
		public bool										mFree;
		
		public unsafe FileDBCreator( FileDB.CFileDBCreator * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe FileDBCreator( FileDB.CFileDBCreator * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Deletes directly, with no Module call first. A borrowed creator (free false) is neither
		/// deleted nor nulled.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				Module.delete(mNative);
				mNative = null;
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
