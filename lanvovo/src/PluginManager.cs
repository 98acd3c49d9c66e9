namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class PluginManager : IDisposable
	{
		public unsafe CPluginManager *					mNative;
		public bool										mFree;
		
		public unsafe PluginManager( CPluginManager * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe PluginManager( CPluginManager * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Owning managers run Module.ado, delete, and null the pointer; borrowed ones are left
		/// untouched.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				CPluginManager * n = mNative;
				if(n != null) {
					Module.ado(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
