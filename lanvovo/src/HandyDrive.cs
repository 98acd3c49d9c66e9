namespace dradevex {
	using System;
	using System.Collections;
	using System.IO;
	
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
		/// The numbers are those of the system's drive types (System.IO.DriveType), so other
		/// kinds, such as fixed (3) or CD-ROM (5), come through unnamed. WindowsMobile marks a
		/// phone reached through its sync service instead of as a drive; none is found here.
		/// </summary>
		public enum DriveType {
			Removable = 2,
			Ramdisk = 6,
			WindowsMobile = 100
		}

		//--------------- managed drives ---------------------
		private string mDrive;
		private string mDesc;
		private DriveType mType;

		private HandyDrive( string drive, string desc, DriveType type ){
			mDrive = drive;
			mDesc = desc;
			mType = type;
		}

		/// <summary>
		/// The mounted drives, each with its root, kind and a description made of its label.
		/// </summary>
		public static ArrayList getDrives(){
			ArrayList ret = new ArrayList();
			foreach(DriveInfo info in DriveInfo.GetDrives()) {
				string label = "";
				try {
					if(info.IsReady) {
						label = info.VolumeLabel;
					}
				}
				catch(IOException) { }
				string desc = label == "" || label == info.Name ? info.Name : label + " (" + info.Name + ")";
				ret.Add(new HandyDrive(info.Name, desc, (DriveType)(int)info.DriveType));
			}
			return ret;
		}

		public string getDrive(){ return mDrive; }

		public string getDesc(){ return mDesc; }

		public DriveType getDriveType(){ return mType; }
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
