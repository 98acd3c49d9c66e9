namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class ScaleMapProviderCache : IDisposable
	{
		public unsafe CScaleMapProviderCache *		mNative;
		public bool									mFree;

		/// <summary>
		/// Allocates 20 bytes, runs Module.bfk on them and always marks the result as owned.
		/// </summary>
		public unsafe ScaleMapProviderCache(){
			mNative = (CScaleMapProviderCache *)Module.@new(20U);
			if(mNative != null) {
				mNative = Module.bfk(mNative);
			}
			mFree = true;
		}

		public unsafe ScaleMapProviderCache( CScaleMapProviderCache * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe ScaleMapProviderCache( CScaleMapProviderCache * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// No Module call precedes delete here; the pointer is nulled afterwards.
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
