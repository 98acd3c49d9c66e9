namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class PixelFactorNet
	{
		/// <summary>
		/// Plain managed value with no native pointer.
		/// </summary>
		public double Pixel2MeterFactor;
	}
	//----------------------------------------------------------------------
	public class WorldCoordinate
	{
		public double Latitude;
		
		public double Longitude;
		
		/// <summary>
		/// Stored as given, with no range check on either value.
		/// </summary>
		public WorldCoordinate( double lat, double lon ){
			Latitude = lat;
			Longitude = lon;
		}
		/// <summary>
		/// Defaults to latitude 0.0, longitude 0.0.
		/// </summary>
		public WorldCoordinate(){ Latitude = 0.0; Longitude = 0.0;
		}

		public static explicit operator WorldCoordinate( Coordinate c ){
			return new WorldCoordinate(c.getLatitude(), c.getLongitude());
		}
	}
	//----------------------------------------------------------------------
	public class TileViewNative : IDisposable
	{
		public unsafe CTileViewNative *							mNative;
		public bool											mFree;
		
		public unsafe TileViewNative( CTileViewNative * native, bool free ){
			mNative = native;
			mFree = free;
		}
		
		public unsafe TileViewNative( CTileViewNative * native ){
			mNative = native;
			mFree = false;
		}
		
		/// <summary>
		/// Module.afv runs before delete, for owned views only. The pointer is then nulled, so a
		/// repeat does nothing.
		/// </summary>
		public virtual unsafe void Dispose(){
			if(mFree) {
				CTileViewNative * n = mNative;
				if(n != null) {
					Module.afv(n);
					Module.delete(n);
				}
				mNative = null;
			}
		}
		//--------------- standard ---------------------
		public void __dtor() { GC.SuppressFinalize(this); } // destructor
	}
}
