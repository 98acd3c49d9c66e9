
/*
 * Hands out one lazily created factory whose getParameters builds string-format defaults with
 * point simplifying on and the speed limit read from trk.error_speed.
 */
namespace shared.valderen.track
{
	
	/// <summary>
///  a place for setting track parameters
/// </summary>
	public class TrackParameterFactory : java.lang.ObjectJava
	{
			public const System.String PROPERTY_TRACK_ERR_SPEED = "trk.error_speed";
			public static TrackParameterFactory instance;

			public static TrackParameterFactory getInstance()
			{
					if (instance == null)
					{
						instance = new TrackParameterFactory();
					}
					return instance;
			}

	    	public virtual TrackParameters getParameters(bool dynamic, bool preview)
			{
				return getParameters().setDynamic(dynamic).setPreview(preview);
			}
			
			public virtual TrackParameters getParameters()
			{
				var result = new TrackParameters(false, TrackFormat.FORMAT_STRING, false).
					setSimplifyPoints(true);
				// If the property can't be read, the exception is swallowed and speedErr keeps the
				// default of 50 set by TrackParameters.
				try
				{
					result.setSpeedErr(global::valderen.util.LibMain.getContext().getPropertyManager().getPropertyInt(PROPERTY_TRACK_ERR_SPEED));
				}
				catch (System.Exception)
				{
				}
				return result;
			}
	}
}
