namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class Properties : IDisposable
	{
		public unsafe CProperties *				mNative;
		public bool								mFree;
		
		public unsafe Properties( CProperties * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe Properties( CProperties * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Only when owning: Module.agc runs before delete, and the nulled pointer makes a repeated
		/// Dispose skip both calls.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				CProperties * n = mNative;
				if(n != null) {
					Module.agc(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
