namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class ScaleStep : IDisposable
	{
		public unsafe CScaleStep *						mNative;
		public bool										mFree;
		
		public unsafe ScaleStep( CScaleStep * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe ScaleStep( CScaleStep * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Module.ada runs before delete, and only when owned. Nulling afterwards makes a repeated
		/// Dispose skip the native calls.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				CScaleStep * n = mNative;
				if(n != null) {
					Module.ada(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
