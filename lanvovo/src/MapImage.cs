namespace dradevex {
	using System;
	using System.Runtime.InteropServices;
	
	//----------------------------------------------------------------------
	public class MapInfoEx : IDisposable
	{
		/// <summary>
		/// The getters read this pointer with no null check, so they must not run after an owning
		/// Dispose. getVendor casts the int at offset 0, so an unlisted number becomes an unnamed
		/// MapVendors value.
		/// </summary>
		public unsafe MapInfoEx_t *				mNative;
		public bool								mFree;
		
		public unsafe MapInfoEx( MapInfoEx_t * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe MapInfoEx( MapInfoEx_t * native ){
			mNative = native;
			mFree = false;
		}
		
		public virtual unsafe void Dispose(){
			if(mFree) {
				MapInfoEx_t * n = mNative;
				if(n != null) {
					Module.adc(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- extracted methods ---------------------
		public unsafe MapVendors getVendor(){ return (MapVendors)(*((int *)mNative)); }
		
		/// <summary>
		/// Fixed byte offsets such as 180 must match the native MapInfoEx_t layout; changing that
		/// layout breaks every getter here.
		/// </summary>
		public unsafe int getMapVersion(){ return *(int *)((IntPtr)mNative + 180); }
		
		/// <summary>
		/// The top-left corner is the CCoordinate at offset 64, and the bottom-right corner is at
		/// 80, 16 bytes further on.
		/// </summary>
		public unsafe double getTopLeftLatitude(){ return Module.bez((CCoordinate *)((IntPtr)mNative + 64)); }
		
		public unsafe double getTopLeftLongitude(){ return Module.bfa((CCoordinate *)((IntPtr)mNative + 64)); }
		
		public unsafe double getBottomRightLatitude(){ return Module.bez((CCoordinate *)((IntPtr)mNative + 80)); }
		
		public unsafe double getBottomRightLongitude(){ return Module.bfa((CCoordinate *)((IntPtr)mNative + 80)); }
		
		/// <summary>
		/// The bottom-right pixel position is two ints at offsets 120 and 124.
		/// </summary>
		public unsafe int getBottomRightX(){ return *(int *)((IntPtr)mNative + 120); }
		
		public unsafe int getBottomRightY(){ return *(int *)((IntPtr)mNative + 124); }
		
		public unsafe double getWidthMeters(){ return Module.bfb(mNative); }
		
		public unsafe double getHeightMeters(){ return Module.bfc(mNative); }
		
		public unsafe int getScale(){ return Module.bfd(mNative); }
		
		/// <summary>
		/// Read straight from the int at offset 156, with no limit applied here.
		/// </summary>
		public unsafe int getMaxAllowedZoomLevels(){ return *(int *)((IntPtr)mNative + 156); }
		
		/// <summary>
		/// Byte 160 is read as a flag, where any nonzero value is true. It is marshalled back as a
		/// single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool isNet(){ return *((byte *)mNative + 160) != 0; }
		
		/// <summary>
		/// Byte 161 follows the same rule.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool isExportAllowed(){ return *((byte *)mNative + 161) != 0; }
		
		public unsafe double getPixel2MeterFactor(){ return Module.bfe(mNative); }
		
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
	
	//----------------------------------------------------------------------
	public class MapImageSplitter : IDisposable
	{
		public unsafe CMapImageSplitter *					mNative;
		public bool										mFree;
		
		public unsafe MapImageSplitter( CMapImageSplitter * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe MapImageSplitter( CMapImageSplitter * native ){
			mNative = native;
			mFree = false;
		}
		
		public virtual unsafe void Dispose(){
			if(mFree) {
				CMapImageSplitter * n = mNative;
				if(n != null) {
					Module.adh(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- extracted methods ---------------------
		public void dbgSetExternalEncryptMode( [MarshalAs(UnmanagedType.U1)] bool encrypt ){ 
		}

		/// <summary>
		/// The header of a map file. Reading the vendors' map headers was native code that is not
		/// in the tree, so this fails for every file; callers keep their defaults.
		/// </summary>
		public static MapInfoEx getMapInfoEx( string file ){
			throw new NotSupportedException("No reader for the map header of " + file);
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
