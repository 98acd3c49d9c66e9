namespace shared.valderen.track
{
	/// <summary>
	/// Sentinel and quality constants for GPS readings; quality rises from INVALID 0 to HIGH 3, and
	/// UNDEFINED is -1.
	/// </summary>
	public class IGpsInformationImpl
	{
		#region quality definition
		/// <summary>
		/// undefined data quality
		/// </summary>
		public const int QUALITY_UNDEFINED = -1;

		/// <summary>
		/// invalid gps signal, in this case no other value promises to be valid, too
		/// </summary>
		public const int QUALITY_INVALID = 0;

		// low gps signal quality
		public const int QUALITY_LOW = 1;

		// normal gps signal quality
		public const int QUALITY_NORMAL = 2;

		// high gps signal quality
		public const int QUALITY_HIGH = 3;
		#endregion quality definition

		/// <summary>
		/// undefined velocity
		/// </summary>
		public const float VELOCITY_UNDEFINED = - 1;

		/// <summary>
		/// undefined height (i.e. very low height that will never be reached)
		/// </summary>
		public const float HEIGHT_UNDEFINDED = -100000f;

		/// <summary>
		/// undefined value for any other member variable
		/// </summary>
		public const int UNDEFINED = -1;

		public IGpsInformationImpl()
		{
		}
	}
}
