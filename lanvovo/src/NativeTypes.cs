namespace dradevex {
	// Opaque declarations of the native types that the built wrappers point at. Their layouts
	// belonged to the native half of the mixed-mode image, which is not in the tree; the managed
	// members of these wrappers never create one, so only the names are needed.
	public struct CCoordinate {}
	public struct CGeogridInstall {}
	public struct CLicenseKey {}
	public struct CMapImageSplitter {}
	public struct CProperties {}
	public struct CTempFolder {}
	public struct CTileViewNative {}
	public struct CUnzipArchiveTemp {}
	public struct CXZipCreator {}
	public struct GeogridInstallation_t {}
	public struct HandyDrive_t {}
	public struct MapInfoEx_t {}

	namespace FileDB {
		public struct CFileDBCreator {}
	}
}
