namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class GpxTrackPointRaw : IDisposable
	{
		public unsafe CGpxTrackPointRaw *				mNative;
		public bool									mFree;
		
		public unsafe GpxTrackPointRaw( CGpxTrackPointRaw * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe GpxTrackPointRaw( CGpxTrackPointRaw * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Module.abi runs before delete, and only for an owned point. Nulling afterwards makes a
		/// second Dispose skip the native calls.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				CGpxTrackPointRaw * n = mNative;
				if(n != null) {
					Module.abi(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
