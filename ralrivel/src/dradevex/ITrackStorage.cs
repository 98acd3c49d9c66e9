using System;

namespace dradevex
{
	/// <summary>
	/// Reads and writes tracks in one file format; options such as "no heights" are set as
	/// properties before writing.
	/// </summary>
	public interface ITrackStorage
	{
		FileFormat.eFileFormats getFormat();
		void writeTrack(Track trk, String filename);
		void readTrack(String filename, Track dstTrack);
		void setProperty(TrackStoragePropertyName param, String value);
		String getProperty(TrackStoragePropertyName param);
	}
}
