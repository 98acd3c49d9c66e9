namespace dradevex {
	//----------------------------------------------------------------------
	public unsafe class AltitudeProviderManager{
		/// <summary>
		/// The result of Module.bfi goes straight into Module.bfj, and nothing is kept on the
		/// managed side.
		/// </summary>
		public static void uninit() {Module.bfj(Module.bfi());} //unsafe
		/// <summary>
		/// Lets the altitude providers pick up newly downloaded tiles. The providers that read
		/// them were native and are not in the tree; no managed one keeps tiles, so nothing is
		/// cached here that would have to be dropped.
		/// </summary>
		public static void reset() {}
	}
}
