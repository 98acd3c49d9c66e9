namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class Vendor : IDisposable
	{
		public unsafe Manufacturer_t *		mNative;
		public bool						mFree;
		
		public unsafe Vendor( Manufacturer_t * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe Vendor( Manufacturer_t * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Only an owning wrapper calls Module.aav, deletes the Manufacturer_t and nulls the
		/// pointer. Borrowed pointers are left as they are.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				Manufacturer_t * n = mNative;
				if(n != null) {
					Module.aav(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
