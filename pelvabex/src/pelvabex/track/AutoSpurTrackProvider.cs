/*
 * Builds a track with autosave switched off, capped at the configured point count. It returns null
 * when the length or mode property is zero, or when anything in the method throws. The mode value
 * only decides whether a track is made at all.
 */
using java.lang;
using shared.valderen.track;
using valderen.util;
using pelvabex.util;
namespace pelvabex.track
{
	/// <summary>
	/// This class provides automatically generated tracks for track support at pelvabex
	/// </summary>
	public class AutoSpurTrackProvider : java.lang.ObjectJava
	{
		public const System.String PROPERTY_AUTO_TRACK_LENGTH_POINTS = "auto track length";
		public const System.String PROPERTY_AUTO_TRACK_MODE = "auto track mode";
		
		public const int PROPERTY_AUTO_TRACK_MODE_NOT_WHEN_TRACK = 1;
		public const int PROPERTY_AUTO_TRACK_MODE_ALWAYS = 2;
		
		public static Track getAutoSpurTrack()
		{
			try
			{
				int len = PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_AUTO_TRACK_LENGTH_POINTS);
				int mode = PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_AUTO_TRACK_MODE);
				if (len == 0 || mode == 0)
				{
					return null; // switch off
				}
				Track ret = new Track(TrackParameterFactory.getInstance().getParameters(true, false), (string)null);
				ret.enabledAutoSave(false);
                // A negative length passes the zero test but skips the cap, so -5 yields an
                // uncapped track.
                if (len >= 1)
                { 
                    ret.setMaxPoints(len);
                }
				return ret;
			}
			catch (System.Exception)
			{
				return null;
			}
		}
	}
}
