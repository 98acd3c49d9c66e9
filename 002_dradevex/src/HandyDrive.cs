namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public partial class HandyDrive : IDisposable
	{
		public unsafe HandyDrive_t *						mNative;
		public bool										mFree;
		
		public unsafe HandyDrive( HandyDrive_t * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe HandyDrive( HandyDrive_t * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Owning wrappers call Module.adx, delete the drive and null the pointer; borrowed ones
		/// keep it.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				HandyDrive_t * n = mNative;
				if(n != null) {
					Module.adx(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		
		//---------------------------
		public override string ToString() { return getDesc(); }
		
		/// <summary>
		/// Only these two values are named; other numbers cast to DriveType stay unnamed.
		/// </summary>
		public enum DriveType {
			Removeable = 2,
			Ramdisk = 6
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
