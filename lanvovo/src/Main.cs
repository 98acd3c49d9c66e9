namespace dradevex {
	//----------------------------------------------------------------------
	public unsafe class lanvovo{
		/// <summary>
		/// Module.bfo runs first, and its result is handed to Module.bfp.
		/// </summary>
		public static void uninit() {Module.bfp(Module.bfo());} //unsafe
		/// <summary>
		/// errNr is passed on unchanged.
		/// </summary>
		public static void simulateError( int errNr ){ Module.bfq( errNr ); } //unsafe
		public static void logCloseAllFiles() { Module.bfr(); } //unsafe
	}
	
	//----------------------------------------------------------------------
	public interface IProgressDlg
	{
		void show();
		
		void hide();
		
		void setTitel(string str);
		
		void setText1(string str);
		
		/// <summary>
		/// Current and maximum values arrive as separate ints, and this interface does no range
		/// check.
		/// </summary>
		void setProgress(int progress_value, int max_progress_value);
	}
	
	//----------------------------------------------------------------------
	public enum MapVendors {
		/// <summary>
		/// Each vendor has a fixed number, so reordering the members keeps the values.
		/// </summary>
		eVendorUnkown = 0,
		eVendorKompass = 1,
		eVendorAlpenverein = 2,
		eVendorSwissTopo = 3,
		eVendorApemap = 4,
		eVendorKuemmerly = 5,
		KOMPASS = eVendorKompass,
		ALPENVEREIN = eVendorAlpenverein
	};
	
	//----------------------------------------------------------------------
	public enum ePackageMode {
		MODE_FILE = 0,
		MODE_BLOCK = 1,
		MODE_PACKAGE = 2
	};
}
