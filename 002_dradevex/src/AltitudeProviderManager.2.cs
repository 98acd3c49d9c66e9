namespace dradevex {
	//----------------------------------------------------------------------
	public unsafe class AltitudeProviderManager{
		/// <summary>
		/// The result of Module.bfi goes straight into Module.bfj, and nothing is kept on the
		/// managed side.
		/// </summary>
		public static void uninit() {Module.bfj(Module.bfi());} //unsafe
	}
}
