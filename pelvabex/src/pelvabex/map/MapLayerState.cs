using shared.valderen.location;

namespace pelvabex.map
{
	/// <summary>
	/// What a map layer shows, kept to open a map again the same way: position, resolution,
	/// rotation and reticle. -1 marks a resolution or rotation that was not stored.
	/// </summary>
	public class MapLayerState : java.lang.ObjectJava
	{
		public Coordinate mMapLocation;
		public double mCurrentPixel2MeterFactor = -1d;
		public bool mMapIsRotating;
		public float mMapRotationDegrees = -1f;
		public bool mReticleEnabled;

		public static MapLayerState fromLocation(Coordinate location)
		{
			MapLayerState state = new MapLayerState();
			state.mMapLocation = location;
			return state;
		}
	}
}
