namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class ApemapRemote
	{
		/// <summary>
		/// Protected, so only this class and its subclasses reach the native object.
		/// </summary>
		protected unsafe CApemapRemote *					mNative;
		
		/// <summary>
		/// Allocates 80 bytes and runs Module.bff. A null allocation leaves mNative null.
		/// </summary>
		public unsafe ApemapRemote(){
			mNative = (CApemapRemote *)Module.@new(80U);
			if(mNative != null) {
				mNative = Module.bff(mNative);
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
