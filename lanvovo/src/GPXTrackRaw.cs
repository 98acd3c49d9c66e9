namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class GpxTrackRaw : IDisposable
	{
		public unsafe CGpxTrackRaw *				mNative;
		public bool									mFree;
		
		public unsafe GpxTrackRaw( CGpxTrackRaw * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe GpxTrackRaw( CGpxTrackRaw * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Module.abk runs before delete, and only for an owned track. The pointer is then nulled,
		/// so a repeat does nothing.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				CGpxTrackRaw * n = mNative;
				if(n != null) {
					Module.abk(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
