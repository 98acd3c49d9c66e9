namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class ProgressDlg : IDisposable
	{
		/// <summary>
		/// Owned only when mFree is true; otherwise Dispose leaves this pointer as it is.
		/// </summary>
		public unsafe CProgressDlg *		mNative;
		public bool							mFree;

    //---------------------------
	public unsafe ProgressDlg(CProgressDlg * native, bool free){
		mNative = native;
		mFree = free;
	}
	
	public unsafe ProgressDlg(CProgressDlg * native){
		mNative = native;
		mFree = false;
	}
	
	/// <summary>
	/// Owning wrappers call Module.bfl, delete the native dialog, then null the pointer, so a
	/// repeated Dispose does nothing.
	/// </summary>
	public virtual unsafe void Dispose(){
		if(mFree) {
			CProgressDlg * n = mNative;
			if(n != null) {
				Module.bfl(n);
				Module.delete(n);
			}
			mNative = null;
		}
	}
	
    //----------------------------------------------------------------------
    public IProgressDlg mProgressDlg;

    public void setCallback(IProgressDlg dlg)
    {
    }
    //----------------------------------------------------------------------
    private static ProgressDlg mInstance = null;
		
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
