namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class GpxTrackCollectionRaw : IDisposable
	{
		public unsafe CGpxTrackCollectionRaw *				mNative;
		public bool									mFree;
		
		public unsafe GpxTrackCollectionRaw( CGpxTrackCollectionRaw * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe GpxTrackCollectionRaw( CGpxTrackCollectionRaw * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// For an owned collection, Module.abn runs before delete. The pointer is then nulled, so a
		/// second Dispose skips both calls.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				CGpxTrackCollectionRaw * n = mNative;
				if(n != null) {
					Module.abn(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
