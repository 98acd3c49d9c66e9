namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class LicenseKey : IDisposable
	{
		public unsafe CLicenseKey *							mNative;
		public bool											mFree;
		
		public unsafe LicenseKey( CLicenseKey * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe LicenseKey( CLicenseKey * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Deletes directly, with no Module call first. A non-owning key keeps its pointer.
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
