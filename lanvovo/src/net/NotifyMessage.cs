namespace dradevex.net {
	using System;
	
	//----------------------------------------------------------------------
	public class NotifyMessage
	{
		public unsafe CNotifyMessage *				mNative;
		
		/// <summary>
		/// Allocates 44 bytes and runs Module.bat on them. If the allocation is null, bat is
		/// skipped and mNative stays null.
		/// </summary>
		public unsafe NotifyMessage(){
			mNative = (CNotifyMessage *)Module.@new(44U);
			if(mNative != null) {
				mNative = Module.bat(mNative);
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
