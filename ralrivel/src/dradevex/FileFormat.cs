namespace dradevex
{
	public class FileFormat
	{
		/// <summary>
		/// The track file formats TrackStorageFactory has a storage for.
		/// </summary>
		public enum eFileFormats
		{
			ovl,
			kml,
			gpx,
			csv,
			nmea,
		}
	}
}
