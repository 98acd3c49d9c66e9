namespace dradevex {
	using System;
	using System.IO;
	
	//----------------------------------------------------------------------
	public class TempFolder : IDisposable
	{
		/// <summary>
		/// Native object behind this wrapper; when mFree is false, Dispose leaves it set.
		/// </summary>
		public unsafe CTempFolder *						mNative;
		public bool										mFree;
		
		public unsafe TempFolder( CTempFolder * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe TempFolder( CTempFolder * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Only an owning wrapper calls Module.bfg and then delete. It nulls the pointer
		/// afterwards, so a second Dispose skips both calls.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				CTempFolder * n = mNative;
				if(n != null) {
					Module.bfg(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}

		/// <summary>
		/// The library's folder for temporary files, created when missing.
		/// </summary>
		public static string getTempFolder(){
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lanvovo")).FullName;
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
	//----------------------------------------------------------------------
	public class StringEx
	{
		/// <summary>
		/// Splits at every occurrence of the separator text (not a pattern); empty parts stay.
		/// </summary>
		public static string[] split( string str, string separator ){
			return str.Split(new string[] { separator }, StringSplitOptions.None);
		}
	}
	//----------------------------------------------------------------------
	
	//----------------------------------------------------------------------
	namespace net {
	public enum NotifyReasons_t {
		REASON_UNKOWN = 0,
		REASON_ANY,
		CHANGE_BEGIN,
		CHANGE_END,
		PROGRESS,
		AUDIOPLAYER
	};
	
	/// <summary>
	/// The explicit numbers are listed out of order: PROGRESS_START is 5, CHANGE 6 and END 7. The
	/// first five members count 0 to 4.
	/// </summary>
	public enum NotifySubReasons_t {
		SUB_REASON_UNKOWN = 0,
		SUB_REASON_ANY,
		INSERT_NOTEPROVIDER,
		DELETE_NOTEPROVIDER,
		CHANGE_PROPERTY,
		PROGRESS_END = 7,
		PROGRESS_CHANGE = 6,
		PROGRESS_START = 5,
		PROGRESS_SET_TITEL = 8,
		PROGRESS_SET_TEXT = 9,
		AUDIOPLAYER_POS_CHANGED = 10
	};
	}
	//----------------------------------------------------------------------
}
