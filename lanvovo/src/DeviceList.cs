namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public partial class DeviceList : IDisposable
	{
		public unsafe DeviceList_t *				mNative;
		public bool									mFree;
		
		/// <summary>
		/// Builds an owned 88-byte native list through Module.aap. load(str) runs only after the
		/// list exists and ownership is set.
		/// </summary>
		public unsafe DeviceList( string str ){
			mNative = (DeviceList_t *)Module.@new(88U);
			if(mNative != null) {
				mNative = Module.aap(mNative);
			}
			mFree = true;
			load(str);
		}
		
		public unsafe DeviceList(){
			mNative = (DeviceList_t *)Module.@new(88U);
			if(mNative != null) {
				mNative = Module.aap(mNative);
			}
			mFree = true;
		}
		
		public unsafe DeviceList( DeviceList_t * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe DeviceList( DeviceList_t * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Module.aax runs before delete, and a non-owning list is never freed here.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				DeviceList_t * n = mNative;
				if(n != null) {
					Module.aax(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
