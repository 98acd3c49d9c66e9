namespace dradevex
{
	/// <summary>
	/// One point of a GPX file as written there: the texts of its attributes and elements, null
	/// where the file has none.
	/// </summary>
	public class GpxTrackPointRawNew
	{
		public string LatStr { get; set; }
		public string LonStr { get; set; }
		public string AltStr { get; set; }
		public string TimeStr { get; set; }
		/// <summary>
		/// Heart rate, from the point's extensions (e.g. Garmin's TrackPointExtension hr).
		/// </summary>
		public string HrStr { get; set; }
		public string NameStr { get; set; }
		public string CmtStr { get; set; }
		public string SymStr { get; set; }
	}
}
