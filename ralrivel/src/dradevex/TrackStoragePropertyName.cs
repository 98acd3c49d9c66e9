namespace dradevex
{
	/// <summary>
	/// Names of the options a track storage takes; a flag is on when its value is "True".
	/// </summary>
	public class TrackStoragePropertyName
	{
		public static readonly TrackStoragePropertyName PropertyNoHeightMeters = new TrackStoragePropertyName(TrackStorageBase.PropertyNoHeightMeters);
		public static readonly TrackStoragePropertyName PropertyNoWaypoints = new TrackStoragePropertyName("Prop.NoWaypoints");

		public string Name { get; private set; }

		private TrackStoragePropertyName(string name)
		{
			Name = name;
		}
	}
}
